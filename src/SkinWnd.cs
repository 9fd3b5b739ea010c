/*
 * Builds the skin shop. Initialize finds every object tagged skin, sorts them by sibling index,
 * and renames each object's first child to unlock followed by its position. That overlay is shown
 * only where SaveManager.circle is not 0. Initialize then attaches a ClickButton to every Image
 * under the scroll content. Each ClickButton decides from its object's name whether a tap buys the
 * skin or equips it.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using System.Linq;

public class SkinWnd : BaseWnd
{
    private Text txt_Diamond;

    private GameObject[] FindObjectsWithTagInOrder(string tag)
    {
        // FindGameObjectsWithTag returns active objects in no guaranteed order. Sorting by sibling
        // index keeps each position, and therefore each circle index, stable between openings.
        return GameObject.FindGameObjectsWithTag(tag).OrderBy(g => g.transform.GetSiblingIndex()).ToArray();
    }
	public void Initialize()
    {
        Button btn_return=_transform.Find("Img_DB/Btn_Return").gameObject.GetComponent<Button>();
        btn_return.onClick.AddListener(Return);

		txt_Diamond=_transform.Find("Img_DB/Diamond/Text").GetComponent<Text>();

        Image[] images = _transform.Find("Img_DB/Scroll View/Viewport/Content").GetComponentsInChildren<Image>();
        GameObject[] arrObjects = FindObjectsWithTagInOrder("skin");

        for(int a=0;a<arrObjects.Length;a++){
            Debug.Log(arrObjects[a].name);
        }

        Debug.Log(arrObjects.Length);
        int index=-1;
        foreach(var item in arrObjects)
        {
            index++;
            // The name carries the index that ClickButton parses back out; for example, the fourth
            // tagged object gets an overlay named unlock3.
            item.transform.GetChild(0).gameObject.name="unlock"+index;
            if(SaveManager.circle[index]==0){
                item.transform.GetChild(0).gameObject.SetActive(false);
            }
            else
            {
                item.transform.GetChild(0).gameObject.SetActive(true);
            }
        }

        foreach(var image in images){
            image.gameObject.AddComponent<ClickButton>().obj=image.gameObject;
        }
	}

    public override void Update(float dt)
    {
        txt_Diamond.text=SaveManager.diamondAmmound.ToString();
    }
    public void Return()
    {
        AudioManager.Instance.PlayMainButtonClip();
        Singleton<WindowManager>.instance.Close<SkinWnd>();
    }
}
