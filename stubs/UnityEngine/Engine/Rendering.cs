// Stand-in for UnityEngine's renderers, materials, shaders, cameras, render textures, particles, animators,
// audio clips and sources, and colliders (Unity is not served by a registry here). Nothing is drawn, played or simulated:
// they hold what the game sets.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object { }

	public class Material : Object
	{
		private readonly Dictionary<string, float> _floats = new Dictionary<string, float>();
		public Shader shader;

		private Material() { }
		internal Material(string name) { this.name = name; }

		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			_floats = new Dictionary<string, float>(source._floats);
		}

		public void SetFloat(string name, float value) { _floats[name] = value; }
	}

	public class Renderer : Component
	{
		private Material _material;
		private bool _ownMaterial;

		// Reading gives this renderer its own copy of the material it was given, as in Unity.
		public Material material
		{
			get
			{
				if (!_ownMaterial && _material != null) { _material = new Material(_material); _ownMaterial = true; }
				return _material;
			}
			set { _material = value; _ownMaterial = false; }
		}
	}

	public class SkinnedMeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public class Camera : Behaviour
	{
		public RenderTexture targetTexture;
	}

	public enum RenderTextureFormat { ARGB32 = 0 }

	public class RenderTexture : Texture
	{
		public int depth, antiAliasing = 1;
		public RenderTextureFormat format;

		public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
		{
			this.width = width; this.height = height; this.depth = depth; this.format = format;
		}

		// Nothing is drawn here, so there is no hardware texture to free.
		public void Release() { }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Animator : Behaviour
	{
		private readonly Dictionary<int, int> _integers = new Dictionary<int, int>();

		public static int StringToHash(string name) { return name.GetHashCode(); }
		public void SetInteger(int id, int value) { _integers[id] = value; }
		public void SetInteger(string name, int value) { SetInteger(StringToHash(name), value); }
		public string playingState { get; private set; }
		public void Play(string stateName) { playingState = stateName; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool mute;

		public void PlayOneShot(AudioClip clip) { }
	}

	public class Collider : Component { }
}
