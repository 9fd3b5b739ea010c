/*
 * Runs the main menu. Initialize finds the menu buttons and the audio toggle, wires their
 * handlers, attaches InputStart to the click image, starts the diamonds and high-score swap
 * timers, and syncs the toggle with the saved audio setting. Each Update copies the best distance
 * and diamond count into their labels. It hides the menu once PlayerManager reports the run has
 * started, and enables or disables AudioManager to match the toggle. The other buttons open
 * windows through WindowManager, and the level button switches to the SelectLevel scene.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.EventSystems;

public class MainWnd : BaseWnd
{
    private Text txt_jumpDistance;
    private Text txt_Diamons;
    private Image Img_click;
    private Toggle togAudio;
    private GameObject Obj_diamons;
    private GameObject Obj_HighScore;
    public void Initialize()
    {
        Button BtnRankingList = _transform.Find("MainButton/Btn_RankingList").GetComponent<Button>();
        Button BtnAchievement = _transform.Find("MainButton/Btn_Achievement").GetComponent<Button>();
        Button BtnSkin = _transform.Find("MainButton/Btn_Skin").GetComponent<Button>();
        Button BtnTheme = _transform.Find("MainButton/Btn_Theme").GetComponent<Button>();
        Button BtnLevel = _transform.Find("MainButton/Btn_Level").GetComponent<Button>();
        togAudio =_transform.Find("MainButton/Toggle_audio").GetComponent<Toggle>();
        // The listener is registered before LoadMusicSetting sets isOn. If that assignment changes
        // the value, OnToggleClick fires but returns early, because the new value already matches
        // audioEnable.
        togAudio.onValueChanged.AddListener(OnToggleClick);

        BtnRankingList.onClick.AddListener(OnRankingListClick);
        BtnAchievement.onClick.AddListener(OnAchievementClick);
        BtnSkin.onClick.AddListener(OnSkinClick);
        BtnTheme.onClick.AddListener(OnThemeClick);
        BtnLevel.onClick.AddListener(OnLevelClick);

        Img_click=_transform.Find("Img_Click").GetComponent<Image>();
        Img_click.gameObject.AddComponent<InputStart>();
        // Txt_HighScore is both the container and the name of its label child, so the path names
        // it twice.
        txt_jumpDistance=_transform.Find("Txt_HighScore/Txt_HighScore").GetComponent<Text>();
        Obj_HighScore= _transform.Find("Txt_HighScore").gameObject;
        Obj_diamons= _transform.Find("Txt_Diamons").gameObject;

        txt_Diamons=Obj_diamons.transform.Find("Txt_Diamons").GetComponent<Text>();

        ShowChange();
        LoadMusicSetting();
    }
    public void OnRankingListClick()
    {
        // Gets the current Android activity through Unity's UnityPlayer class and calls its Java
        // method showBanner with 0 before opening the ranking window.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call<string> ("showBanner", 0);

        AudioManager.Instance.PlayMainButtonClip();
        Singleton<WindowManager>.instance.Open<RankingListWnd>().Initialize();
    }
    public void OnAchievementClick()
    {
        AudioManager.Instance.PlayMainButtonClip();
        Singleton<WindowManager>.instance.Open<AchievementWnd>().Initialize();
    }
    public void OnSkinClick()
    {
        AudioManager.Instance.PlayMainButtonClip();
        Singleton<WindowManager>.instance.Open<SkinWnd>().Initialize();

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call<string>("showChap", 0);
    }
    public void OnThemeClick()
    {
        AudioManager.Instance.PlayMainButtonClip();
        Singleton<WindowManager>.instance.Open<ThemeWnd>().Initialize();

    }
    public void OnLevelClick()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call<string>("showChap", 0);

        // The Close and Clear calls after LoadScene still run in this frame, because LoadScene
        // completes the switch in a later frame.
        SceneManager.LoadScene("SelectLevel");
        Singleton<WindowManager>.instance.Close<MainWnd>();
        Singleton<WindowManager>.instance.Close<LogShow>();
        Singleton<TimerManager>.instance.Clear();
    }

    public override void Update(float dt)
    {
        //UI
        txt_jumpDistance.text = SaveManager.bestDistance.ToString();
        txt_Diamons.text = SaveManager.diamondAmmound.ToString();

        // Once a run has started, the menu object is deactivated and its click image stops taking
        // raycasts.
        if (PlayerManager.Instance.IsStart)
        {
            _transform.gameObject.SetActive(false);
            Img_click.raycastTarget = false;
        }
        MusicSetting();
    }
    /// <summary>
    /// Both timers start together on each call: at 2 s the diamond count replaces the high score,
    /// and at 4 s the high score is shown again.
    /// </summary>
    public void ShowChange()
    {
        Singleton<TimerManager>.instance.Invoke(2f, () => {
            Obj_diamons.SetActive(true);
            Obj_HighScore.SetActive(false);
        });
        Singleton<TimerManager>.instance.Invoke(4f, () => {
            Obj_diamons.SetActive(false);
            Obj_HighScore.SetActive(true);
        });
    }
    /// <summary>
    /// Called every frame from Update, so the AudioManager component's enabled flag follows the
    /// toggle rather than the saved value.
    /// </summary>
    public void MusicSetting()
    {
        if (togAudio.isOn)
        {
            AudioManager.Instance.enabled = true;
        }
        else
        {
            AudioManager.Instance.enabled = false;
        }
    }
       //开关的值获取
    public void OnToggleClick(bool value)
    {
        // Maps audioEnable 1 to true and 0 to false; any other value leaves audio false.
        // ChangeAudioState runs only when the toggle disagrees with the saved state, for example
        // when the saved value is 1 and the toggle is switched off.
        bool audio = false;
        if (SaveManager.audioEnable == 1)
        {
            audio = true;
        }
        if (SaveManager.audioEnable == 0)
        {
            audio = false;
        }
        Debug.Log(value);
        if (audio == value)
        { return; }
        AudioManager.Instance.ChangeAudioState();
    }
    /// <summary>
    /// Values other than 0 and 1 leave the toggle as the prefab set it.
    /// </summary>
    public void LoadMusicSetting()
    {
        if (SaveManager.audioEnable == 1)
        {
            togAudio.isOn = true;
        }
        if (SaveManager.audioEnable == 0)
        {
            togAudio.isOn = false;
        }
    }
    public void Finialise()
    {}
}
