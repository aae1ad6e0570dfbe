// Stand-in for the Unity engine (not the engine itself): the components the scripts use. Nothing
// is drawn or heard; sounds print what they do, and the host's "show" prints the rest.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public float minDistance, maxDistance;
		public bool playOnAwake, loop;
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
			Console.WriteLine("play " + gameObject.name);
		}

		public void Pause() {
			if (isPlaying) Console.WriteLine("pause " + gameObject.name);
			isPlaying = false;
		}
	}

	public class AnimationState {
		public float length;
	}

	public class Animation : Behaviour {
		/// <summary>Clip names and lengths, added by the scene layout.</summary>
		public Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();
		public string playing;

		public bool isPlaying { get { return playing != null; } }
		public AnimationState this[string name] { get { return clips[name]; } }

		public void Play(string name) { playing = name; }
		public void Stop() { playing = null; }
	}

	public class Animator : Behaviour {
		public string state;
		public float speed = 1;

		public void Play(string stateName) { state = stateName; }
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class GUIText : Behaviour {
		public string text = "";
	}

	public class Material : Object { }

	public class Sprite : Object { }

	public class Renderer : Component {
		public Material material;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class Collider : Component { }

	/// <summary>Move adds to the position; there is no physics.</summary>
	public class CharacterController : Collider {
		public void Move(Vector3 motion) {
			transform.position += motion;
		}
	}

	public class Collision {
		public Collider collider;
		public GameObject gameObject;
	}

	public class Camera : Behaviour {
		/// <summary>The first camera on an active object.</summary>
		public static Camera main {
			get {
				GameObject g = Engine.objects.Find(o => o.activeInHierarchy && o.GetComponent<Camera>() != null);
				return g == null ? null : g.GetComponent<Camera>();
			}
		}
	}
}
