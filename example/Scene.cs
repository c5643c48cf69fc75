using System;
using System.Collections.Generic;
using System.Linq;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The objects of one ritual level that the scripts look up, the two teams' FSMs, and what the
/// frames change in them.
/// </summary>
public class Scene
{
	public readonly GameObject canvas = new GameObject ("Canvas");
	public readonly Ritual ritual;
	public readonly InputListener[] listeners = new InputListener[2];
	public readonly Fsm[] fsms = new Fsm[2];
	public bool over;

	readonly List<GameObject> scripted = new List<GameObject> ();
	readonly Dictionary<string, string> shown = new Dictionary<string, string> ();
	readonly Dictionary<Transform, float> scales = new Dictionary<Transform, float> ();

	public Scene (DoubleInputActionRepository.Level level)
	{
		Panel ("LeftPlayersControls");
		Panel ("RightPlayersControls");

		// The art is missing: every sprite is a blank placeholder named side + button.
		var loader = new GameObject ("SpritesLoader");
		loader.SetActive (false);
		SpritesLoader sprites = loader.AddComponent<SpritesLoader> ();
		sprites.sprites = Placeholders ();
		sprites.animationSprites1 = Placeholders ();
		sprites.animationSprites2 = Placeholders ();
		loader.SetActive (true);

		scripted.Add (new GameObject ("ControllerManager").AddComponent<ControllerManager> ().gameObject);
		ritual = new GameObject ("Ritual").AddComponent<Ritual> ();
		ritual.level = level;
		scripted.Add (ritual.gameObject);
		foreach (GameObject gameObject in scripted) {
			gameObject.SendMessage ("Start");
		}

		var sequence = new FsmObject ();
		for (int i = 0; i < 2; i++) {
			fsms [i] = new Fsm (new GameObject ("Team" + (i + 1)));
			if (i == 0) {
				fsms [i].Enter (new SetInputActionSequence { actionSequenceVar = sequence, level = new FsmEnum { Value = level } });
			}
			listeners [i] = Listener (sequence, (ControllerManager.ControllerIndex)i);
			fsms [i].Enter (listeners [i]);
		}
		Route ();
	}

	/// <summary>
	/// A team's listener on the sequence that both teams share.
	/// </summary>
	public static InputListener Listener (FsmObject sequence, ControllerManager.ControllerIndex controllerIndex)
	{
		return new InputListener {
			actionSequenceVar = sequence,
			delayTime = 0.5f,
			actionPerformedEvent = new FsmEvent ("actionPerformed"),
			actionRevertedEvent = new FsmEvent ("actionReverted"),
			nextActionEvent = new FsmEvent ("nextAction"),
			gameEndEvent = new FsmEvent ("gameEnd"),
			verifiedRatioChangeEvent = new FsmEvent ("verifiedRatioChange"),
			currActionVar = new FsmObject (),
			currPercVar = new FsmFloat (),
			controllerIndex = controllerIndex,
		};
	}

	void Panel (string name)
	{
		GameObject panel = Child (canvas, name);
		foreach (string side in new[] { "Left", "Right" }) {
			GameObject slot = Child (panel, side);
			Child (slot, "Single").AddComponent<Image> ();
			GameObject multiple = Child (slot, "Multiple");
			Child (multiple, "1").AddComponent<Image> ();
			Child (multiple, "2").AddComponent<Image> ();
			slot.AddComponent<SpriteObjectController> ();
		}
		panel.AddComponent<PlayersUIControllers> ();
		scripted.Add (panel);
	}

	static GameObject Child (GameObject parent, string name)
	{
		var child = new GameObject (name);
		child.transform.parent = parent.transform;
		return child;
	}

	static Sprite[] Placeholders ()
	{
		return (from side in Enum.GetNames (typeof (ControllerManager.ControllerSide))
		        from button in Enum.GetNames (typeof (ControllerManager.ButtonName))
		        select new Sprite { name = side + button }).ToArray ();
	}

	/// <summary>
	/// One frame: the input, the scripts' Update, the FSMs' actions and the events they sent.
	/// </summary>
	public void Step (string line)
	{
		Host.SetFrame (line);
		foreach (GameObject gameObject in scripted) {
			gameObject.SendMessage ("Update");
		}
		foreach (Fsm fsm in fsms) {
			fsm.Tick ();
		}
		Route ();
		Print ("Ritual", ritual.StepP1 + " / " + ritual.StepP2);
	}

	/// <summary>
	/// Each team's events go to its panel: the next step is shown, a met step is hidden, and the
	/// end closes the UI and the match.
	/// </summary>
	void Route ()
	{
		for (int i = 0; i < 2 && !over; i++) {
			string team = "P" + (i + 1);
			FsmEvent[] sent = fsms [i].sentEvents.ToArray ();
			fsms [i].sentEvents.Clear ();
			if (sent.Length > 0) {
				Console.WriteLine (Time.time.ToString ("0.00") + " " + team + " sent " + string.Join (", ", sent.Select (e => e.Name)));
			}
			foreach (FsmEvent fsmEvent in sent) {
				if (fsmEvent == listeners [i].nextActionEvent) {
					scales.Remove (canvas.transform.GetChild (i).GetChild (0));
					scales.Remove (canvas.transform.GetChild (i).GetChild (1));
					fsms [i].Enter (i == 0 ? new UpdateUIFirst { action = listeners [i].currActionVar } : new UpdateUISecond { action = listeners [i].currActionVar });
				} else if (fsmEvent == listeners [i].actionPerformedEvent) {
					fsms [i].Enter (i == 0 ? new HideUIFirst () : new HideUISecond ());
				} else if (fsmEvent == listeners [i].gameEndEvent) {
					fsms [i].Enter (new CloseUI ());
					over = true;
					Console.WriteLine (team + " finished first");
				}
			}
		}
		foreach (Transform panel in new[] { canvas.transform.GetChild (0), canvas.transform.GetChild (1) }) {
			Print (panel.gameObject.name, Shows (panel.GetChild (0)) + " | " + Shows (panel.GetChild (1)));
		}
	}

	/// <summary>
	/// The sprite names in Single or Multiple, or hidden; pulsing while the scale moves between two
	/// frames in a row in which the slot shows the same step.
	/// </summary>
	public string Shows (Transform slot)
	{
		GameObject single = slot.GetChild (0).gameObject;
		GameObject multiple = slot.GetChild (1).gameObject;
		Image[] images = single.activeSelf ? new[] { single.GetComponent<Image> () } : multiple.activeSelf ? multiple.GetComponentsInChildren<Image> () : new Image[0];
		if (images.Length == 0) {
			scales.Remove (slot);
			return "hidden";
		}
		float scale = images [0].rectTransform.localScale.x;
		bool pulsing = scales.TryGetValue (slot, out float last) && last != scale;
		scales [slot] = scale;
		return string.Join ("+", images.Select (image => image.sprite.name)) + (pulsing ? " pulsing" : "");
	}

	void Print (string what, string value)
	{
		if (!shown.TryGetValue (what, out string last) || last != value) {
			shown [what] = value;
			Console.WriteLine (Time.time.ToString ("0.00") + " " + what + ": " + value);
		}
	}
}
