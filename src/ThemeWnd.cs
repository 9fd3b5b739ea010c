/*
 * Makes the return button play the button clip and close this window; Initialize needs the root
 * that WindowManager.Open sets.
 */
using UnityEngine.UI;

/// <summary>
/// Themes.
/// </summary>
public class ThemeWnd : BaseWnd
{
    public void Initialize()
    {
        _transform.Find("Img_DB/Btn_Return").GetComponent<Button>().onClick.AddListener(Return);
    }
    public void Return()
    {
        AudioManager.Instance.PlayMainButtonClip();
        Singleton<WindowManager>.instance.Close<ThemeWnd>();
    }
}
