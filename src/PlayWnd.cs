/*
 * Runs the in-run HUD. Initialize stores the window in the static Instance and finds the jump
 * counter, the floating diamond label, and the game-over and revive panels. Each Update drifts the
 * diamond label up and left at LineManager's move speed and shows PlayerManager's jump count.
 * After death, Update runs a countdown that opens the panels and raises Img_die's fill amount.
 * Setting Diamond writes the saved total and shows a +addNum label at the player's diamond
 * position for one second.
 */
using UnityEngine.UI;
using UnityEngine;

public class PlayWnd : BaseWnd
{
    /// <summary>
    /// Set by Initialize, so Instance is null until a PlayWnd has been initialized and then refers
    /// to the most recent one.
    /// </summary>
    private static PlayWnd instance;
    private Text txt_NumShow;
    private Text txt_EndShow;
    private Text txt_Diamonds;
    private Text txt_DieShow;
    private GameObject endWnd;
    private GameObject GameDieWnd;
    private Image Img_die;
    private int remainTime;
    private float _dieDelay;
    public int addNum = 1;
    /// <summary>
    /// Countdown value in seconds. It is decremented only after death, and nothing in this class
    /// sets it back to 4.
    /// </summary>
    private float _remainingTime=4f;
    /// <summary>
    /// Allows the fullVideo call only once per window instance; the flag is cleared on the first
    /// frame after death.
    /// </summary>
    private bool ison = true;

    public static PlayWnd Instance
    {
        get
        {
            return instance;
        }
    }

    public int Diamond
    {
        get
        {
            return SaveManager.diamondAmmound;
        }
        set
        {
            SaveManager.diamondAmmound = value;
            // The label shows addNum, not the new total. For example, with addNum 1 it reads +1
            // until the one-second timer empties it.
            txt_Diamonds.text = "+" + addNum.ToString();
            Singleton<TimerManager>.instance.Invoke(1f,()=>{
                txt_Diamonds.text = string.Empty;
            },false);
            // The label is placed at the player's diamond position converted into UI space; from
            // there, Update's drift moves it.
            txt_Diamonds.transform.position = WorldToScreenPoint(PlayerManager.Instance.diamondVec);
        }
    }

    public void Initialize()
    {
        instance = this;
        txt_NumShow = _transform.Find("Txt_num").GetComponent<Text>();

        txt_Diamonds = _transform.Find("Txt_Diamond").GetComponent<Text>();

        endWnd = _transform.Find("GameOver").gameObject;

        txt_EndShow = endWnd.transform.Find("Img_EndShow/Text").GetComponent<Text>();
        GameDieWnd = _transform.Find("GameDie").gameObject;
        txt_DieShow = GameDieWnd.transform.Find("Img_EndShow/Image/Text").GetComponent<Text>();
        Img_die = GameDieWnd.transform.Find("Img_EndShow/Image").GetComponent<Image>();


        Button BtnAgain = endWnd.transform.Find("Btn_PlayAgain").GetComponent<Button>();
        BtnAgain.onClick.AddListener(PlayAgainClick);

        Button BtnGoOn = GameDieWnd.transform.Find("Btn_PlayGoOn").GetComponent<Button>();
        BtnGoOn.onClick.AddListener(PlayGoOnClick);
    }
    public bool isOn
    {
        get
        {
            return ison;
        }
        set
        {
            ison=value;
        }
    }

    public override void Update(float dt)
    {
        txt_Diamonds.transform.Translate(Vector3.left * dt * LineManager.Instance.moveSpeed);
        txt_Diamonds.transform.Translate(Vector3.up * dt * LineManager.Instance.moveSpeed);
        
        txt_EndShow.text = PlayerManager.Instance.NumberJump.ToString();
        txt_NumShow.text = PlayerManager.Instance.NumberJump.ToString();
        

        if (PlayerManager.Instance.IsDie)
        {
            // Counts time since death. The game-over and revive panels open once 2 s have passed.
            _dieDelay += dt;
            if (_dieDelay >= 2)
            {
                // The compound assignment both reduces _remainingTime and yields the reduced
                // value. With 4 s left, the displayed count drops to 3 as soon as any time passes,
                // then to 2, 1 and 0.
                remainTime = (int)(_remainingTime -= dt);
                endWnd.SetActive(true);
                GameDieWnd.SetActive(true);
            }
            // Runs on the first frame after death, before the 2 s delay ends, and calls the
            // activity's Java method fullVideo with 0.
            if(isOn){
                Debug.Log("看广告一次");
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                jo.Call<string>("fullVideo", 0);
                isOn=false;
            }
            // Before the delay ends, remainTime still holds 4 from the alive branch, so each frame
            // adds dt/16. As remainTime falls, the step grows: dt/9 at 3, and dt/1 at 1.
            Img_die.fillAmount += dt/remainTime/remainTime;
            txt_DieShow.text = string.Format("{0:G}", remainTime);

            // Once the count truncates to 0, the revive panel is hidden and only the game-over
            // panel remains.
            if (remainTime <= 0)
            {
                GameDieWnd.SetActive(false);
                endWnd.SetActive(true);
                return;
            }
        }
        else
        {
            // While the player is alive, this keeps the display value in step with the countdown;
            // the fill step uses it during the first 2 s after death.
            remainTime = (int)_remainingTime;
            GameDieWnd.SetActive(false);
        }
    }


    public void PlayAgainClick()
    {
        // Clears windows, timers and pooled objects and saves data before loading the GameStart
        // scene.
        Singleton<WindowManager>.instance.Clear();
        Singleton<TimerManager>.instance.Clear();
        Singleton<PoolManager>.instance.Clear();
        SaveManager.SaveData();
        UnityEngine.SceneManagement.SceneManager.LoadScene("GameStart");

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        
        jo.Call<string>("showBanner", 0);
    }
    public void PlayGoOnClick()
    {
        Debug.Log("广告弹窗");
        LogShow.ShowText("广告弹窗");
        AudioManager.Instance.PlayBuyClip();
        // Adds 10 directly to the saved total, bypassing the Diamond setter, so no + label appears
        // and nothing is saved here.
        SaveManager.diamondAmmound += 10;
    }
    public void Return()
    {}
        //坐标转化
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            // Converts world to screen through the main camera, then screen to world through
            // WindowManager's UI camera, and sets z to 0 so the result lies on the UI plane.
            Vector3 point = Camera.main.WorldToScreenPoint(position);
            Vector3 v= Singleton<WindowManager>.instance.uiCamera.ScreenToWorldPoint(point);
            v.z=0;
            return v;
        }

}
