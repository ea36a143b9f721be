// Stand-in for the Unity engine, not Unity itself: parts without output (nothing is drawn or heard; they keep their
// values) and a plain raycast against box colliders.
using System;

namespace UnityEngine {
	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
		public int sortingOrder;
		public string sortingLayerName;
	}

	public class SpriteRenderer : Renderer {
	}

	public class Material : Object {
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class Texture : Object {
	}

	public class TextMesh : Component {
		public string text;
		public Color color = Color.white;
	}

	public class GUIText : Behaviour {
		public string text;
		public Color color = Color.white;
	}

	public class GUITexture : Behaviour {
	}

	public class Camera : Behaviour {
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;

		/// <summary>Through an orthographic view centred on the camera.</summary>
		public Vector3 ScreenToWorldPoint (Vector3 position) {
			// Camera rotation and rect are ignored and every camera counts as orthographic, unlike
			// Unity, where a perspective camera projects by its field of view.
			float halfWidth = orthographicSize * Screen.width / Screen.height;
			return transform.position + new Vector3((position.x / Screen.width * 2 - 1) * halfWidth, (position.y / Screen.height * 2 - 1) * orthographicSize, position.z);
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	public class AudioListener : Behaviour {
		public static float volume = 1;
	}

	public class Animation : Behaviour {
		string playing;

		public bool Play (string animation) {
			playing = animation;
			return true;
		}

		public bool IsPlaying (string name) {
			return playing == name;
		}
	}

	/// <summary>A box of the given size around its transform's position.</summary>
	public class Collider : Component {
		public bool enabled = true;
		public Vector3 size = Vector3.one;
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
	}

	public class Collision {
		public GameObject gameObject;
	}

	public static class Physics {
		/// <summary>The nearest enabled collider of an active object that the ray meets within distance.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) {
			hitInfo = new RaycastHit();
			float nearest = distance;
			Vector3 d = direction * (1 / direction.magnitude);
			foreach (GameObject g in Engine.objects) {
				Collider c = g.GetComponent<Collider>();
				if (c == null || !c.enabled || !g.activeSelf)
					continue;
				// The entry distance starts at 0, so a ray that starts inside a box hits it at the
				// ray's origin, whereas Unity's raycasts do not detect colliders they start
				// inside.
				float near = 0, far = nearest;
				float[] o = { origin.x, origin.y, origin.z }, v = { d.x, d.y, d.z };
				float[] centre = { g.transform.position.x, g.transform.position.y, g.transform.position.z }, half = { c.size.x / 2, c.size.y / 2, c.size.z / 2 };
				for (int i = 0; i < 3 && near <= far; i++) {
					if (v[i] == 0) {
						if (Math.Abs(o[i] - centre[i]) > half[i])
							far = -1;
						continue;
					}
					float t1 = (centre[i] - half[i] - o[i]) / v[i], t2 = (centre[i] + half[i] - o[i]) / v[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far) {
					nearest = near;
					hitInfo.collider = c;
					hitInfo.point = origin + d * near;
				}
			}
			return hitInfo.collider != null;
		}
	}
}
