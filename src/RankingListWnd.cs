/*
 * Shows the saved diamond total, best distance and rank time in one ranking entry, refreshed from
 * SaveManager on every Update. The return button plays the menu click and closes the window.
 */
using UnityEngine.UI;
using UnityEngine;
public class RankingListWnd : BaseWnd
{
    private Text txt_Diamond;
    private Text txt_Score;
    private Text txt_Time;

	public void Initialize()
    {
		txt_Diamond=_transform.Find("Img_DB/Diamond/Text").GetComponent<Text>();

        Button btn_return=_transform.Find("Img_DB/Btn_Return").gameObject.GetComponent<Button>();
        btn_return.onClick.AddListener(Return);

        txt_Score=_transform.Find("Img_DB/Scroll View/Viewport/Content/Btn_Grid/DB/Score").GetComponent<Text>();
        txt_Time=_transform.Find("Img_DB/Scroll View/Viewport/Content/Btn_Grid/DB/Time").GetComponent<Text>();
	}

    public override void Update(float dt)
    {
        txt_Diamond.text=SaveManager.diamondAmmound.ToString();
        txt_Score.text=SaveManager.bestDistance.ToString();
        // rankTime is copied only when it is set, so the label keeps its prefab text until a time
        // has been saved.
        if(SaveManager.rankTime!=null){
            txt_Time.text=SaveManager.rankTime;
        }
    }
    public void Return()
    {
        AudioManager.Instance.PlayMainButtonClip();
        Singleton<WindowManager>.instance.Close<RankingListWnd>();
    }
}
