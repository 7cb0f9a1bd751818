// Stand-in for the Unity engine: the camera, renderers, particles and labels that src/ calls. Nothing
// is drawn; the host reads what would be.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Orthographic, as in Unity: screen pixels from the bottom left, 2 x orthographicSize units high
	/// and that times aspect wide, centred on the camera.
	/// </summary>
	public class Camera : Component
	{
		public float orthographicSize = 5;
		float? fixedAspect;

		public static Camera main {
			get {
				GameObject o = Host.objects.Find(g => g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent<Camera>() != null);
				return o == null ? null : o.GetComponent<Camera>();
			}
		}

		public float aspect {
			get { return fixedAspect ?? (float)Screen.width / Screen.height; }
			set { fixedAspect = value; }
		}

		public Vector3 ScreenToWorldPoint (Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect,
				c.y + (p.y / Screen.height - 0.5f) * 2 * orthographicSize, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / (2 * orthographicSize * aspect) + 0.5f) * Screen.width,
				((p.y - c.y) / (2 * orthographicSize) + 0.5f) * Screen.height, p.z - c.z);
		}

		public Ray ScreenPointToRay (Vector3 p)
		{
			return new Ray(ScreenToWorldPoint(p), new Vector3(0, 0, 1));
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;

		internal Material copy ()
		{
			return (Material)MemberwiseClone();
		}
	}

	public class Sprite : Object
	{
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared;
		Material own;

		/// <summary>
		/// The first read gives this renderer its own copy, as Unity does.
		/// </summary>
		public Material material {
			get {
				if (own == null && shared != null)
					own = shared.copy();
				return own;
			}
			set {
				shared = value;
				own = null;
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class LineRenderer : Renderer
	{
		internal float width;
		internal SortedDictionary<int, Vector3> positions;
		int count = 2;

		public void SetWidth (float start, float end)
		{
			width = start;
		}

		public void SetVertexCount (int count)
		{
			this.count = count;
		}

		/// <summary>
		/// An index past the vertex count is only logged, as in Unity.
		/// </summary>
		public void SetPosition (int index, Vector3 position)
		{
			if (index >= count) {
				Debug.Log("LineRenderer.SetPosition index out of bounds!");
				return;
			}
			if (positions == null)
				positions = new SortedDictionary<int, Vector3>();
			positions[index] = position;
		}
	}

	public class ParticleSystem : Component
	{
		public Color startColor;
		internal float duration = 1;
		float born;

		internal override void made ()
		{
			born = Host.time;
		}

		/// <summary>
		/// True for its duration after it was made, in game time.
		/// </summary>
		public bool IsAlive ()
		{
			return Host.time - born < duration;
		}
	}

	public enum TextAnchor { MiddleCenter }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public bool richText;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
		public TextAnchor alignment;
	}

	public static class GUI
	{
		public static void Label (Rect position, string text, GUIStyle style)
		{
			Host.labels.Add(new Host.Label { rect = position, text = text, fontSize = style.fontSize, color = style.normal.textColor });
		}
	}
}
