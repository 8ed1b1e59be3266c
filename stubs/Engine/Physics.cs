// Stand-in for the engine's physics, camera and rendering components (UnityEngine 4.6 API). There is no
// simulation: bodies keep their flags, velocity and the forces given; collisions and triggers reach the scripts as
// the engine sends them, through GameObject.SendMessage; Physics.Raycast tests the sphere colliders.
using System;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public bool isKinematic, freezeRotation, useGravity = true;
		public Vector3 velocity;
		/// <summary>Sum of the forces given since the body was made.</summary>
		public Vector3 force;

		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		public void AddForce(Vector3 f) { force = force + f; }
		public void AddTorque(float x, float y, float z) { }
		/// <summary>No simulation puts a body to sleep.</summary>
		public bool IsSleeping() { return false; }
		public void WakeUp() { }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		public Vector3 center;
	}

	public class BoxCollider : Collider { }

	public class Mesh : Object { }

	public class MeshCollider : Collider
	{
		public bool smoothSphereCollisions;
	}

	public class Collision
	{
		public Collision(Collider collider, Vector3 relativeVelocity)
		{
			this.collider = collider;
			this.relativeVelocity = relativeVelocity;
		}

		public Collider collider { get; private set; }
		public Vector3 relativeVelocity { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public struct RaycastHit
	{
		public Collider collider;

		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		/// <summary>The nearest enabled sphere collider of an active object on the mask, within maxDistance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float best = maxDistance;
			foreach (GameObject go in EngineStandIn.Host.FindAll())
			{
				SphereCollider s = go.GetComponent<SphereCollider>();
				if (s == null || !s.enabled || (layerMask & (1 << go.layer)) == 0) continue;
				Vector3 oc = ray.origin - (go.transform.position + s.center);
				float b = Vector3.Dot(oc, ray.direction);
				float disc = b * b - (Vector3.Dot(oc, oc) - s.radius * s.radius);
				if (disc < 0) continue;
				float d = -b - (float)Math.Sqrt(disc);
				if (d < 0 || d > best) continue;
				best = d;
				hitInfo.collider = s;
			}
			return hitInfo.collider != null;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		Matrix4x4 _projection;
		bool _custom;

		public Matrix4x4 projectionMatrix
		{
			get { return _custom ? _projection : Matrix4x4.Perspective(fieldOfView, (float)Screen.width / Screen.height, 0.3f, 1000f); }
			set { _projection = value; _custom = true; }
		}

		public void ResetProjectionMatrix() { _custom = false; }

		/// <summary>From the camera's position through the screen point, by its vertical field of view and the screen's size.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float tan = Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			float x = (2 * position.x / Screen.width - 1) * tan * Screen.width / Screen.height;
			float y = (2 * position.y / Screen.height - 1) * tan;
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1));
		}
	}

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class InteractiveCloth : Behaviour
	{
		public bool useGravity = true;

		public void AttachToCollider(Collider collider) { }
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1;
		public bool interactable = true;
		public bool blocksRaycasts = true;
	}
}
