/*
 * Makes windows from their layouts under one UI root that holds the camera and lives across scene
 * loads, and reuses an open window of the same type. Open sets a window's root before its
 * Initialize can run, and Update hands each frame's time to every open window.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Opens windows from their layouts UI/<name> under a UI root kept across scene loads.
/// </summary>
public class WindowManager
{
    private Transform _root;
    private readonly List<BaseWnd> _wnds = new List<BaseWnd>();

    private Transform Root
    {
        get
        {
            // Also rebuilds the root after it has been destroyed, since a destroyed object
            // compares equal to null.
            if (_root == null)
            {
                GameObject go = new GameObject("UIRoot");
                go.AddComponent<Camera>();
                Object.DontDestroyOnLoad(go);
                _root = go.transform;
            }
            return _root;
        }
    }

    public Camera uiCamera
    {
        get { return Root.GetComponent<Camera>(); }
    }

    // An open window of this type is returned as it is.
    public T Open<T>() where T : BaseWnd, new()
    {
        T wnd = _wnds.OfType<T>().FirstOrDefault();
        if (wnd != null)
            return wnd;
        GameObject go = Object.Instantiate(Resources.Load<GameObject>("UI/" + typeof(T).Name));
        go.name = typeof(T).Name;
        go.transform.SetParent(Root);
        wnd = new T();
        wnd.root = go.transform;
        _wnds.Add(wnd);
        return wnd;
    }

    public void Close<T>() where T : BaseWnd
    {
        // ToList copies first because the loop removes from _wnds; OfType also matches subclasses,
        // so Clear's Close<BaseWnd> closes every window.
        foreach (T wnd in _wnds.OfType<T>().ToList())
        {
            Object.Destroy(wnd.root.gameObject);
            _wnds.Remove(wnd);
        }
    }

    public void Clear()
    {
        Close<BaseWnd>();
    }

    public void Update(float dt)
    {
        foreach (BaseWnd wnd in _wnds.ToArray())
            wnd.Update(dt);
    }
}
