/*
 * Handles taps on a skin-shop entry by splitting obj's name into its letters and its digits. The
 * digits give the skin index, and the letters choose between buying and equipping. A name like
 * unlock5 buys skin 5: it charges diamonds from SaveManager and sets SaveManager.circle[5] to 0.
 * Any other letters equip the skin: the code stores SkinID, loads the L and R sprites from
 * Resources/Skins and closes SkinWnd. Each successful change is persisted with
 * SaveManager.SaveData.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Text.RegularExpressions;

public class ClickButton : MonoBehaviour,IPointerClickHandler
{
    public GameObject obj;
    private int diamonNum;
    public void OnPointerClick(PointerEventData eventData)
    {
        Debug.Log(obj.name);
        Debug.Log("qq------:"+gameObject.name);

        // Removes every digit, so unlock12 becomes unlock and the comparison below works for any
        // index.
        string letters = Regex.Replace(obj.name, "[0-9]", string.Empty, RegexOptions.IgnoreCase);
        Debug.Log(letters);
        string digits=Regex.Replace(obj.name, @"[^0-9]+", "");
        // Prices come in tiers of four: indices 0-3 cost 100, 4-7 cost 200, 8-11 cost 300 and
        // 12-15 cost 600. For example, unlock9 costs 300. int.Parse throws if the name contains no
        // digits.
        switch(int.Parse(digits)){
            case 0:case 1: case 2:case 3:
            diamonNum=100;
            break;
            case 4:case 5: case 6:case 7:
            diamonNum=200;
            break;
            case 8:case 9: case 10:case 11:
            diamonNum=300;
            break;
            case 12:case 13: case 14:case 15:
            diamonNum=600;
            break;
        }
        if(letters=="unlock")
        {
            Debug.Log("扣钱");
            // When the player is short of diamonds, the code calls the Android activity's Java
            // method UnityShowToast with this object's name and returns without spending or
            // saving.
            if(SaveManager.diamondAmmound<diamonNum)
            {
                Debug.Log("金钱不够");
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                jo.Call<string>("UnityShowToast",gameObject.name);
                AudioManager.Instance.PlayNotBuyClip();
                return;
            }
            AudioManager.Instance.PlayBuyClip();
            SaveManager.diamondAmmound-=diamonNum;
            // A 0 in circle marks the skin as owned; SkinWnd hides the unlock overlay for every
            // entry that is 0.
            SaveManager.circle[int.Parse(digits)]=0;
            SaveManager.Numberofskins+=1;
            gameObject.SetActive(false);
            SaveManager.SaveData();
        }
        else
        {
        AudioManager.Instance.PlayMainButtonClip();
        LogShow.ShowText("当前切换的皮肤ID为"+obj.name);
        SaveManager.SkinID=int.Parse(digits);
        SaveManager.SaveData();
        Debug.Log(digits);
        // Sprites are looked up as Skins/<name>L and Skins/<name>R, so both assets must exist
        // under a Resources folder with exactly these names.
        PlayerManager.Instance.sprs[0].GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("Skins/"+obj.name+"L");
        PlayerManager.Instance.sprs[1].GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("Skins/"+obj.name+"R");
        Singleton<WindowManager>.instance.Close<SkinWnd>();
        }
    }
    /// <summary>
    /// Unlocks the skin without paying. The message argument is not used.
    /// </summary>
    public void geive(string message)
    {
        string letters = Regex.Replace(obj.name, "[0-9]", string.Empty, RegexOptions.IgnoreCase);
        Debug.Log(letters);
        string digits=Regex.Replace(obj.name, @"[^0-9]+", "");
        AudioManager.Instance.PlayBuyClip();
        SaveManager.circle[int.Parse(digits)]=0;
        SaveManager.Numberofskins+=1;
        gameObject.SetActive(false);
        SaveManager.SaveData();
    }
}
