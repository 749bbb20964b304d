// Stand-in for the Unity engine: components and assets that only keep the state the scripts set and read
// (nothing is rendered or played), the inspector attributes and the enums that the scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		// The enabled camera on the active object tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
				{
					if (!go.activeInHierarchy || go.tag != "MainCamera") continue;
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public sealed class Skybox : Behaviour
	{
		public Material material;
	}

	public class Renderer : Component
	{
		public Material material;
		public bool enabled = true;
	}

	public sealed class ParticleRenderer : Renderer { }

	public sealed class AudioClip : Object { }

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		/// <summary>
		/// The clip argument is ignored and nothing is played, unlike Unity, where PlayOneShot
		/// plays the clip once.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { }
	}

	public sealed class AnimationState { }

	public sealed class Animation : Behaviour
	{
		public bool isPlaying { get; private set; }
		public bool Play() { isPlaying = true; return true; }
	}

	public struct AnimatorStateInfo { }

	public sealed class Animator : Behaviour
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public int layerCount = 2;
		public float speed = 1f;
		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0f; }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
		/// <summary>
		/// The weight is dropped, unlike Unity's Animator, which blends that layer by the given
		/// weight.
		/// </summary>
		public void SetLayerWeight(int layerIndex, float weight) { }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
	}

	public sealed class CharacterController : Component
	{
		public Vector3 velocity { get; private set; }
		/// <summary>
		/// The full motion is added with no collision, unlike Unity, where the controller stops at
		/// colliders.
		/// </summary>
		public void Move(Vector3 motion)
		{
			transform.position = transform.position + motion;
			velocity = Time.deltaTime > 0 ? motion / Time.deltaTime : Vector3.zero;
		}
	}

	public enum TextureFormat { RGB24 }

	public sealed class Texture2D : Object
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { }
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
	}

	public enum TextAnchor { LowerCenter }

	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
