// Stand-in for Unity's engine (UnityEngine): Camera (orthographic) and Screen. Draws nothing.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
	}

	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5;
		public float nearClipPlane = 0.3f;
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0);

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		/// <summary>The first enabled camera tagged MainCamera on an active object.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in World.objects)
					if (go.activeInHierarchy && go.tag == "MainCamera")
						foreach (Component c in go.components)
							if (c is Camera cam && cam.enabled && !cam.destroyed) return cam;
				return null;
			}
		}

		// Screen pixels to the camera's local plane at the given distance.
		Vector3 ScreenToLocal(Vector3 p, float distance)
		{
			return new Vector3((p.x / Screen.width * 2 - 1) * orthographicSize * aspect, (p.y / Screen.height * 2 - 1) * orthographicSize, distance);
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			Quaternion rot = transform.rotation;
			return new Ray(transform.position + rot * ScreenToLocal(p, nearClipPlane), rot * Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (w - transform.position);
			return new Vector3((l.x / (orthographicSize * aspect) + 1) / 2 * Screen.width, (l.y / orthographicSize + 1) / 2 * Screen.height, l.z);
		}
	}
}
