/*
 * Drives the in-level battle overlay. Initialize looks up its widgets under _transform and wires
 * the button and click handlers. Each Update then copies LevelPlayer's remaining count and state
 * flags onto the screen. The end and completion panels are only ever switched on here, so they
 * stay visible until the window is closed. Every button path closes this window through
 * WindowManager and loads a scene by name; retry and next reload LevelBattle, and next first
 * advances SelectLevelWnd.selectLevelID.
 */
using UnityEngine;
using UnityEngine.UI;
public class BattleWnd : BaseWnd
{
    Image Img_click;
    //游戏结束界面
    GameObject endShow;

    //过关界面
    GameObject comShow;
    Button btn_return;
    Text txt_remaining;

    /// <summary>
    /// Must run before Update, because Update dereferences txt_remaining, endShow, comShow and
    /// btn_return. Each Find path must match the prefab hierarchy, or Find returns null and the
    /// chained call throws.
    /// </summary>
    public void Initialize()
    {
        btn_return =_transform.Find("Img_DB/Btn_Return").gameObject.GetComponent<Button>();
        btn_return.onClick.AddListener(Return);
        Img_click = _transform.Find("Img_Click").gameObject.GetComponent<Image>();
        // Adds the InputLStart component at runtime, so pointer input on Img_Click is handled by
        // that component.
        Img_click.gameObject.AddComponent<InputLStart>();
        txt_remaining=_transform.Find("Img_DB/Txt_remaining").gameObject.GetComponent<Text>();

        endShow = _transform.Find("Img_DB/Img_end").gameObject;
        Button BtnAgain = endShow.transform.Find("Btn_Again").GetComponent<Button>();
        BtnAgain.onClick.AddListener(OnClickAgain);
        Button BtnExit = endShow.transform.Find("Btn_Exit").GetComponent<Button>();
        BtnExit.onClick.AddListener(OnClickExit);

        // The completion panel also has a child named Btn_Again, so both retry buttons share
        // OnClickAgain.
        comShow = _transform.Find("Img_DB/Img_complate").gameObject;
        Button BtnComAgain = comShow.transform.Find("Btn_Again").GetComponent<Button>();
        BtnComAgain.onClick.AddListener(OnClickAgain);
        Button BtnNext = comShow.transform.Find("Btn_Next").GetComponent<Button>();
        BtnNext.onClick.AddListener(OnClickNext);
    }
    public override void Update (float dt)
    {
        txt_remaining.text = LevelPlayer.RemaingNum.ToString();
        if (LevelPlayer.instance.IsDie)
        {
            endShow.SetActive(true);
        }
        if (LevelPlayer.instance.IsStart)
        {
            btn_return.gameObject.SetActive(false);
        }
        if (LevelPlayer.instance.IsComplate)
        {
            comShow.SetActive(true);
        }
    }

    public void OnClickExit()
    {
        // Clears TimerManager's pending work before the scene switch; the other exit paths in this
        // window do not clear it.
        Singleton<TimerManager>.instance.Clear();
        UnityEngine.SceneManagement.SceneManager.LoadScene("SelectLevel");
        Singleton<WindowManager>.instance.Close<BattleWnd>();
    }
    public void OnClickAgain()
    {
        Singleton<WindowManager>.instance.Close<BattleWnd>();
        UnityEngine.SceneManagement.SceneManager.LoadScene("LevelBattle");
    }
    public void OnClickNext()
    {
        Singleton<WindowManager>.instance.Close<BattleWnd>();
        // Advanced before the load, so LevelBattle starts with the next ID already set; for
        // example, 3 becomes 4.
        SelectLevelWnd.selectLevelID++;
        UnityEngine.SceneManagement.SceneManager.LoadScene("LevelBattle");
    }
    public void Return()
    {
        Singleton<WindowManager>.instance.Close<BattleWnd>();
        UnityEngine.SceneManagement.SceneManager.LoadScene("SelectLevel");
    }
}
