/*
 * Plays four timed hit-effect sequences as coroutines and then hands control back to whichever
 * game manager is running. Each sequence switches its effect objects on in turn, often with a
 * sound, waits, switches them all off, and then reports that the animation is done. The Co methods
 * run with the effect parent at normal scale. The E_ methods set its x scale to -1 to mirror the
 * same objects, and they play no effect sounds. Game2PManager starts these coroutines by their
 * string names, so renaming a method would stop it from being started.
 */
using System.Collections;
using UnityEngine;

public class EffectManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null before this object wakes and after it
    /// is destroyed; other scripts reach the effects only through it.
    /// </summary>
    public static EffectManager _instance;
    /// <summary>
    /// The player-one and mirrored sequences share this parent and differ only in its x scale, so
    /// every sequence sets the scale itself rather than relying on the previous state.
    /// </summary>
    public GameObject Effect_1_Parent;
    /// <summary>
    /// Indices 0 to 3 are used, so the array needs at least four entries.
    /// </summary>
    public GameObject[] Effect_1_GameObject;
    public GameObject Effect_2_Parent;
    public GameObject Effect_2_GameObject;
    public GameObject Effect_3_Parent;
    /// <summary>
    /// Indices 0 to 5 are used, so the array needs at least six entries.
    /// </summary>
    public GameObject[] Effect_3_GameObject;
    public GameObject Effect_4_Parent;
    public GameObject Effect_4_GameObject;

    void Awake()
    {
        _instance = this;
    }

    void OnDestroy()
    {
        _instance = null;
    }

    /// <summary>
    /// Shows four parts 0.2 s apart, with a sound for each, and holds them for 0.5 s after the last
    /// one appears. That is 0.6 + 0.5 = 1.1 s before clean-up and the finish callback.
    /// </summary>
    public IEnumerator CoEffectOne()
    {
        // Resets the scale to 1 because a previous E_ sequence may have left the parent mirrored
        // at -1.
        Effect_1_Parent.transform.localScale = new Vector3(1, 1, 1);
        Effect_1_GameObject[0].gameObject.SetActive(true);
        SoundManager._instance.PlaySfx_Effect1();
        yield return new WaitForSeconds(0.2f);
        Effect_1_GameObject[1].gameObject.SetActive(true);
        SoundManager._instance.PlaySfx_Effect1();
        yield return new WaitForSeconds(0.2f);
        Effect_1_GameObject[2].gameObject.SetActive(true);
        SoundManager._instance.PlaySfx_Effect1();
        yield return new WaitForSeconds(0.2f);
        Effect_1_GameObject[3].gameObject.SetActive(true);
        SoundManager._instance.PlaySfx_Effect1();
        yield return new WaitForSeconds(0.5f);
        Effect_1_GameObject[0].gameObject.SetActive(false);
        Effect_1_GameObject[1].gameObject.SetActive(false);
        Effect_1_GameObject[2].gameObject.SetActive(false);
        Effect_1_GameObject[3].gameObject.SetActive(false);

        // When GameMode is 1 the result goes to GameManager. Any other value goes to
        // Game2PManager's player-one path, which then plays the enemy death and scores the point.
        if (AssetContainer._instance.GameMode == 1)
        {
            GameManager._instance.WinAnimationFinish();
        }
        else
        {
            Game2PManager._instance.P1WinAnimationFinish();
        }
    }

    /// <summary>
    /// Shows one object, plays its sound after 1 s, and hides the object after 2 s in total.
    /// </summary>
    public IEnumerator CoEffectTwo()
    {
        Effect_2_Parent.transform.localScale = new Vector3(1, 1, 1);
        Effect_2_GameObject.gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        SoundManager._instance.PlaySfx_Effect2();
        yield return new WaitForSeconds(1f);
        Effect_2_GameObject.gameObject.SetActive(false);

        if (AssetContainer._instance.GameMode == 1)
        {
            GameManager._instance.WinAnimationFinish();
        }
        else
        {
            Game2PManager._instance.P1WinAnimationFinish();
        }
    }

    /// <summary>
    /// Shows six parts 0.1 s apart, which is 0.5 s of stagger, then holds them for 1 s, so the
    /// sequence takes 1.5 s in total.
    /// </summary>
    public IEnumerator CoEffectThree()
    {
        Effect_3_Parent.transform.localScale = new Vector3(1, 1, 1);
        Effect_3_GameObject[0].gameObject.SetActive(true);
        SoundManager._instance.PlaySfx_Effect3();
        yield return new WaitForSeconds(0.1f);
        Effect_3_GameObject[1].gameObject.SetActive(true);
        SoundManager._instance.PlaySfx_Effect3();
        yield return new WaitForSeconds(0.1f);
        Effect_3_GameObject[2].gameObject.SetActive(true);
        SoundManager._instance.PlaySfx_Effect3();
        yield return new WaitForSeconds(0.1f);
        Effect_3_GameObject[3].gameObject.SetActive(true);
        SoundManager._instance.PlaySfx_Effect3();
        yield return new WaitForSeconds(0.1f);
        Effect_3_GameObject[4].gameObject.SetActive(true);
        SoundManager._instance.PlaySfx_Effect3();
        yield return new WaitForSeconds(0.1f);
        Effect_3_GameObject[5].gameObject.SetActive(true);
        SoundManager._instance.PlaySfx_Effect3();
        yield return new WaitForSeconds(1f);
        Effect_3_GameObject[0].gameObject.SetActive(false);
        Effect_3_GameObject[1].gameObject.SetActive(false);
        Effect_3_GameObject[2].gameObject.SetActive(false);
        Effect_3_GameObject[3].gameObject.SetActive(false);
        Effect_3_GameObject[4].gameObject.SetActive(false);
        Effect_3_GameObject[5].gameObject.SetActive(false);

        if (AssetContainer._instance.GameMode == 1)
        {
            GameManager._instance.WinAnimationFinish();
        }
        else
        {
            Game2PManager._instance.P1WinAnimationFinish();
        }
    }

    /// <summary>
    /// Keeps one object visible while four sounds play at 0.2, 0.4, 0.6 and 0.8 s, then hides it at
    /// 1.0 s.
    /// </summary>
    public IEnumerator CoEffectFour()
    {
        Effect_4_Parent.transform.localScale = new Vector3(1, 1, 1);
        Effect_4_GameObject.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        SoundManager._instance.PlaySfx_Effect4();
        yield return new WaitForSeconds(0.2f);
        SoundManager._instance.PlaySfx_Effect4();
        yield return new WaitForSeconds(0.2f);
        SoundManager._instance.PlaySfx_Effect4();
        yield return new WaitForSeconds(0.2f);
        SoundManager._instance.PlaySfx_Effect4();
        yield return new WaitForSeconds(0.2f);
        Effect_4_GameObject.SetActive(false);

        if (AssetContainer._instance.GameMode == 1)
        {
            GameManager._instance.WinAnimationFinish();
        }
        else
        {
            Game2PManager._instance.P1WinAnimationFinish();
        }
    }








    /// <summary>
    /// Uses the same objects and the same 1.1 s timing as CoEffectOne, but mirrored and silent. It
    /// ends by reporting a too-late failure in mode 1, or a player-two win otherwise.
    /// </summary>
    public IEnumerator E_CoEffectOne()
    {
        Effect_1_Parent.transform.localScale = new Vector3(-1, 1, 1);
        Effect_1_GameObject[0].gameObject.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        Effect_1_GameObject[1].gameObject.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        Effect_1_GameObject[2].gameObject.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        Effect_1_GameObject[3].gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        Effect_1_GameObject[0].gameObject.SetActive(false);
        Effect_1_GameObject[1].gameObject.SetActive(false);
        Effect_1_GameObject[2].gameObject.SetActive(false);
        Effect_1_GameObject[3].gameObject.SetActive(false);

        if (AssetContainer._instance.GameMode == 1)
        {
            GameManager._instance.Fail_ToLateAnimationFinish();
        }
        else
        {
            Game2PManager._instance.P2WinAnimationFinish();
        }
    }

    /// <summary>
    /// Mirrored single hold of 2 s, with no sound part way through.
    /// </summary>
    public IEnumerator E_CoEffectTwo()
    {
        Effect_2_Parent.transform.localScale = new Vector3(-1, 1, 1);
        Effect_2_GameObject.gameObject.SetActive(true);
        yield return new WaitForSeconds(2f);
        Effect_2_GameObject.gameObject.SetActive(false);

        if (AssetContainer._instance.GameMode == 1)
        {
            GameManager._instance.Fail_ToLateAnimationFinish();
        }
        else
        {
            Game2PManager._instance.P2WinAnimationFinish();
        }
    }

    /// <summary>
    /// Mirrored and silent version of the six-part 1.5 s sequence.
    /// </summary>
    public IEnumerator E_CoEffectThree()
    {
        Effect_3_Parent.transform.localScale = new Vector3(-1, 1, 1);
        Effect_3_GameObject[0].gameObject.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        Effect_3_GameObject[1].gameObject.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        Effect_3_GameObject[2].gameObject.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        Effect_3_GameObject[3].gameObject.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        Effect_3_GameObject[4].gameObject.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        Effect_3_GameObject[5].gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        Effect_3_GameObject[0].gameObject.SetActive(false);
        Effect_3_GameObject[1].gameObject.SetActive(false);
        Effect_3_GameObject[2].gameObject.SetActive(false);
        Effect_3_GameObject[3].gameObject.SetActive(false);
        Effect_3_GameObject[4].gameObject.SetActive(false);
        Effect_3_GameObject[5].gameObject.SetActive(false);

        if (AssetContainer._instance.GameMode == 1)
        {
            GameManager._instance.Fail_ToLateAnimationFinish();
        }
        else
        {
            Game2PManager._instance.P2WinAnimationFinish();
        }
    }

    /// <summary>
    /// Mirrored single object held for only 1 s, with none of the four sounds.
    /// </summary>
    public IEnumerator E_CoEffectFour()
    {
        Effect_4_Parent.transform.localScale = new Vector3(-1, 1, 1);
        Effect_4_GameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        Effect_4_GameObject.SetActive(false);

        if (AssetContainer._instance.GameMode == 1)
        {
            GameManager._instance.Fail_ToLateAnimationFinish();
        }
        else
        {
            Game2PManager._instance.P2WinAnimationFinish();
        }
    }
}
