// Stand-in for Unity's built-in components and assets (GUITexture, GUIText, Animation, AudioSource,
// Renderer, Rigidbody, colliders, Camera) and a plain flat physics step. Art and sound are blank
// placeholders with a name. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture2D : Object
	{
		public Texture2D(string name) { this.name = name; }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Vector2 GetTextureOffset(string property) { return offsets.TryGetValue(property, out Vector2 v) ? v : Vector2.zero; }
		public void SetTextureOffset(string property, Vector2 offset) { offsets[property] = offset; }
	}

	public class GUIElement : Behaviour { }

	public class GUITexture : GUIElement
	{
		public Texture2D texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
	}

	public class GUIText : GUIElement
	{
		public string text = "";
	}

	public class Renderer : Component
	{
		Material own;
		public bool enabled = true;

		/// <summary>Each renderer gets its own material on first use, so offsets don't leak between copies.</summary>
		public Material material
		{
			get { return own ?? (own = new Material { name = gameObject.name }); }
			set { own = value; }
		}
	}

	public enum WrapMode { Default = 0, Loop = 2, ClampForever = 8 }

	public class AnimationState
	{
		internal Animation owner;
		string clipName;
		public float speed = 1;
		public float time;
		public float length = 1;
		public WrapMode wrapMode = WrapMode.Default;
		internal bool playing;

		/// <summary>Renaming a state changes the name that finds it.</summary>
		public string name
		{
			get { return clipName; }
			set { owner.states.Remove(clipName); clipName = value; owner.states[value] = this; }
		}

		internal AnimationState(Animation owner, string name, float length)
		{
			this.owner = owner;
			clipName = name;
			this.length = length;
		}
	}

	public class Animation : Behaviour
	{
		internal Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public WrapMode wrapMode = WrapMode.Default;

		/// <summary>Host side: a clip this animation holds, with its length in seconds.</summary>
		public void AddClip(string clip, float length) { states[clip] = new AnimationState(this, clip, length); }

		/// <summary>A clip that was never defined is a blank placeholder of 1 s (missing art).</summary>
		public AnimationState this[string clip]
		{
			get
			{
				// Unity's indexer gives null for a name it doesn't hold; this one adds the state,
				// so later Play and Advance calls see it.
				if (!states.TryGetValue(clip, out AnimationState s)) states[clip] = s = new AnimationState(this, clip, 1);
				return s;
			}
		}

		public bool Play(string clip)
		{
			foreach (AnimationState other in states.Values) other.playing = false;
			AnimationState s = this[clip];
			s.playing = true;
			s.time = 0;
			// Always true here, even for an unknown clip; Unity's Play returns false when there is
			// no clip to play.
			return true;
		}

		internal void CopyStates(Animation from)
		{
			states = new Dictionary<string, AnimationState>();
			foreach (AnimationState s in from.states.Values)
				states[s.name] = new AnimationState(this, s.name, s.length) { speed = s.speed, wrapMode = s.wrapMode };
		}

		internal void Advance(float dt)
		{
			if (!enabled) return;
			foreach (AnimationState s in states.Values.ToArray())
			{
				if (!s.playing) continue;
				s.time += dt * s.speed;
				WrapMode mode = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
				if (mode == WrapMode.Loop || mode == WrapMode.ClampForever) continue;
				if (s.time >= s.length || s.time < 0) { s.playing = false; s.time = 0; }
			}
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		/// <summary>What the player would hear is printed.</summary>
		public void Play() { Engine.Print("sound: " + (clip == null ? gameObject.name : clip.name)); }
		/// <summary>
		/// Stop does nothing in this stub; in Unity it halts the clip that is playing.
		/// </summary>
		public void Stop() { }
	}

	public class Camera : Behaviour
	{
		/// <summary>Screen pixels per world unit around the camera.</summary>
		const float pixelsPerUnit = 32;

		/// <summary>
		/// Only the offset from the camera's position, at a fixed 32 pixels per unit, with no
		/// rotation or perspective; Unity projects through the camera's view.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(Screen.width / 2f + (p.x - c.x) * pixelsPerUnit, Screen.height / 2f + (p.y - c.y) * pixelsPerUnit, p.z - c.z);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;
		public bool useGravity = true;
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 size = new Vector3(1, 1, 1);

		internal Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.gameObject.rigidbody != null) return t.gameObject.rigidbody;
				return null;
			}
		}

		internal Vector3 worldHalf
		{
			get { Vector3 s = Vector3.Scale(transform.lossyScale, size); return new Vector3(Math.Abs(s.x) / 2, Math.Abs(s.y) / 2, 0); }
		}
	}

	public class BoxCollider : Collider { }

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public class Collision
	{
		public GameObject gameObject;
		public Transform transform;
		public Collider collider;
		public ContactPoint[] contacts;
	}

	/// <summary>A plain flat physics step: bodies move, boxes meet in x and y.</summary>
	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		static bool Live(Component c)
		{
			return !c.destroyed && !c.gameObject.destroyed && c.gameObject.isActive && !c.gameObject.prefab;
		}

		internal static void Step(float dt)
		{
			List<GameObject> scene = Engine.SceneObjects.ToList();
			foreach (Rigidbody rb in scene.SelectMany(o => o.components).OfType<Rigidbody>().Where(Live).ToList())
			{
				if (rb.isKinematic) continue;
				if (rb.useGravity) rb.velocity = rb.velocity + gravity * dt;
				rb.transform.position = rb.transform.position + rb.velocity * dt;
			}
			List<Collider> colliders = scene.SelectMany(o => o.components).OfType<Collider>().Where(Live).ToList();
			contacts.RemoveWhere(p => !colliders.Contains(p.Item1) || !colliders.Contains(p.Item2));
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					Meet(colliders[i], colliders[j]);
		}

		static void Meet(Collider a, Collider b)
		{
			if (!Live(a) || !Live(b) || a.transform.root == b.transform.root) return;
			Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
			bool trigger = a.isTrigger || b.isTrigger;
			// Two colliders that both have Rigidbodies never meet here, though in Unity two moving
			// bodies collide.
			if (ra != null && rb != null) return;
			// Triggers fire here with no Rigidbody on either side; Unity needs one on at least one
			// of the two.
			if (ra == null && rb == null && !trigger) return;
			Vector3 ca = a.transform.position, cb = b.transform.position, ha = a.worldHalf, hb = b.worldHalf;
			bool overlap = Math.Abs(ca.x - cb.x) <= ha.x + hb.x && Math.Abs(ca.y - cb.y) <= ha.y + hb.y;
			var key = (a, b);
			// Parting sends no OnTriggerExit or OnCollisionExit here; Unity sends both.
			if (!overlap) { contacts.Remove(key); return; }
			if (contacts.Contains(key))
			{
				if (trigger) { Tell(a, "OnTriggerStay", b); Tell(b, "OnTriggerStay", a); }
				else (ra ?? rb).velocity = Vector3.zero;
				return;
			}
			contacts.Add(key);
			if (trigger)
			{
				Tell(a, "OnTriggerEnter", b);
				Tell(b, "OnTriggerEnter", a);
				return;
			}
			Vector3 point = new Vector3((Math.Max(ca.x - ha.x, cb.x - hb.x) + Math.Min(ca.x + ha.x, cb.x + hb.x)) / 2,
				(Math.Max(ca.y - ha.y, cb.y - hb.y) + Math.Min(ca.y + ha.y, cb.y + hb.y)) / 2, (ca.z + cb.z) / 2);
			Rigidbody moving = ra ?? rb;
			// A hit only zeroes the moving body's velocity, with no push-out or bounce, unlike
			// Unity's collision response.
			moving.velocity = Vector3.zero;
			Tell(a, "OnCollisionEnter", Hit(b, point));
			Tell(b, "OnCollisionEnter", Hit(a, point));
		}

		static Collision Hit(Collider other, Vector3 point)
		{
			return new Collision { gameObject = other.gameObject, transform = other.transform, collider = other, contacts = new[] { new ContactPoint { point = point } } };
		}

		/// <summary>Scripts hear of it on the collider's own object and on its Rigidbody's object.</summary>
		static void Tell(Collider c, string message, object arg)
		{
			if (!Live(c)) return;
			c.gameObject.SendMessage(message, arg);
			Rigidbody body = c.attachedRigidbody;
			if (body != null && body.gameObject != c.gameObject && Live(body)) body.gameObject.SendMessage(message, arg);
		}
	}
}
