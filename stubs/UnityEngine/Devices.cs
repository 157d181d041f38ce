// Stand-in for the Unity engine: clock, input, screen, application, camera, and the audio and
// renderer components. Nothing is drawn or heard: these only keep their state.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		static double now, real;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get; internal set; }
		/// <summary>
		/// Always 0.02 and read-only in this stub, whereas Unity lets scripts set the fixed step.
		/// </summary>
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float timeScale { get; set; } = 1f;
		/// <summary>
		/// Grows only by the seconds handed to Advance, whatever timeScale is, rather than by
		/// wall-clock time as in Unity.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)real; } }

		internal static void Advance(float dt)
		{
			now += dt * timeScale;
			real += dt;
			deltaTime = dt * timeScale;
		}

		internal static void Reset()
		{
			now = real = 0;
			deltaTime = 0;
			timeScale = 1f;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	// The host feeds the input for one frame before calling Host.Step.
	public static class Input
	{
		static readonly bool[] buttonsDown = new bool[3];
		static Touch[] touches = new Touch[0];

		public static Vector3 mousePosition { get; set; }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButtonDown(int button) { return buttonsDown[button]; }

		public static void PressMouseButton(int button) { buttonsDown[button] = true; }
		public static void SetTouches(params Touch[] current) { touches = current; }

		internal static void EndFrame()
		{
			System.Array.Clear(buttonsDown, 0, buttonsDown.Length);
			touches = new Touch[0];
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		/// <summary>
		/// The screen is a fixed 800 by 600 that can be set here, unlike Unity, where width and
		/// height are read-only and follow the actual window.
		/// </summary>
		public static int width { get; set; } = 800;
		public static int height { get; set; } = 600;
		public static int sleepTimeout { get; set; }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string persistentDataPath { get; set; } = ".";
		// The addresses OpenURL was asked to open; none is opened.
		public static readonly List<string> OpenedURLs = new List<string>();

		// Takes effect at the end of the frame, through the host's scene loader.
		public static void LoadLevel(int index) { Host.RequestScene(index); }
		public static void OpenURL(string url) { OpenedURLs.Add(url); }
		public static void Quit() { Host.QuitRequested = true; }
	}

	public sealed class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		// Half the height of the view in world units.
		public float orthographicSize = 5f;

		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		// A plain top-down view: screen x runs along world x, screen y along world z, and the ray
		// points straight down from the camera's height.
		public Ray ScreenPointToRay(Vector3 position)
		{
			float scale = 2 * orthographicSize / Screen.height;
			Vector3 p = transform.position + new Vector3((position.x - Screen.width / 2f) * scale, 0, (position.y - Screen.height / 2f) * scale);
			return new Ray(p, new Vector3(0, -1, 0));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			float scale = 2 * orthographicSize / Screen.height;
			Vector3 d = position - transform.position;
			return new Vector3(d.x / scale + Screen.width / 2f, d.z / scale + Screen.height / 2f, -d.y);
		}
	}

	public sealed class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public static class AudioListener
	{
		public static bool pause { get; set; }
		public static float volume { get; set; } = 1f;
	}

	// Remembers every clip it was asked to play.
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool ignoreListenerPause;
		public readonly List<AudioClip> Played = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip) { Played.Add(clip); }
		public void Play() { Played.Add(clip); }
	}

	public sealed class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		// The last state asked for with Play.
		public string PlayedState;

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
		public void Play(string stateName) { PlayedState = stateName; }
	}

	public sealed class ParticleSystem : Component
	{
		public bool enableEmission;
		public int PlayCount;

		public void Play() { PlayCount++; }
	}

	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public sealed class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public sealed class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureOffset;

		public Material() { name = "Material"; }
		public Material(Material source) { name = source.name; mainTexture = source.mainTexture; mainTextureOffset = source.mainTextureOffset; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material ownMaterial;

		public Material material
		{
			get { return ownMaterial ?? (ownMaterial = new Material()); }
			set { ownMaterial = value; }
		}

		/// <summary>
		/// Always a one-unit box centred on the transform, whatever the mesh or scale, unlike
		/// Unity, which bounds the rendered geometry in world space.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, Vector3.one); } }
	}

	public sealed class MeshRenderer : Renderer
	{
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public sealed class LineRenderer : Renderer
	{
		readonly Vector3[] positions = new Vector3[2];
		public Color startColor = Color.white, endColor = Color.white;

		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		public Vector3 GetPosition(int index) { return positions[index]; }
		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
	}
}
