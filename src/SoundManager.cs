/*
 * Plays music and sound effects through one persistent instance. Awake keeps the first copy in the
 * static _instance, keeps it across scene loads and starts the main music, and any later copy
 * destroys its own GameObject. Music runs on one AudioSource whose clip is swapped. Every effect
 * goes through PlayOneShot on a second source, so effects can overlap without touching the music.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    public static SoundManager _instance;

    public AudioSource _bgmAudioSource;
    public AudioSource _sfxAudioSource;

    public AudioClip _bgmClip;

    public AudioClip _BossbgmClip;

    public AudioClip _StartClip;
    public AudioClip _GameStartClip;
    public AudioClip _BossRadeClip;
    public AudioClip _PopUpClip;
    public AudioClip _ChangClip;
    public AudioClip _DieClip;
    public AudioClip _StoneClip_1;
    public AudioClip _StoneClip_2;
    public AudioClip[] _EffectClip;



    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this);

                PlayMainBgm();
        }
        else
        {
            // This removes the whole duplicate GameObject, not only this component, so its
            // AudioSources cannot play alongside the kept ones.
            Destroy(gameObject);
        }
    }
    public void PlayMainBgm()
    {
        _bgmAudioSource.clip = _bgmClip;
        _bgmAudioSource.Play();
    }





    public void StopBgm()
    {
        _bgmAudioSource.Stop();
    }

    public void PauseBgm()
    {
        _bgmAudioSource.Pause();
    }

    public void PlaySfx_Start()
    {
        _sfxAudioSource.PlayOneShot(_StartClip);
    }
    public void PlaySfx_GameStart()
    {
        _sfxAudioSource.PlayOneShot(_GameStartClip);
    }
    public void PlaySfx_BossRade()
    {
        _sfxAudioSource.PlayOneShot(_BossRadeClip);
    }
    public void PlaySfx_PopUp()
    {
        _sfxAudioSource.PlayOneShot(_PopUpClip);
    }
    public void PlaySfx_Chang()
    {
        _sfxAudioSource.PlayOneShot(_ChangClip);
    }
    public void PlaySfx_Die()
    {
        _sfxAudioSource.PlayOneShot(_DieClip);
    }

    
    public void PlaySfx_Stone_1()
    {
        _sfxAudioSource.PlayOneShot(_StoneClip_1);
    }
    public void PlaySfx_Stone_2()
    {
        _sfxAudioSource.PlayOneShot(_StoneClip_2);
    }




    public void PlaySfx_Effect1()
    {
        // The four effect methods read slots 0 to 3, so _EffectClip needs at least four entries,
        // or these calls throw IndexOutOfRangeException.
        _sfxAudioSource.PlayOneShot(_EffectClip[0]);
    }
    public void PlaySfx_Effect2()
    {
        _sfxAudioSource.PlayOneShot(_EffectClip[1]);
    }
    public void PlaySfx_Effect3()
    {
        _sfxAudioSource.PlayOneShot(_EffectClip[2]);
    }
    public void PlaySfx_Effect4()
    {
        _sfxAudioSource.PlayOneShot(_EffectClip[3]);
    }











    // Update is called once per frame
    void Update () {
	
	}
}
