// Stand-in for the Unity engine's runtime services and components (UnityEngine): the clock, the
// platform, the log, and the components the game reads. Whatever would reach the page or the
// screen (ExternalEval, ExternalCall, SetCursor) is written to the log instead.
using System;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime;
		public static int frameCount;
	}

	public enum RuntimePlatform { WindowsPlayer, OSXWebPlayer, WindowsWebPlayer, WebGLPlayer }

	public static class Application
	{
		public static bool isPlaying = true, isMobilePlatform;
		public static RuntimePlatform platform;
		public static string loadedLevelName;

		public static void ExternalEval(string script) { Debug.Log("ExternalEval: " + script); }
		public static void ExternalCall(string functionName, params object[] args) { Debug.Log("ExternalCall: " + functionName + "(" + string.Join(", ", args) + ")"); }

		/// <summary>The project ships no scenes: the name is recorded and the load ends next frame.</summary>
		public static AsyncOperation LoadLevelAsync(string name)
		{
			loadedLevelName = name;
			return new AsyncOperation { frame = Time.frameCount };
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class RenderSettings
	{
		public static Color ambientSkyColor;
	}

	public static class Cursor
	{
		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { Debug.Log("SetCursor: " + texture?.name); }
	}

	public enum CursorMode { Auto }

	public class Texture2D : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		private System.Collections.Generic.Dictionary<string, Vector2> offsets = new System.Collections.Generic.Dictionary<string, Vector2>();
		public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }
		public Vector2 GetTextureOffset(string name) { return offsets[name]; }
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class WheelCollider : Collider { }

	public class Collision
	{
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts;
	}

	public struct ContactPoint
	{
		public Collider thisCollider, otherCollider;
	}

	public class Camera : Behaviour
	{
		public int cullingMask = -1;
	}

	public class AudioListener : Behaviour { }

	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public class SerializeField : Attribute { }
	public class ExecuteInEditMode : Attribute { }
}
