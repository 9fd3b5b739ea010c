/*
 * Starts a run on a pointer press: it opens and initializes PlayWnd, sets PlayerManager's IsStart
 * flag and resets SaveManager.bestDistance to 0.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class InputStart : MonoBehaviour, IPointerDownHandler
{
    public void OnPointerDown(PointerEventData eventData)
    {
        Singleton<WindowManager>.instance.Open<PlayWnd>().Initialize();
        PlayerManager.Instance.IsStart = true;
        SaveManager.bestDistance = 0;
    }
}
