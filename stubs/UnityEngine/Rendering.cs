// Stand-in for the engine's rendering, sound, camera and GUI parts: they keep their values and
// print what a player would hear; nothing is drawn. Not the engine.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	/// <summary>Blank placeholder art: an object with a Renderer and its own Material.</summary>
	public class Renderer : Component
	{
		public Material material = new Material();
		public bool enabled = true;
	}

	public class TrailRenderer : Renderer
	{
		public float time = 0.2f;
	}

	public class ParticleSystem : Component
	{
		public float startLifetime = 2;
		public bool loop = true;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Component
	{
		/// <summary>A looping clip, heard (printed) each time the source is unmuted.</summary>
		public AudioClip clip;
		public float volume = 1;
		bool muted;

		public bool mute
		{
			get { return muted; }
			set
			{
				if (muted && !value && clip != null)
				{
					Engine.Output("sound " + clip.name);
				}
				muted = value;
			}
		}

		public void PlayOneShot(AudioClip clip)
		{
			if (!mute && clip != null)
			{
				Engine.Output("sound " + clip.name);
			}
		}
	}

	public class Animator : Behaviour
	{
		public void StopPlayback()
		{
		}
	}

	/// <summary>Orthographic, half-height 5 world units, on a 480 x 800 px screen; rotation ignored.</summary>
	public class Camera : Behaviour
	{
		static float PixelsPerUnit { get { return Screen.height / 10f; } }

		public static Camera main
		{
			get
			{
				GameObject o = GameObject.FindGameObjectWithTag("MainCamera");
				return o == null ? null : o.GetComponent<Camera>();
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (position.x - Screen.width / 2f) / PixelsPerUnit, c.y + (position.y - Screen.height / 2f) / PixelsPerUnit, c.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3((position.x - c.x) * PixelsPerUnit + Screen.width / 2f, (position.y - c.y) * PixelsPerUnit + Screen.height / 2f, position.z - c.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray { origin = ScreenToWorldPoint(position) };
		}
	}

	public class Font : Object
	{
	}

	public enum TextAnchor
	{
		MiddleCenter
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public Font font;
		public int fontSize;
		public bool wordWrap;
		public TextAnchor alignment;
	}

	public static class GUI
	{
		/// <summary>Set by host/tests: text typed into the open text field, handed out once.</summary>
		public static string typed;

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Engine.guiDrawing.Add(text);
		}

		public static string TextArea(Rect position, string text, GUIStyle style)
		{
			Engine.guiDrawing.Add(text);
			return text;
		}

		public static string TextField(Rect position, string text, GUIStyle style)
		{
			string result = typed ?? text;
			typed = null;
			Engine.guiDrawing.Add(result);
			return result;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}
}
