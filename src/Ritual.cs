using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Runs the same sequence for two players in parallel; the first to reach the end stops both.
/// </summary>
public class Ritual : MonoBehaviour {

	public DoubleInputActionRepository.Level level;
	/// <summary>
	/// Number of steps taken from the repository for the chosen level.
	/// </summary>
	public int stepsCount = 20;
	/// <summary>
	/// Seconds a player may stay on one step before being sent back one step.
	/// </summary>
	public float maxStepTime = 2f;

	private DoubleInputActionRepository repo;
	private List<DoubleInputAction> ritualP1;
	private List<DoubleInputAction> ritualP2;

	/// <summary>
	/// The indices may equal the list count once a ritual ends, so they are bounds-checked through
	/// RitualOver before any indexing.
	/// </summary>
	public int currentStepP1;
	public int currentStepP2;

	public string StepP1;
	public string StepP2;

	private float stepTimeP1;
	private float stepTimeP2;

	// Use this for initialization
	void Start () {
		currentStepP1=0;
		currentStepP2=0;

		// Inicializa el sistema con repositorio
		repo = new DoubleInputActionRepository();
		repo.Initialize();
		
		// Toma N pasos del ritual para p1
		ritualP1 = repo.GetSteps(stepsCount,level);
		// Clona cada instancia de paso del ritual para p2
		ritualP2 = new List<DoubleInputAction>();
		// Player 2 gets its own copies of the steps so each player's progress state is kept
		// separately.
		foreach (DoubleInputAction action in ritualP1)
		{
			ritualP2.Add((DoubleInputAction)action.Clone());
		}
		
	}

	// Update is called once per frame
	void Update () {

		// Once either ritual ends, nothing more is updated, including the timers.
		if(RitualOver())
		{
			Debug.Log("ritualP1 over");
			return;
		}

		stepTimeP1+=Time.deltaTime;
		stepTimeP2+=Time.deltaTime;

		// Step 0 is never moved back, so a player stuck on the first step keeps accumulating time
		// without effect.
		if(stepTimeP1>maxStepTime && currentStepP1 >0)
		{
			Debug.Log("P1 time limit. retrocesìde");
			currentStepP1--;
			// The timer restarts, so each further 2 s (by default) without progress drops one more
			// step.
			stepTimeP1=0;
		}

		if(stepTimeP2>maxStepTime && currentStepP2 >0)
		{
			Debug.Log("P2 time limit. retrocesìde");
			currentStepP2--;
			stepTimeP2=0;
		}
		
		// Actualiza input para ritual correspondiente a jugador 1
		ritualP1[currentStepP1].InternalUpdate(ControllerManager.ControllerIndex.First);
		// Actualiza input para ritual correspondiente a jugador 2
		ritualP2[currentStepP2].InternalUpdate(ControllerManager.ControllerIndex.Second);
		
			
		// Si el paso actual del ritual de P1 fue logrado por P1, 
		// avanza de paso y resetea acción
		if(ritualP1[currentStepP1].IsVerified(ControllerManager.ControllerIndex.First))
		{
			Debug.Log("ritualP1 step "+currentStepP1+" verified for p1");
			// Reset clears the step's input state so a step revisited after a timeout must be done
			// again.
			ritualP1[currentStepP1].Reset();
			currentStepP1++;
			stepTimeP1=0;
			
		}
		if(ritualP2[currentStepP2].IsVerified(ControllerManager.ControllerIndex.Second))
		{
			Debug.Log("ritualP2 step "+currentStepP2+" verified for p2");
			// Resetea el paso logrado de P2
			ritualP2[currentStepP2].Reset();
			currentStepP2++;
			stepTimeP2=0;
		}
		
	
		// Checked again because the step just advanced may have been the last one.
		if(!RitualOver())
		{
			StepP1 = ritualP1[currentStepP1].ToString();
			StepP2 = ritualP2[currentStepP2].ToString();
		}
		else
		{
			StepP1 = "Ritual Over";
			StepP2 = "Ritual Over";

		}

	}

	bool RitualOver()
	{
		// The game ends as soon as one player finishes, not both.
		return currentStepP1 >= ritualP1.Count || currentStepP2 >= ritualP2.Count;
	}

}
