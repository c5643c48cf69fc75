// Stand-in for Unity's UI image (UnityEngine.UI), which cannot be had here: the sprite it shows and
// the RectTransform that lays it out. Nothing is drawn.
namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Sprite sprite;

		public RectTransform rectTransform => (RectTransform)transform;
	}
}
