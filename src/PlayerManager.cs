using UnityEngine;

/// <summary>
/// The player of the endless run. Its two sprites, left and right, wear the saved skin.
/// </summary>
public class PlayerManager : MonoBehaviour
{
    public static PlayerManager Instance;
    public bool IsStart;
    public bool IsDie;
    public int NumberJump;
    public Vector3 diamondVec;
    public GameObject[] sprs;

    void Awake()
    {
        Instance = this;
        string[] sides = { "L", "R" };
        sprs = new GameObject[sides.Length];
        for (int i = 0; i < sides.Length; i++)
        {
            sprs[i] = new GameObject("Spr" + sides[i]);
            sprs[i].transform.SetParent(transform);
            sprs[i].AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Skins/Skin" + SaveManager.SkinID + sides[i]);
        }
    }
}
