// Stand-in for the Unity engine (not Unity): the assets and plain components the scripts touch.
// They only keep what is set on them, so the host and the tests can read it.
namespace UnityEngine
{
	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class TextAsset : Object
	{
		public TextAsset(string texto) { text = texto; }
		public string text { get; }
	}

	public class Renderer : Component { public bool enabled = true; }

	public class Animation : Component
	{
		public string reproduciendo;
		public bool Play(string animacion) { reproduciendo = animacion; return true; }
	}

	public class Animator : Component
	{
		public string reproduciendo;
		public void Play(string estado) { reproduciendo = estado; }
	}

	public class AudioSource : Component
	{
		public float volume = 1;
		public AudioClip ultimo;
		public void PlayOneShot(AudioClip clip, float escala) { ultimo = clip; }
	}
}

namespace UnityEngine.UI
{
	public class Text : Component { public string text = ""; }
	public class Image : Component { public Sprite sprite, overrideSprite; }
	public class Toggle : Component { public bool isOn; }
}
