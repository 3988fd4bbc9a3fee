// Stand-in for the Unity engine: only the members this project calls. It draws nothing and solves
// no physics; whoever plays the host sends contacts and visibility with SendMessage, and runs the
// frame loop with Engine.Frame.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public static class Engine {
    public static List<GameObject> objects = new List<GameObject>();
    public static bool paused;

    public static void Clear() {
        objects.Clear();
        paused = false;
        Time.time = 0;
    }

    public static void Frame() {
        if (paused) return;
        // Every frame lasts exactly 0.02 s and runs FixedUpdate once, whereas Unity's deltaTime
        // varies and a frame may run FixedUpdate zero or several times.
        Time.deltaTime = Time.fixedDeltaTime = 0.02f;
        Time.time += Time.deltaTime;
        foreach (string message in new[] { "FixedUpdate", "Update", "LateUpdate" }) {
            foreach (Component c in objects.ToArray().SelectMany(o => o.components.ToArray())) {
                if (!c.gameObject.activeSelf) continue;
                if (!c.started) {
                    c.started = true;
                    c.call("Start", null);
                }
                c.call(message, null);
            }
        }
    }
}

public class Object {
    public string name;

    public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();

    public static T[] FindObjectsOfType<T>() =>
        Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToArray();

    /// <summary>
    /// Removes the object at once and sends only OnDisable; Unity destroys at the end of the frame
    /// and also sends OnDestroy.
    /// </summary>
    public static void Destroy(GameObject _object) {
        _object.SetActive(false);
        Engine.objects.Remove(_object);
    }

    /// <summary>
    /// Copies public instance fields only, shallowly, and no children; Unity also copies serialized
    /// private fields and child objects and points references within the original at the clone.
    /// </summary>
    public static GameObject Instantiate(GameObject _original, Vector3 _position, Quaternion _rotation) {
        GameObject clone = new GameObject(_original.name);
        clone.activeSelf = _original.activeSelf;
        clone.transform.position = _position;
        clone.transform.rotation = _rotation;
        foreach (Component c in _original.components.Where(c => c is not Transform)) {
            Component copy = (Component)System.Activator.CreateInstance(c.GetType());
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
                f.SetValue(copy, f.GetValue(c));
            }
            clone.add(copy);
        }
        return clone;
    }
}

public class GameObject : Object {
    internal List<Component> components = new List<Component>();
    public Transform transform;
    public bool activeSelf { get; internal set; } = true;

    public GameObject(string _name = "GameObject") {
        name = _name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public T AddComponent<T>() where T : Component, new() => (T)add(new T());

    internal Component add(Component _component) {
        _component.gameObject = this;
        components.Add(_component);
        if (activeSelf) _component.awake();
        return _component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    /// <summary>
    /// Activation wakes components not yet awake but sends no OnEnable, unlike Unity, which sends
    /// it on each activation.
    /// </summary>
    public void SetActive(bool _value) {
        bool wasActive = activeSelf;
        activeSelf = _value;
        if (_value) {
            foreach (Component c in components.ToArray()) c.awake();
        } else if (wasActive) {
            SendMessage("OnDisable");
        }
    }

    /// <summary>A destroyed object gets no more messages.</summary>
    public void SendMessage(string _message, object _value = null) {
        if (!Engine.objects.Contains(this)) return;
        // A message no component handles is dropped silently, whereas Unity's default options log
        // an error for a missing receiver.
        foreach (Component c in components.ToArray()) c.call(_message, _value);
    }
}

public class Component : Object {
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    internal bool awoken, started;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    public void SendMessage(string _message, object _value = null) => gameObject.SendMessage(_message, _value);

    internal void awake() {
        if (awoken) return;
        awoken = true;
        call("Awake", null);
    }

    internal void call(string _message, object _value) {
        for (System.Type type = GetType(); type != null; type = type.BaseType) {
            MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                .FirstOrDefault(m => m.Name == _message && m.GetParameters().Length <= 1
                    && (m.GetParameters().Length == 0 || _value == null || m.GetParameters()[0].ParameterType.IsInstanceOfType(_value)));
            if (method != null) {
                method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { _value });
                return;
            }
        }
    }
}

public class MonoBehaviour : Component { }

public class Transform : Component {
    public Vector3 position;
    public Vector3 localScale = Vector3.one;
    public Quaternion rotation = Quaternion.identity;
    public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
    public Vector3 forward => rotation * Vector3.forward;

    public void Rotate(Vector3 _eulerAngles) => eulerAngles += _eulerAngles;
}

public class Collider : Component { }

public class Collision { }

public class Renderer : Component { }

public class ParticleEmitter : Component {
    public bool emit;
}

public static class Physics {
    /// <summary>Nothing collides here, so there is nothing to ignore.</summary>
    public static void IgnoreCollision(Collider _a, Collider _b) { }
}

public class CharacterController : Collider {
    /// <summary>
    /// Always reports grounded and applies no gravity or collisions, unlike Unity's SimpleMove.
    /// </summary>
    public bool SimpleMove(Vector3 _speed) {
        _speed.y = 0;
        transform.position += _speed * Time.deltaTime;
        return true;
    }
}

public class AudioClip : Object { }

public class AudioSource : Component {
    /// <summary>
    /// Plays nothing here.
    /// </summary>
    public void PlayOneShot(AudioClip _clip) { }
}

public static class Random {
    private static System.Random m_random = new System.Random();
    public static int Range(int _min, int _max) => m_random.Next(_min, _max);
}

public class Camera : Component {
    public float fieldOfView = 60, aspect = 16f / 9;
}

public struct Vector3 {
    public float x, y, z;

    public Vector3(float _x, float _y, float _z) => (x, y, z) = (_x, _y, _z);

    public static Vector3 zero => new Vector3(0, 0, 0);
    public static Vector3 one => new Vector3(1, 1, 1);
    public static Vector3 forward => new Vector3(0, 0, 1);
    public float magnitude => Mathf.Sqrt(x * x + y * y + z * z);
    public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

    public void Normalize() => this = normalized;
    public static Vector3 MoveTowards(Vector3 _from, Vector3 _to, float _maxDistance) =>
        Distance(_from, _to) <= _maxDistance ? _to : _from + (_to - _from).normalized * _maxDistance;
    public static float Distance(Vector3 _a, Vector3 _b) => (_a - _b).magnitude;
    public static Vector3 operator +(Vector3 _a, Vector3 _b) => new Vector3(_a.x + _b.x, _a.y + _b.y, _a.z + _b.z);
    public static Vector3 operator -(Vector3 _a, Vector3 _b) => new Vector3(_a.x - _b.x, _a.y - _b.y, _a.z - _b.z);
    public static Vector3 operator *(Vector3 _a, float _f) => new Vector3(_a.x * _f, _a.y * _f, _a.z * _f);
    public static Vector3 operator /(Vector3 _a, float _f) => _a * (1 / _f);
    public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
}

public struct Quaternion {
    public Vector3 eulerAngles;

    public static Quaternion identity => new Quaternion();

    public static Quaternion Euler(Vector3 _angles) => new Quaternion {
        eulerAngles = new Vector3(wrap(_angles.x), wrap(_angles.y), wrap(_angles.z))
    };

    static float wrap(float _angle) => (_angle % 360 + 360) % 360;

    /// <summary>Turns around y only: the game turns nothing else.</summary>
    public static Vector3 operator *(Quaternion _q, Vector3 _v) {
        float a = _q.eulerAngles.y * Mathf.Deg2Rad;
        return new Vector3(_v.x * Mathf.Cos(a) + _v.z * Mathf.Sin(a), _v.y, _v.z * Mathf.Cos(a) - _v.x * Mathf.Sin(a));
    }
}

public static class Mathf {
    public const float Rad2Deg = 180f / System.MathF.PI;
    public const float Deg2Rad = System.MathF.PI / 180f;

    public static float Atan2(float _y, float _x) => System.MathF.Atan2(_y, _x);
    public static float Sqrt(float _f) => System.MathF.Sqrt(_f);
    public static float Sin(float _f) => System.MathF.Sin(_f);
    public static float Cos(float _f) => System.MathF.Cos(_f);
    public static float Tan(float _f) => System.MathF.Tan(_f);
    public static float Abs(float _f) => System.Math.Abs(_f);
    public static float Max(float _a, float _b) => System.Math.Max(_a, _b);
    public static float Clamp(float _f, float _min, float _max) => System.Math.Clamp(_f, _min, _max);
    public static float Clamp01(float _f) => Clamp(_f, 0, 1);

    public static float MoveTowardsAngle(float _current, float _target, float _maxDelta) {
        float delta = ((_target - _current) % 360 + 540) % 360 - 180;
        return _current + Clamp(delta, -_maxDelta, _maxDelta);
    }
}

public static class Application {
    public static int loadedLevel;
    /// <summary>
    /// Only records the index; no scene is loaded.
    /// </summary>
    public static void LoadLevel(int _index) => loadedLevel = _index;
}

public static class Gizmos {
    public static void DrawWireCube(Vector3 _center, Vector3 _size) => Debug.Log($"Gizmo: wire cube at {_center}, size {_size}");
}

public static class Time {
    public static float time, deltaTime, fixedDeltaTime;
}

public static class Debug {
    public static void Log(object _message) => System.Console.WriteLine(_message);
    public static void LogError(object _message) => Log(_message);

    /// <summary>Pauses the frame loop, as the editor pauses.</summary>
    public static void Break() => Engine.paused = true;
}
}
