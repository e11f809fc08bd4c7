// Stand-in for the Unity engine's built-in components and services that the scripts set and read: camera, audio,
// particles, animation, lights, renderers, text, terrain, quality, handheld and gizmos. Plain state, no rendering or sound.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);

		/// <summary>
		/// Worked out from the whole screen and read-only here; Unity's Camera.aspect follows the
		/// camera's own viewport rectangle and can also be set.
		/// </summary>
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (Camera c in Host.Live<Camera>()) if (c.enabled && c.tag == "MainCamera") return c;
				return null;
			}
		}

		/// <summary>A ray from the near plane through a pixel of the screen (origin bottom left).</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			Vector3 local = new Vector3((position.x / Screen.width * 2 - 1) * t * aspect, (position.y / Screen.height * 2 - 1) * t, 1);
			return new Ray(transform.TransformPoint(local * nearClipPlane), transform.rotation * local);
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public float pan;
		public bool loop;
		public bool isPlaying { get; private set; }
		/// <summary>The clips started with PlayOneShot, newest last.</summary>
		public readonly List<AudioClip> oneShots = new List<AudioClip>();

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { oneShots.Add(clip); }
	}

	public class AudioLowPassFilter : Behaviour
	{
		public float cutoffFrequency = 5000f;
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public float duration = 5f;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		public bool IsName(string name) { return state == name; }
	}

	public class Animator : Behaviour
	{
		/// <summary>The current state of layer 0.</summary>
		public string state = "";
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
		/// <summary>
		/// Only the state name is stored here and the layer and normalizedTime arguments are
		/// ignored, while Unity starts the state on that layer at that point of its clip.
		/// </summary>
		public void Play(string stateName, int layer, float normalizedTime) { state = stateName; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { state = state }; }
	}

	public class AnimationClip : Object { }

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		public bool isPlaying { get; private set; }

		public void AddClip(AnimationClip clip, string newName) { clips[newName] = clip; }
		public AnimationClip GetClip(string name) { AnimationClip c; return clips.TryGetValue(name, out c) ? c : null; }
		public bool Play() { isPlaying = clip != null; return isPlaying; }
		public void Stop() { isPlaying = false; }
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();

		internal Material Copy()
		{
			Material m = new Material { name = name };
			foreach (KeyValuePair<string, Vector2> p in offsets) m.offsets[p.Key] = p.Value;
			foreach (KeyValuePair<string, Vector2> p in scales) m.scales[p.Key] = p.Value;
			return m;
		}

		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { scales[propertyName] = scale; }
		public Vector2 GetTextureOffset(string propertyName) { Vector2 v; return offsets.TryGetValue(propertyName, out v) ? v : Vector2.zero; }
		public Vector2 GetTextureScale(string propertyName) { Vector2 v; return scales.TryGetValue(propertyName, out v) ? v : Vector2.one; }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material() };
		/// <summary>
		/// Returns the shared first material here; Unity's Renderer.material makes and keeps this
		/// renderer's own instance of that material the first time it is read.
		/// </summary>
		public Material material { get { return materials[0]; } set { materials[0] = value; } }
	}

	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		public readonly List<Vector3> positions = new List<Vector3>();

		public void SetPosition(int index, Vector3 position)
		{
			while (positions.Count <= index) positions.Add(Vector3.zero);
			positions[index] = position;
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class TerrainData : Object
	{
		public int heightmapResolution = 33;
		public float[,] heights;
		public int heightmapWidth { get { return heightmapResolution; } }
		public int heightmapHeight { get { return heightmapResolution; } }
		public void SetHeights(int xBase, int yBase, float[,] values)
		{
			if (heights == null) heights = new float[heightmapResolution, heightmapResolution];
			// Here the first index of values runs along xBase; Unity indexes a height array as [y,
			// x], so its first index runs along yBase.
			for (int x = 0; x < values.GetLength(0); x++)
				for (int y = 0; y < values.GetLength(1); y++) heights[xBase + x, yBase + y] = values[x, y];
		}
	}

	public class Terrain : Behaviour
	{
		public TerrainData terrainData;
	}

	public static class QualitySettings
	{
		public static int vSyncCount = 1;
	}

	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }

	/// <summary>The device's movie player and vibrator: what was asked of them is recorded.</summary>
	public static class Handheld
	{
		public static string playedMovie { get; internal set; }
		public static int vibrations { get; internal set; }

		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
		{
			playedMovie = path;
			return true;
		}

		public static void Vibrate() { vibrations++; }
	}

	public static class Gizmos
	{
		public static Color color = Color.white;
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}
}
