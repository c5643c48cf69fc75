/*
 * Drives a pair of button-prompt slots, the children named Left and Right, that the ritual UI
 * actions reach by SendMessage. It shows single or paired sprites, hides them, plays their out
 * animation, and pulses whichever slots are flagged as mashing.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayersUIControllers : MonoBehaviour {

	SpriteObjectController leftSprite;
	SpriteObjectController rightSprite;
	bool mashingLeft = false;
	bool mashingRight = false;

	// Use this for initialization
	void Start () {
		// Only direct children are searched, and both slots are hidden afterwards, so each named
		// child needs a SpriteObjectController.
		for(int i = 0; i < transform.childCount; i++)
		{
			GameObject child = transform.GetChild(i).gameObject;
			if(child.name=="Left")
			{
				leftSprite = child.GetComponent<SpriteObjectController>();
			}
			if(child.name=="Right")
			{
				rightSprite = child.GetComponent<SpriteObjectController>();
			}
		}

		leftSprite.Hide();
		rightSprite.Hide();

	}
	
	// Update is called once per frame
	void Update () {

		if(mashingLeft)
		{
			// The offset 0.08·sin(30·t) keeps the scale between 0.92 and 1.08, one cycle about
			// every 2π/30 ≈ 0.21 s.
			leftSprite.Resize(0.08f*Mathf.Sin(Time.time*30));
		}
		if(mashingRight)
		{
			rightSprite.Resize(0.08f*Mathf.Sin(Time.time*30));
		}

	}

	public void SetSpriteLeft(Sprite spriteObject)
	{
		leftSprite.ShowSingle(spriteObject);
	}

	public void SetSpriteRight(Sprite spriteObject)
	{
		rightSprite.ShowSingle(spriteObject);
	}

	public void SetSpriteLeftDouble(Sprite[] spriteObjects)
	{
		leftSprite.ShowMultiple(spriteObjects);
	}

	public void SetSpriteRightDouble(Sprite[] spriteObjects)
	{
		rightSprite.ShowMultiple(spriteObjects);
	}

	public void Hide()
	{
		leftSprite.Hide();
		rightSprite.Hide();
	}
	

	public void SetMashingRight(bool setMashing)
	{
		// The flag is only read in Update, so the pulse starts or stops on the next frame.
		mashingRight = setMashing;
	}

	public void SetMashingLeft(bool setMashing)
	{
		mashingLeft = setMashing;
	}

	public void PlayOutAnimation()
	{
		leftSprite.OutAnimate();
		rightSprite.OutAnimate();
	}
}
