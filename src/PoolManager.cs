using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps pools of objects by name.
/// </summary>
public class PoolManager
{
    private readonly Dictionary<string, Stack<GameObject>> _pools = new Dictionary<string, Stack<GameObject>>();

    // Destroys every pooled object and empties the pools.
    public void Clear()
    {
        foreach (Stack<GameObject> pool in _pools.Values)
            foreach (GameObject go in pool)
                Object.Destroy(go);
        _pools.Clear();
    }
}
