using UnityEngine;

/// <summary>
/// The player of a level battle.
/// </summary>
public class LevelPlayer : MonoBehaviour
{
    public static LevelPlayer instance;
    public static int RemaingNum;
    public bool IsStart;
    public bool IsDie;
    public bool IsComplate;

    void Awake()
    {
        instance = this;
    }
}
