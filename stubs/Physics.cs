// Stand-in for Unity's physics (not the engine's own): a Rigidbody keeps a velocity and moves
// each step, with no gravity and no spin; boxes raise OnTriggerEnter and OnCollisionEnter on the
// scripts of both objects when a moving Rigidbody enters them, and a solid box stops it.
using System;
using System.Linq;

namespace UnityEngine {

	public enum ForceMode { Force, Impulse }

	public class Collision {
		public GameObject gameObject { get; internal set; }
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	/// <summary>
	/// A box of the given size around its transform's position; rotation is not taken into account.
	/// </summary>
	public class BoxCollider : Collider {
		public Vector3 size = new Vector3 (1, 1, 1);

		// Where along from..to the point enters the box (0 to 1), or -1 if it starts inside or misses.
		internal float Entry (Vector3 from, Vector3 to) {
			float[] a = { from.x, from.y, from.z }, b = { to.x, to.y, to.z };
			float[] c = { transform.position.x, transform.position.y, transform.position.z }, h = { size.x / 2, size.y / 2, size.z / 2 };
			if (Enumerable.Range (0, 3).All (i => Math.Abs (a [i] - c [i]) <= h [i]))
				return -1;
			float tmin = 0, tmax = 1;
			for (int i = 0; i < 3; i++) {
				float d = b [i] - a [i];
				if (d == 0) {
					if (Math.Abs (a [i] - c [i]) > h [i])
						return -1;
					continue;
				}
				float t1 = (c [i] - h [i] - a [i]) / d, t2 = (c [i] + h [i] - a [i]) / d;
				tmin = Math.Max (tmin, Math.Min (t1, t2));
				tmax = Math.Min (tmax, Math.Max (t1, t2));
			}
			return tmin <= tmax ? tmin : -1;
		}
	}

	/// <summary>
	/// Drag slows the velocity each step, so a drag of 50 or more holds the body still.
	/// </summary>
	public class Rigidbody : Component {
		public Vector3 velocity;
		public float mass = 1, drag, angularDrag;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		public void AddForce (float x, float y, float z) { AddForce (new Vector3 (x, y, z)); }
		public void AddForce (Vector3 force, ForceMode mode = ForceMode.Force) {
			velocity = velocity + force / mass * (mode == ForceMode.Impulse ? 1 : Time.deltaTime);
		}

		internal void Step () {
			velocity = velocity * Mathf.Clamp (1 - drag * Time.deltaTime, 0, 1);
			Vector3 from = position, to = from + velocity * Time.deltaTime;
			if (velocity.magnitude == 0)
				return;
			var hits = GameObject.all.Where (g => g != gameObject && g.activeInHierarchy).SelectMany (g => g.components.OfType<BoxCollider> ())
				.Select (box => new { box, t = box.Entry (from, to) }).Where (h => h.t >= 0).OrderBy (h => h.t).ToList ();
			int solid = hits.FindIndex (h => !h.box.isTrigger);
			if (solid >= 0) {
				hits = hits.Take (solid + 1).ToList ();
				to = from + (to - from) * hits [solid].t;
				velocity = Vector3.zero;
			}
			position = to;
			Collider own = GetComponent<Collider> ();
			foreach (var h in hits) {
				if (h.box.isTrigger) {
					gameObject.SendMessage ("OnTriggerEnter", h.box);
					h.box.gameObject.SendMessage ("OnTriggerEnter", own);
				} else {
					gameObject.SendMessage ("OnCollisionEnter", new Collision { gameObject = h.box.gameObject });
					h.box.gameObject.SendMessage ("OnCollisionEnter", new Collision { gameObject = gameObject });
				}
			}
		}
	}
}
