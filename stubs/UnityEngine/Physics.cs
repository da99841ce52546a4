// A plain stand-in for the Unity engine, not Unity itself: an orthographic camera looking along +z,
// as an unrotated Unity camera does, and a raycast against flat colliders that face it.
namespace UnityEngine
{
	// Every ray runs along +z from its origin.
	public struct Ray
	{
		public Vector3 origin;

		public Ray(Vector3 origin)
		{
			this.origin = origin;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public class Collider : Component
	{
		public Vector3 size = new Vector3(1f, 1f, 0f);
	}

	public class BoxCollider : Collider
	{
	}

	public class Camera : Component
	{
		float orthographicSize = 6f;
		float pixelWidth = 800f;
		float pixelHeight = 600f;

		// The camera on the object tagged MainCamera.
		public static Camera main
		{
			get
			{
				GameObject[] tagged = GameObject.FindGameObjectsWithTag("MainCamera");
				return tagged.Length > 0 ? tagged[0].GetComponent<Camera>() : null;
			}
		}

		public static Camera mainCamera { get { return main; } }

		float UnitsPerPixel { get { return 2f * orthographicSize / pixelHeight; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 offset = new Vector3(position.x - pixelWidth / 2f, position.y - pixelHeight / 2f, 0f) * UnitsPerPixel;
			return new Ray(transform.position + offset);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = (position - transform.position) * (1f / UnitsPerPixel);
			return new Vector3(d.x + pixelWidth / 2f, d.y + pixelHeight / 2f, d.z * UnitsPerPixel);
		}
	}

	public static class Physics
	{
		// Hits the nearest active collider on the ray. A collider scaled to zero has no area to hit.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			foreach(GameObject g in Host.scene)
			{
				Collider c = g.GetComponent<Collider>();
				if(c == null || !g.activeInHierarchy)
					continue;
				Vector3 p = g.transform.position;
				Vector3 s = g.transform.localScale;
				float distance = p.z - ray.origin.z;
				if(System.Math.Abs(ray.origin.x - p.x) < c.size.x * s.x / 2f
				   && System.Math.Abs(ray.origin.y - p.y) < c.size.y * s.y / 2f
				   && distance >= 0f && distance <= maxDistance)
				{
					maxDistance = distance;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}
}
