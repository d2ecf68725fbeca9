using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host's part of the four scenes: makes each scene's objects and fills their fields as the
/// Inspector would, and turns a typed command into a button press.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Objects that the scripts show with SetActive(true); they start hidden. An array's elements
    /// go by the array's name.
    /// </summary>
    static readonly HashSet<string> Hidden = new HashSet<string>
    {
        "LeaderBoardImage", "AchievementImage", "SETTING_POPUP", "SceneChangeBackGroundImage",
        "SceneChangeEffectImage", "_MusicOnOffImage", "RandomTex",
        "StageOb", "StartOb", "BossRadeOb", "ScoreOb", "FinishGameTex_1", "FinishGameTex_2",
        "BossRade_EnemyIntroduceTex", "BossRade_MainCharIntroduceTex",
        "EnemyCharacterSpeechBubbleImage", "MainCharacterSpeechBubbleImage",
        "MainCharFinishSpeechBubbleImage", "EnemyCharFinishSpeechBubbleImage",
        "TUTORIAL_POPUP", "FAIL_POPUP", "ALLCLEAR_POPUP",
        "Effect_1_GameObject", "Effect_2_GameObject", "Effect_3_GameObject", "Effect_4_GameObject",
    };

    /// <summary>
    /// Array lengths that the scripts index; the Fail_ToEarlySprite and score image arrays take 3.
    /// </summary>
    static readonly Dictionary<string, int> Lengths = new Dictionary<string, int>
    {
        { "Effect_1_GameObject", 4 }, { "Effect_3_GameObject", 6 }, { "_EffectClip", 4 },
    };

    public static void Register()
    {
        Engine.AddScene("Title", () => Add<TitleManager>());
        Engine.AddScene("Main", () =>
        {
            Add<SoundManager>();
            Add<AssetContainer>();
            Add<UnityAdsManager>();
            Add<MainManager>();
            Add<TextManager>()._Caracter_RandomTexString = TextData.GetTextList_GameTwo().ToArray();
        });
        Engine.AddScene("GameOne", () =>
        {
            Animator camera = Camera();
            Add<GameManager>(g => g.CameraAnimator = camera);
            Add<UIManager>();
            Add<EffectManager>();
        });
        Engine.AddScene("GameTwo", () =>
        {
            Animator camera = Camera();
            Add<Game2PManager>(g => g.CameraAnimator = camera);
            Add<UIManager>();
            Add<EffectManager>();
        });
    }

    /// <summary>
    /// Presses the button bound to a public method of a loaded behaviour (a coroutine is started),
    /// or the back key for "Escape".
    /// </summary>
    public static void Press(string command)
    {
        if (command == "Escape")
        {
            Engine.PressKey(KeyCode.Escape);
            return;
        }
        foreach (MonoBehaviour b in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
        {
            MethodInfo m = b.GetType().GetMethod(command, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly, Type.EmptyTypes);
            if (m != null && m.ReturnType == typeof(IEnumerator))
            {
                b.StartCoroutine(command);
                return;
            }
            if (m != null)
            {
                m.Invoke(b, null);
                return;
            }
        }
        Console.WriteLine("no button " + command);
    }

    /// <summary>
    /// The camera object carries the Camera, the Animator and the CameraController.
    /// </summary>
    static Animator Camera()
    {
        GameObject go = new GameObject("Main Camera");
        go.AddComponent<Camera>().orthographicSize = 359.36f;
        go.AddComponent<CameraController>();
        return go.AddComponent<Animator>();
    }

    static T Add<T>(Action<T> set = null) where T : MonoBehaviour
    {
        T b = new GameObject(typeof(T).Name).AddComponent<T>();
        set?.Invoke(b);
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            Type type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
            if (f.GetValue(b) != null || !typeof(UnityEngine.Object).IsAssignableFrom(type))
            {
                continue;
            }
            if (f.FieldType.IsArray)
            {
                Array items = Array.CreateInstance(type, Lengths.TryGetValue(f.Name, out int n) ? n : 3);
                for (int i = 0; i < items.Length; i++)
                {
                    items.SetValue(Make(type, f.Name, f.Name + "[" + i.ToString(CultureInfo.InvariantCulture) + "]", b), i);
                }
                f.SetValue(b, items);
            }
            else
            {
                f.SetValue(b, Make(type, f.Name, f.Name, b));
            }
        }
        return b;
    }

    /// <summary>
    /// An object named after the field, or an asset of that name; audio sources sit on their
    /// behaviour's own object, so that they stay with it across scene loads.
    /// </summary>
    static UnityEngine.Object Make(Type type, string field, string name, MonoBehaviour owner)
    {
        if (type == typeof(AudioSource))
        {
            return owner.gameObject.AddComponent(type);
        }
        if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
        {
            GameObject go = new GameObject(name);
            go.SetActive(!Hidden.Contains(field));
            return type == typeof(GameObject) ? go : go.AddComponent(type);
        }
        UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
        asset.name = name;
        if (asset is AnimationClip clip)
        {
            clip.length = 1f;
        }
        return asset;
    }
}
