using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start, one in each scene: makes what the scene holds and opens its window, then drives the
/// timers and the windows each frame.
/// </summary>
public class GameStart : MonoBehaviour
{
    void Start()
    {
        switch (SceneManager.GetActiveScene().name)
        {
            case "GameStart":
                // The first start loads the saved data and makes the audio manager, kept across scene loads.
                if (AudioManager.Instance == null)
                {
                    SaveManager.LoadData();
                    new GameObject("AudioManager").AddComponent<AudioManager>();
                }
                new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
                new GameObject("Player").AddComponent<PlayerManager>();
                new GameObject("LineManager").AddComponent<LineManager>();
                Singleton<WindowManager>.instance.Open<MainWnd>().Initialize();
                break;
            case "SelectLevel":
                Singleton<WindowManager>.instance.Open<SelectLevelWnd>().Initialize();
                break;
            case "LevelBattle":
                new GameObject("LevelPlayer").AddComponent<LevelPlayer>();
                Singleton<WindowManager>.instance.Open<BattleWnd>().Initialize();
                break;
        }
    }

    void Update()
    {
        Singleton<TimerManager>.instance.Update(Time.deltaTime);
        Singleton<WindowManager>.instance.Update(Time.deltaTime);
    }
}
