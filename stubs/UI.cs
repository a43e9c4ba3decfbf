// Stand-in for Unity's UI (UnityEngine.UI): a Text's text and an Image's fillAmount, kept but not drawn.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Image : Component
	{
		public float fillAmount = 1;
	}
}
