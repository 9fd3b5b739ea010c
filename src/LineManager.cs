using UnityEngine;

/// <summary>
/// The line the run moves along.
/// </summary>
public class LineManager : MonoBehaviour
{
    public static LineManager Instance;
    public float moveSpeed = 2f;

    void Awake()
    {
        Instance = this;
    }
}
