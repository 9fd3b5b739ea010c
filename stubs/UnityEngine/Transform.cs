// Stands in for the Unity engine's Transform, Vector3 and Camera.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Transform parent;
        public readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition, localScale = Vector3.one;

        /// <summary>
        /// World position is the sum of the parents' local positions, ignoring their scale and
        /// rotation, which Unity applies.
        /// </summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public int GetSiblingIndex() => parent == null ? 0 : parent.children.IndexOf(this);
        /// <summary>
        /// Keeps localPosition, so the world position moves; Unity's default keeps the world
        /// position instead.
        /// </summary>
        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }
        // A name or a path of names over the children, inactive ones too.
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string n in path.Split('/'))
                if ((t = t.children.FirstOrDefault(c => c.gameObject.name == n)) == null) return null;
            return t;
        }
        public void Translate(Vector3 translation) => position = position + translation;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.all.FirstOrDefault(g => g.tag == "MainCamera" && g.activeInHierarchy)?.GetComponent<Camera>();
        // A plain orthographic mapping: 100 pixels a unit, the camera's position at the screen's origin.
        public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3((p.x - transform.position.x) * 100, (p.y - transform.position.y) * 100, p.z);
        public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(p.x / 100 + transform.position.x, p.y / 100 + transform.position.y, p.z);
    }
}
