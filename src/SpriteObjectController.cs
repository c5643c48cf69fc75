/*
 * Switches a button-prompt slot between a Single child holding one Image and a Multiple child
 * whose child Images each show one sprite. It can also scale those Images or swap them for
 * animation frames. Awake finds the two children and hides both, so the show calls depend on it
 * having run.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpriteObjectController : MonoBehaviour 
{
	private GameObject single;
	private GameObject multiple;

	void Awake()
	{
		for(int i = 0; i < transform.childCount; i++)
		{
			GameObject child = transform.GetChild(i).gameObject;
			if(child.name=="Single")
			{
				single = child;
			}
			if(child.name=="Multiple")
			{
				multiple = child;
			}
		}

		Hide();
	}

	public void Hide()
	{
		single.SetActive(false);
		multiple.SetActive(false);
	}

	public void ShowSingle(Sprite sprite)
	{
		// Showing one view does not hide the other; if both are active, OutAnimate handles only
		// Single while Resize scales both.
		single.SetActive(true);
		single.GetComponentInChildren<Image>().sprite = sprite;
	}

	public void ShowMultiple(Sprite[] sprites)
	{
		multiple.SetActive(true);
		for(int i = 0; i < multiple.transform.childCount; i++)
		{

			// Images are filled in child order, so sprites needs at least as many entries as
			// Multiple has children.
			multiple.transform.GetChild(i).GetComponent<Image>().sprite = sprites[i];
		}
	}

	public void OutAnimate()
	{
		if(single.activeSelf)
		{
			string name = single.GetComponentInChildren<Image>().sprite.name;
			// The lookup uses the sprite's name, which matches because SpritesLoader stores each
			// sprite under a key equal to its name.
			Sprite animation = SpritesLoader.Instance.ButtonAnimations1[name];
			single.GetComponentInChildren<Image>().sprite = animation;	
		}
		else if(multiple.activeSelf)
		{
			Image[] images = multiple.GetComponentsInChildren<Image>();
			for(int i = 0; i<images.Length; i++)
			{
				images[i].sprite = SpritesLoader.Instance.ButtonAnimations1[images[i].sprite.name];
			}
		}

	}

	public void Resize(float amount)
	{
		if(single.activeSelf)
		{
			// The scale is set absolutely, so 1+amount never accumulates between frames.
			single.GetComponentInChildren<Image>().rectTransform.localScale = new Vector2(1+amount,1+amount);
		}
		if(multiple.activeSelf)
		{
			for(int i = 0; i < multiple.transform.childCount; i++)
			{
				multiple.transform.GetChild(i).GetComponent<Image>().rectTransform.localScale = new Vector2(1+amount,1+amount);
			}
		}
	}

}
