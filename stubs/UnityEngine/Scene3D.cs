// Stand-in for the Unity engine, not Unity itself: an orthographic camera, box colliders hit by rays,
// and renderers whose materials are kept, not drawn.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		// Half the height of the view, in world units.
		public float orthographicSize = 5;

		public float aspect
		{
			get { return (float)Screen.width / Screen.height; }
		}

		// Screen points count from the bottom left, in pixels.
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 right = transform.rotation * new Vector3(1, 0, 0) * (orthographicSize * aspect * (2 * position.x / Screen.width - 1));
			Vector3 up = transform.rotation * new Vector3(0, 1, 0) * (orthographicSize * (2 * position.y / Screen.height - 1));
			return new Ray(transform.position + right + up, transform.rotation * new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 offset = position - transform.position;
			float right = Vector3.Dot(offset, transform.rotation * new Vector3(1, 0, 0)) / (orthographicSize * aspect);
			float up = Vector3.Dot(offset, transform.rotation * new Vector3(0, 1, 0)) / orthographicSize;
			return new Vector3((right + 1) * Screen.width / 2, (up + 1) * Screen.height / 2, Vector3.Dot(offset, transform.rotation * new Vector3(0, 0, 1)));
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		// The nearest box collider on the ray; boxes are taken as aligned with the world axes.
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			hit.distance = maxDistance;
			foreach (BoxCollider box in Object.FindObjectsOfType(typeof(BoxCollider)))
			{
				Vector3 center = box.transform.position + box.center;
				Vector3 half = Vector3.Scale(box.size, box.transform.localScale) * 0.5f;
				float near = 0, far = maxDistance;
				float[] o = { ray.origin.x - center.x, ray.origin.y - center.y, ray.origin.z - center.z };
				float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
				float[] h = { Mathf.Abs(half.x), Mathf.Abs(half.y), Mathf.Abs(half.z) };
				for (int axis = 0; axis < 3 && near <= far; axis++)
				{
					if (d[axis] == 0)
					{
						if (Mathf.Abs(o[axis]) > h[axis])
							far = -1;
						continue;
					}
					float t1 = (-h[axis] - o[axis]) / d[axis], t2 = (h[axis] - o[axis]) / d[axis];
					near = System.Math.Max(near, System.Math.Min(t1, t2));
					far = System.Math.Min(far, System.Math.Max(t1, t2));
				}
				if (near <= far && near < hit.distance)
				{
					hit.collider = box;
					hit.distance = near;
				}
			}
			return hit.collider != null;
		}
	}

	public class Collider : Component
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
	}

	public class Renderer : Behaviour
	{
		public Material sharedMaterial;
		private bool instanced;

		// Like Unity, the first use gives this renderer its own copy of the shared material.
		public Material material
		{
			get
			{
				if (!instanced && sharedMaterial != null)
					sharedMaterial = new Material(sharedMaterial);
				instanced = true;
				return sharedMaterial;
			}
		}
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Vector2 mainTextureOffset = Vector2.zero;

		public Material()
		{
		}

		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
			mainTextureScale = source.mainTextureScale;
			mainTextureOffset = source.mainTextureOffset;
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}
}
