// Stand-in for the Unity engine: only the members that src/ and example/ use. example/ runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;
	}

	public class GameObject : Object {
		// The objects of the scene that example/ builds; it clears them before building a new one.
		public static List<GameObject> scene = new List<GameObject>();
		List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			scene.Add(this);
		}

		public static GameObject Find(string name) => scene.Find(o => o.name == name);

		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);
		public Camera camera => GetComponent<Camera>();
		public Animation animation => GetComponent<Animation>();
		public Renderer renderer => GetComponent<Renderer>();
	}

	public class Component : Object {
		public GameObject gameObject;
		public Camera camera => gameObject.camera;
		public Animation animation => gameObject.animation;
		public Renderer renderer => gameObject.renderer;
	}

	public class MonoBehaviour : Component {
		List<IEnumerator> routines = new List<IEnumerator>();

		public void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext()) routines.Add(routine);
		}

		// Called once a frame: goes on with each routine whose wait has passed.
		public void ResumeRoutines() {
			foreach (var routine in routines.ToArray()) {
				if (((WaitForSeconds)routine.Current).until <= Time.time && !routine.MoveNext()) routines.Remove(routine);
			}
		}
	}

	public class WaitForSeconds {
		public float until;

		public WaitForSeconds(float seconds) {
			until = Time.time + seconds;
		}
	}

	public class Camera : Component {
		public float fieldOfView = 60;
	}

	public class Animation : Component {
		// The clip now playing; the stand-in shows each clip as a line on the console.
		public string playing;

		public void Play(string clip) {
			playing = clip;
			Console.WriteLine($"{Time.time:0.00}s {gameObject.name}: {clip}");
		}

		public void CrossFade(string clip, float fadeLength) {
			Play(clip);
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Material {
		public Vector2 mainTextureOffset;
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Rect {
		public Rect(float x, float y, float width, float height) { }
	}

	public static class Time {
		public static float time;
	}

	public static class GUI {
		// The label of the button that example/ clicks in this frame.
		public static string clicked;

		public static bool Button(Rect position, string text) => text.TrimEnd() == clicked;
	}
}
