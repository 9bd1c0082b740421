// Stand-in for Unity's Component, Transform, Behaviour and MonoBehaviour. Messages, coroutines and
// InvokeRepeating are run by the stand-in engine (StandIn/Engine.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } internal set { owner = value; } }

        public Transform transform { get { return owner.transform; } }

        public string tag { get { return owner.tag; } set { owner.tag = value; } }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }

        public bool CompareTag(string tag) { return owner.CompareTag(tag); }
    }

    public class Transform : Component, IEnumerable
    {
        Vector3 localPos;
        Quaternion localRot = Quaternion.identity;
        Vector3 scale = Vector3.one;
        Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// This is not in Unity. It takes over another transform's values, parent slot and
        /// children, and repoints each child to this one.
        /// </summary>
        internal void CopyFrom(Transform other)
        {
            localPos = other.localPos; localRot = other.localRot; scale = other.scale;
            parentT = other.parentT;
            children.AddRange(other.children);
            foreach (Transform c in children) c.parentT = this;
            if (parentT != null) parentT.children[parentT.children.IndexOf(other)] = this;
        }

        public Transform parent
        {
            get { return parentT; }
            set
            {
                Vector3 p = position; Quaternion r = rotation;
                if (parentT != null) parentT.children.Remove(this);
                parentT = value;
                if (value != null) value.children.Add(this);
                position = p; rotation = r;
            }
        }

        public Transform root { get { return parentT == null ? this : parentT.root; } }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        Vector3 lossyScale
        {
            get { return parentT == null ? scale : Vector3.Scale(parentT.lossyScale, scale); }
        }

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }

        public Vector3 position
        {
            get { return parentT == null ? localPos : parentT.position + parentT.rotation * Vector3.Scale(parentT.lossyScale, localPos); }
            set
            {
                if (parentT == null) { localPos = value; return; }
                Vector3 d = Quaternion.Inverse(parentT.rotation) * (value - parentT.position);
                Vector3 s = parentT.lossyScale;
                localPos = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
            }
        }

        public Quaternion rotation
        {
            get { return parentT == null ? localRot : parentT.rotation * localRot; }
            set { localRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

        public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }

        public Vector3 localScale { get { return scale; } set { scale = value; } }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d.sqrMagnitude > 0) rotation = Quaternion.LookRotation(d);
        }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) localRot = localRot * q;
            else rotation = q * rotation;
        }

        public void SetSiblingIndex(int index)
        {
            if (parentT == null) return;
            parentT.children.Remove(this);
            // A root transform is left as it is here, while Unity also orders roots within the
            // scene.
            parentT.children.Insert(Math.Max(0, Math.Min(index, parentT.children.Count)), this);
        }
    }

    public enum Space { World, Self }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (owner != null && !owner.isPrefab && owner.activeInHierarchy && !Engine.Building)
                    Engine.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            object routine = Engine.Call(this, methodName, value);
            return routine is IEnumerator e ? Engine.StartCoroutine(this, e) : null;
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.InvokeRepeating(this, methodName, time, repeatRate);
        }

        public static void print(object message) { Debug.Log(message); }
    }
}
