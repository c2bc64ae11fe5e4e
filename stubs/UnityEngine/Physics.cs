// Stand-in for the Unity engine, which can't run here: plain 2D physics of bodies and boxes. Not
// Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
	}

	/// <summary>A box of size world units centred on its transform.</summary>
	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
	}

	public class Collision2D {
		public readonly GameObject gameObject;

		internal Collision2D(GameObject other) {
			gameObject = other;
		}
	}

	public static class Physics2D {
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		/// <summary>
		/// Moves each body by its velocity, then tells the scripts of both objects of each pair of
		/// boxes, one of them with a body, that overlap: trigger enter, stay and exit when either is a
		/// trigger, else a collision on first contact.
		/// </summary>
		internal static void Step(float dt) {
			List<BoxCollider2D> boxes = new List<BoxCollider2D>();
			foreach (GameObject o in Engine.objects) {
				Rigidbody2D body = o.GetComponent<Rigidbody2D>();
				if (body != null) {
					o.transform.position.x += body.velocity.x * dt;
					o.transform.position.y += body.velocity.y * dt;
				}
				BoxCollider2D box = o.GetComponent<BoxCollider2D>();
				if (box != null) {
					boxes.Add(box);
				}
			}
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < boxes.Count; i++) {
				for (int j = i + 1; j < boxes.Count; j++) {
					BoxCollider2D a = boxes[i], b = boxes[j];
					if (a.rigidbody2D == null && b.rigidbody2D == null) {
						continue;
					}
					bool trigger = a.isTrigger || b.isTrigger;
					bool before = contacts.Contains((a, b));
					Vector3 pa = a.transform.position, pb = b.transform.position;
					if (Math.Abs(pa.x - pb.x) * 2 >= a.size.x + b.size.x || Math.Abs(pa.y - pb.y) * 2 >= a.size.y + b.size.y) {
						if (before && trigger) {
							Tell(a, b, "OnTriggerExit2D", b, a);
						}
						continue;
					}
					now.Add((a, b));
					if (trigger) {
						Tell(a, b, before ? "OnTriggerStay2D" : "OnTriggerEnter2D", b, a);
					} else if (!before) {
						Tell(a, b, "OnCollisionEnter2D", new Collision2D(b.go), new Collision2D(a.go));
					}
				}
			}
			contacts = now;
		}

		static void Tell(Collider2D a, Collider2D b, string message, object toA, object toB) {
			foreach (Component c in a.go.components.ToArray()) {
				Engine.Send(c, message, toA);
			}
			foreach (Component c in b.go.components.ToArray()) {
				Engine.Send(c, message, toB);
			}
		}
	}
}
