using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Tap on the battle's full-screen image. It starts the level.
/// </summary>
public class InputLStart : MonoBehaviour, IPointerDownHandler
{
    public void OnPointerDown(PointerEventData eventData)
    {
        LevelPlayer.instance.IsStart = true;
    }
}
