using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Data shared between scenes: the chosen game mode and the run's reaction times. It survives scene
/// changes the way SoundManager does: the first copy keeps itself, later copies destroy themselves.
/// </summary>
public class AssetContainer : MonoBehaviour
{
    public static AssetContainer _instance;

    /// <summary>
    /// 1 for one player, 2 for two players.
    /// </summary>
    public int GameMode;
    public List<float> _GameOneTimeList = new List<float>();

    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
