// Stand-in for the Unity 4 engine (UnityEngine): camera, audio and the box colliders that a ray
// is tested against. No rendering or sound: the host prints what the scripts set.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>
		/// The active camera tagged "MainCamera".
		/// </summary>
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		public int plays;

		public void Play()
		{
			plays++;
		}
	}

	public class BoxCollider : Component
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public struct RaycastHit
	{
		public BoxCollider collider;
		public float distance;
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest active box that the ray crosses, tested in each box's own axes.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			foreach (BoxCollider box in Object.FindObjectsOfType(typeof(BoxCollider)).Cast<BoxCollider>())
			{
				Quaternion back = Quaternion.Inverse(box.transform.rotation);
				Vector3 o = back * (origin - box.transform.position) - box.center, d = back * direction;
				float[] from = { o.x, o.y, o.z }, way = { d.x, d.y, d.z }, half = { box.size.x / 2, box.size.y / 2, box.size.z / 2 };
				float near = 0, far = float.MaxValue;
				for (int i = 0; i < 3; i++)
				{
					if (Math.Abs(way[i]) < 1e-9)
					{
						if (Math.Abs(from[i]) > half[i])
							far = -1;
						continue;
					}
					float t1 = (-half[i] - from[i]) / way[i], t2 = (half[i] - from[i]) / way[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near < hitInfo.distance)
					hitInfo = new RaycastHit { collider = box, distance = near };
			}
			return hitInfo.collider != null;
		}
	}
}
