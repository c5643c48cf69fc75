/*
 * Keeps a scene-wide instance that, on Awake, turns three inspector sprite arrays into
 * dictionaries keyed by every controller-side name followed by every button name.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SpritesLoader : MonoBehaviour {

	public Sprite[] sprites;
	public Sprite[] animationSprites1;
	public Sprite[] animationSprites2;

	/// <summary>
	/// Set by the first SpritesLoader to wake; any later one destroys its own component.
	/// </summary>
	public static SpritesLoader Instance { get; private set;}

	public Dictionary<string,Sprite> ButtonsSprites{get;private set;}
	public Dictionary<string,Sprite> ButtonAnimations1{get;private set;}
	public Dictionary<string,Sprite> ButtonAnimations2{get;private set;}
		
	void Awake () {
		if (Instance == null) {
			Instance = this;
		} else {
			Destroy(this);
		}

		ButtonsSprites = new Dictionary<string, Sprite>();
		ButtonAnimations1 = new Dictionary<string, Sprite>();
		ButtonAnimations2 = new Dictionary<string, Sprite>();

		Array controlerNames = Enum.GetNames(typeof(ControllerManager.ControllerSide));
		Array buttonNames = Enum.GetNames(typeof(ControllerManager.ButtonName));

		foreach(string controller in controlerNames)
		{
			foreach(string button in buttonNames)
			{
				// Each key gets the first array entry whose name equals the key; with no match,
				// null is stored rather than the key being skipped, so lookups with enum-built
				// keys always find an entry.
				Sprite sprite = GetSprite(controller+button,sprites);
				ButtonsSprites.Add(controller+button, sprite);
				ButtonAnimations1.Add(controller+button,GetSprite(controller+button,animationSprites1));
				ButtonAnimations2.Add(controller+button,GetSprite(controller+button,animationSprites2));
			}
		}

	}

	private Sprite GetSprite(string name, Sprite[] spriteCollection)
	{
		foreach (Sprite sprite in spriteCollection) {
			if(sprite.name==name)
			{
				return sprite;
			}
		}
		return null;
	}
}
