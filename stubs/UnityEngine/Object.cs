// Stand-in for the Unity engine: objects, components and their messages. No rendering.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Object {
        public string name;
        internal bool _destroyed;

        public static T FindObjectOfType<T>() where T : Object {
            foreach (var obj in GameObject.All) {
                var found = obj.GetComponent<T>();
                if (found != null) {
                    return found;
                }
            }
            return null;
        }

        public static void Destroy(Object obj) {
            if (obj == null) {
                return;
            }
            var gameObject = obj as GameObject;
            if (gameObject == null) {
                ((Component)obj).gameObject._components.Remove((Component)obj);
                Engine.Send(obj, "OnDestroy", null);
                obj._destroyed = true;
                return;
            }
            foreach (var component in gameObject._components.ToArray()) {
                Engine.Send(component, "OnDestroy", null);
                component._destroyed = true;
            }
            foreach (Transform child in gameObject.transform.Cast<Transform>().ToArray()) {
                Destroy(child.gameObject);
            }
            gameObject.transform.parent = null;
            gameObject._destroyed = true;
            GameObject.All.Remove(gameObject);
        }

        public static bool operator ==(Object a, Object b) {
            var aNull = ReferenceEquals(a, null) || a._destroyed;
            var bNull = ReferenceEquals(b, null) || b._destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) {
            return !(a == b);
        }

        public override bool Equals(object other) {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }
    }

    public sealed class GameObject : Object {
        internal static readonly List<GameObject> All = new List<GameObject>();
        internal readonly List<Component> _components = new List<Component>();
        public readonly Transform transform;
        public int layer;
        public bool activeSelf = true;

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            All.Add(this);
        }

        public void SetActive(bool value) {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new() {
            var component = new T();
            component.gameObject = this;
            _components.Add(component);
            Engine.Send(component, "Awake", null);
            return component;
        }

        public T GetComponent<T>() where T : class {
            return _components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>() where T : class {
            return _components.OfType<T>().Concat(transform.Cast<Transform>().SelectMany(child => child.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        public static GameObject Find(string name) {
            return All.FirstOrDefault(obj => obj.name == name);
        }
    }

    public class Component : Object {
        public GameObject gameObject;

        public Transform transform {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : class {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component {
        public void StartCoroutine(IEnumerator routine) {
            Engine.Resume(this, routine);
        }
    }

    public class MonoBehaviour : Behaviour {
    }

    /// <summary>
    /// Parents are neither rotated nor scaled in this GUI, so world values are sums of local ones.
    /// </summary>
    public class Transform : Component, IEnumerable {
        private readonly List<Transform> _children = new List<Transform>();
        private Transform _parent;
        public Vector3 localPosition;
        public Quaternion localRotation;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Transform parent {
            get { return _parent; }
            set {
                if (_parent != null) {
                    _parent._children.Remove(this);
                }
                _parent = value;
                if (value != null) {
                    value._children.Add(this);
                }
            }
        }

        public Vector3 position {
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent == null ? value : value - _parent.position; }
        }

        public Quaternion rotation {
            get { return _parent == null ? localRotation : Quaternion.Euler(_parent.rotation.eulerAngles + localRotation.eulerAngles); }
            set { localRotation = _parent == null ? value : Quaternion.Euler(value.eulerAngles - _parent.rotation.eulerAngles); }
        }

        public IEnumerator GetEnumerator() {
            return _children.GetEnumerator();
        }
    }
}
