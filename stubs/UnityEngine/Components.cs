// Stand-in for the Unity engine (not Unity's code): the built-in components and assets the scripts touch.
// Nothing is drawn or heard; each keeps what was asked of it so the host can read it back.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object { }
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class AnimationClip : Object { }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>The enabled camera tagged MainCamera on an active object.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Host.objects)
					if (!go.destroyed && go.activeInHierarchy && go.CompareTag("MainCamera") && go.GetComponent<Camera>() is Camera c && c.enabled) return c;
				return null;
			}
		}

		// Perspective projection onto Screen's pixels; z is the distance in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float f = 1 / MathF.Tan(fieldOfView / 2 / Quaternion.Deg), aspect = (float)Screen.width / Screen.height;
			return new Vector3((1 + p.x * f / aspect / p.z) * Screen.width / 2, (1 + p.y * f / p.z) * Screen.height / 2, p.z);
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		readonly Dictionary<int, float> weights = new Dictionary<int, float>();

		/// <summary>The state last played (the stand-in's own, for the host to read).</summary>
		public string playedState { get; private set; }

		public void Play(string stateName) { playedState = stateName; }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
		public void SetLayerWeight(int layerIndex, float weight) { weights[layerIndex] = weight; }
		public float GetLayerWeight(int layerIndex) { return weights.TryGetValue(layerIndex, out float w) ? w : layerIndex == 0 ? 1 : 0; }
	}

	public class Animation : Behaviour
	{
		/// <summary>The clip last played (the stand-in's own, for the host to read).</summary>
		public string playedClip { get; private set; }
		public bool Play(string animation) { playedClip = animation; return true; }
	}

	public class AudioSource : Behaviour
	{
		/// <summary>Every clip played, in order (the stand-in's own, for the host to read).</summary>
		public readonly List<AudioClip> played = new List<AudioClip>();
		public void PlayOneShot(AudioClip clip, float volumeScale = 1) { if (clip) played.Add(clip); }
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		/// <summary>The last force added and where (the stand-in's own: nothing is simulated).</summary>
		public Vector3 force, forcePosition;
		public void AddForceAtPosition(Vector3 force, Vector3 position) { this.force = force; forcePosition = position; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class MeshRenderer : Component
	{
		public bool enabled = true;
	}

	public class LineRenderer : Component
	{
		readonly Vector3[] positions = new Vector3[2];
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		public Vector3 GetPosition(int index) { return positions[index]; }
	}

	public class Light : Behaviour { }
	public class Canvas : Behaviour { }

	public class CanvasGroup : Behaviour
	{
		public float alpha = 1;
	}
}
