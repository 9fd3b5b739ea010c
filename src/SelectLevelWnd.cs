/*
 * Builds the level-selection screen. Initialize loads the level configs through ConfigManager and
 * clones the Btn_Level template once per config. Each clone is labelled with its config's name and
 * award, and shows its lock or completed state from SaveManager.levelUnlock. Each clone also gets
 * a ButtonClickListener, which clears the windows, loads the config's scene and records the config
 * ID in the static selectLevelID; BattleWnd later increments that ID for the next level.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class SelectLevelWnd : BaseWnd
{
    private Text txt_Diamond;

    /// <summary>
    /// Counts configs as they are cloned. Initialize resets it to -1, so the first config maps to
    /// levelUnlock[0].
    /// </summary>
    public static int levelIndex=-1;
    public static int selectLevelID;

    public void Initialize()
    {
        levelIndex=-1;
        txt_Diamond=_transform.Find("Img_DB/Diamond/Text").GetComponent<Text>();
        Button btn_return=_transform.Find("Img_DB/Btn_Return").gameObject.GetComponent<Button>();
        btn_return.onClick.AddListener(Return);


        Transform Parent=_transform.Find("Img_DB/Scroll View/Viewport/Content");
        Button Btn_Level=_transform.Find("Img_DB/Scroll View/Viewport/Btn_Level").GetComponent<Button>();

        Singleton<ConfigManager>.instance.Initialize(new ConfigParser());
        Dictionary<int,LevelCfg> levelCfgs =Singleton<ConfigManager>.instance._levelCfgs;
        // Configs are matched to levelUnlock by the enumeration order of the dictionary's values,
        // not by key or ID. The save array therefore needs at least as many entries as there are
        // configs.
        foreach(LevelCfg cfg in levelCfgs.Values)
        {
            levelIndex++;
            Transform t=GameObject.Instantiate(Btn_Level.gameObject).transform;
            t.SetParent(Parent);
            t.gameObject.SetActive(true);
            t.localScale=Vector3.one;
            t.localPosition=Vector3.zero;
            //解锁时的金币修改
            Debug.Log(cfg.unlock);
            Text txtCoinMax=t.Find("Img_Diamon/Text").gameObject.GetComponent<Text>();
            //解锁时的金币修改
            txtCoinMax.text=cfg.Award.ToString();
            // levelUnlock states: 1 shows the lock button, whose click only plays PlayNotBuyClip;
            // 2 shows the completed mark and hides the award; 0 hides the lock.
            if(SaveManager.levelUnlock[levelIndex] == 1){
                t.Find("Btn_Lock").gameObject.SetActive(true);
                t.Find("Btn_Lock").gameObject.GetComponent<Button>().onClick.AddListener(()=>{
                    AudioManager.Instance.PlayNotBuyClip();
                });
            }
            if(SaveManager.levelUnlock[levelIndex] == 2){
                t.Find("Img_Complate").gameObject.SetActive(true);
                t.Find("Img_Diamon").gameObject.SetActive(false);
            }
            if(SaveManager.levelUnlock[levelIndex] == 0 || SaveManager.levelUnlock[levelIndex] == 2){
                t.Find("Btn_Lock").gameObject.SetActive(false);
            }
            t.gameObject.AddComponent<ButtonClickListener>().cfg=cfg;
            Text txtLevel=t.Find("Txt_No").GetComponent<Text>();
            //等级
            txtLevel.text=cfg.Name;
            Debug.Log(cfg.Name);
        }
    }

    public override void Update(float dt)
    {
        txt_Diamond.text=SaveManager.diamondAmmound.ToString();
    }

     public class ButtonClickListener : MonoBehaviour, IPointerClickHandler
    {
        public LevelCfg cfg;
        public void OnPointerClick(PointerEventData eventData)
        { 
            Singleton<WindowManager>.instance.Clear();
            // selectLevelID is assigned after the LoadScene call, which is still in time because
            // the new scene loads in a later frame.
            SceneManager.LoadScene(cfg.Scene);
            SelectLevelWnd.selectLevelID=cfg.ID;
        }
    }
    public void Return()
    {
        AudioManager.Instance.PlayMainButtonClip();
        // Returning clears all windows and timers rather than closing only this one, because the
        // GameStart scene is loaded fresh.
        Singleton<WindowManager>.instance.Clear();
        Singleton<TimerManager>.instance.Clear();
        SceneManager.LoadScene("GameStart");
    }
}
