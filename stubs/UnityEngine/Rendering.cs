// Stand-in for Unity 4's cameras, renderers, sprites, animators and GUI text. Nothing is drawn:
// these keep the state that the scripts set, and the camera maps screen, viewport and world
// points for an orthographic 1280 x 720 screen.
using System.Linq;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		internal const float ScreenWidth = 1280, ScreenHeight = 720;
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				return Engine.Live().Where(g => g.tag == "MainCamera")
					.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}

		float HalfWidth { get { return orthographicSize * ScreenWidth / ScreenHeight; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return ViewportToWorldPoint(new Vector3(p.x / ScreenWidth, p.y / ScreenHeight, p.z));
		}

		internal Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			return new Vector3(v.x * ScreenWidth, v.y * ScreenHeight, v.z);
		}

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / (2 * HalfWidth) + 0.5f, (p.y - c.y) / (2 * orthographicSize) + 0.5f, p.z - c.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (v.x - 0.5f) * 2 * HalfWidth, c.y + (v.y - 0.5f) * 2 * orthographicSize, c.z + v.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), new Vector3(0, 0, 1));
		}
	}

	public sealed class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		internal override void CopyFrom(Component source, Dictionary<object, object> map)
		{
			base.CopyFrom(source, map);
			material = new Material { color = ((Renderer)source).material.color };
		}
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;

		internal override string Describe()
		{
			return "SpriteRenderer" + (enabled ? "" : " (off)") + " sprite " + (sprite ? sprite.name : "none")
				+ " color " + color + " material " + material.color;
		}
	}

	public sealed class Sprite : Object
	{
		internal Sprite(string name) { this.name = name; }
	}

	public sealed class Animator : Behaviour { }

	public sealed class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		internal override string Describe() { return "GUIText" + (enabled ? "" : " (off)") + " \"" + text + "\" size " + fontSize; }
	}

	public static class GUI
	{
		/// <summary>
		/// The rectangle is ignored and only the text is kept, where Unity draws a box there.
		/// </summary>
		public static void Box(Rect position, string text) { Engine.guiBoxes.Add(text); }
	}

	public static class Screen
	{
		/// <summary>
		/// Always 1280, where Unity gives the width of the actual screen or window.
		/// </summary>
		public static int width { get { return (int)Camera.ScreenWidth; } }
	}
}
