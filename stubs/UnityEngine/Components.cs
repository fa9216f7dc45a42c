// Stand-ins for the Unity components and assets that the scripts name. No renderer, audio or physics:
// each keeps the state the scripts set (a collider's enabled, the clip an Animation plays, a paused source).
using System;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Color backgroundColor;

		// The camera on the active object tagged MainCamera.
		public static Camera main
		{
			get { return Engine.objects.Where(o => o.activeInHierarchy && o.CompareTag("MainCamera")).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public enum TextureFormat { RGB24 }

	public class Texture2D : Object
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) { }
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Animation : Behaviour
	{
		public string playing;
		public void CrossFade(string animation) { playing = animation; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public bool mute;
		public bool isPlaying = true;
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
		public void Pause() { isPlaying = false; }
		public void UnPause() { isPlaying = true; }
	}

	public class Mesh : Object { }

	public class MeshFilter : Component { }

	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute(float height) { }
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	public class HideInInspector : Attribute { }
}
