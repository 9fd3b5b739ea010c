using UnityEngine;

/// <summary>
/// Base of every window. WindowManager sets its root when it opens and calls Update each frame.
/// </summary>
public class BaseWnd
{
    protected Transform _transform;

    internal Transform root
    {
        get { return _transform; }
        set { _transform = value; }
    }

    public virtual void Update(float dt)
    {}
}
