/*
 * Shows a text message in a window: the static ShowText opens LogShow through WindowManager and
 * writes the text into its child named Text.
 */
using UnityEngine.UI;
using UnityEngine;

public class LogShow : BaseWnd
{
    private Text _text;
    public static void ShowText(string text)
    {
        Singleton<WindowManager>.instance.Open<LogShow>().InitMessage(text);
    }
    private void InitMessage(string text)
    {
        _text = _transform.Find("Text").GetComponent<Text>();
        _text.text = text;
    }
}
