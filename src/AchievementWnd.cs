/*
 * Shows the saved skin count and makes the return button play the button clip and close this
 * window; Initialize needs the root that WindowManager.Open sets.
 */
using UnityEngine.UI;

/// <summary>
/// Achievements: how many skins are owned.
/// </summary>
public class AchievementWnd : BaseWnd
{
    public void Initialize()
    {
        _transform.Find("Img_DB/Txt_Skins").GetComponent<Text>().text = SaveManager.Numberofskins.ToString();
        _transform.Find("Img_DB/Btn_Return").GetComponent<Button>().onClick.AddListener(Return);
    }
    public void Return()
    {
        AudioManager.Instance.PlayMainButtonClip();
        Singleton<WindowManager>.instance.Close<AchievementWnd>();
    }
}
