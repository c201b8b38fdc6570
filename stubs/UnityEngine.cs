// A plain stand-in for the Unity engine: it renders nothing, and prints each draw and Instantiate.
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine;

public class Object {
	public string name;
	/// <summary>
	/// Passing a GameObject does nothing in this stub, and a component is removed at once, unlike
	/// Unity, which destroys either at the end of the frame.
	/// </summary>
	public static void Destroy(Object obj) { if (obj is Component c) c.gameObject.components.Remove(c); }
	/// <summary>
	/// This stub only prints and returns nothing, unlike Unity, which creates and returns a clone.
	/// </summary>
	public static void Instantiate(Object original, Vector3 position, Quaternion rotation) => Console.WriteLine($"Instantiate {original.name} at {position}");
}

public class GameObject : Object {
	public List<Component> components = new();
	public Transform transform;
	public GameObject() => transform = AddComponent<Transform>();
	public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	/// <summary>
	/// A missing method is skipped silently, unlike Unity, which by default logs an error when no
	/// component receives the message.
	/// </summary>
	public void SendMessage(string methodName) { foreach (var c in components.ToList()) c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, null); }
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { }
/// <summary>
/// A settable field that is true unless set, unlike Unity, where it is read-only and follows camera
/// culling.
/// </summary>
public class MeshRenderer : Component { public bool isVisible = true; }
public class Texture2D : Object { }
public class Font : Object { }
public class HideInInspector : Attribute { }
public enum TextClipping { Overflow }

public class Transform : Component {
	public Vector3 position;
	public Quaternion rotation = Quaternion.identity;
	public Vector3 TransformDirection(Vector3 direction) => N.Vector3.Transform(direction, rotation.q);
}

public class Camera : Component {
	public static Camera main;
	// A pinhole looking along +z, its focal length one screen height.
	public Vector3 WorldToScreenPoint(Vector3 position) {
		// Camera rotation is ignored here, unlike Unity, whose projection uses the camera's
		// rotation and field of view.
		var d = position - (N.Vector3)transform.position;
		return new Vector3(Screen.width / 2 + Screen.height * d.X / d.Z, Screen.height / 2 + Screen.height * d.Y / d.Z, d.Z);
	}
}

public record struct Vector3(float x, float y, float z) {
	public static readonly Vector3 zero = new(), one = new(1, 1, 1), forward = new(0, 0, 1);
	public static Vector3 operator *(Vector3 v, float f) => (N.Vector3)v * f;
	public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a, b);
	public static implicit operator N.Vector3(Vector3 v) => new(v.x, v.y, v.z);
	public static implicit operator Vector3(N.Vector3 v) => new(v.X, v.Y, v.Z);
	public override string ToString() => $"({Round(x)}, {Round(y)}, {Round(z)})";
	public static float Round(float f) => MathF.Round(f, 2) + 0f;
}

public record struct Quaternion(N.Quaternion q) {
	public static readonly Quaternion identity = new(N.Quaternion.Identity);
	public static Quaternion Euler(float x, float y, float z) => new(N.Quaternion.CreateFromYawPitchRoll(y * MathF.PI / 180, x * MathF.PI / 180, z * MathF.PI / 180));
}

public record struct Matrix4x4(N.Matrix4x4 m) {
	public static readonly Matrix4x4 identity = new(N.Matrix4x4.Identity);
	public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new(N.Matrix4x4.CreateScale(s) * N.Matrix4x4.CreateFromQuaternion(q.q) * N.Matrix4x4.CreateTranslation(pos));
	public override string ToString() { var m = this.m; return string.Join(" ", Enumerable.Range(0, 16).Select(i => Vector3.Round(m[i / 4, i % 4]))); }
}

public record struct Color(float r, float g, float b) {
	public static readonly Color white = new(1, 1, 1), red = new(1, 0, 0), green = new(0, 1, 0), blue = new(0, 0, 1), yellow = new(1, 0.92f, 0.016f);
}

public record struct Rect(float x, float y, float width, float height);
public class GUIStyleState { public Color textColor; }
public class GUIStyle { public GUIStyleState normal = new(); public int fontSize; public Font font; public TextClipping clipping; }

public static class GUI {
	public static void Label(Rect position, string text, GUIStyle style) => Console.WriteLine($"Label {text} {style.normal.textColor} {position}");
	public static void DrawTexture(Rect position, Texture2D image) => Console.WriteLine($"DrawTexture {image.name} {position}");
}

public static class Gizmos {
	public static Color color;
	public static Matrix4x4 matrix = Matrix4x4.identity;
	public static void DrawRay(Vector3 from, Vector3 direction) => Console.WriteLine($"DrawRay {color} {from} {direction} matrix {matrix}");
	public static void DrawCube(Vector3 center, Vector3 size) => Console.WriteLine($"DrawCube {color} {center} {size} matrix {matrix}");
}

public static class Screen { public static int width = 800, height = 600; }
public static class Time { public static float timeScale = 1; }
public static class Mathf { public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max); }
