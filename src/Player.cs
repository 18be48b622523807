/*
 * The singleton player. Its state machine has Idle, Attack, TakeDamage and Special states, and
 * each change starts a timed coroutine that later returns to Idle. Choosing a hero turns on the
 * model and launcher with the same index and saves that choice. Health reaching its minimum ends
 * the game. Each score increase adds to a saved lifetime total that drives unlocks. Game state
 * changes reset the stats at Start and cancel any action at End.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using PKit;
 public class Player : Singleton<Player> 
{
	public enum State
	{
		Idle = 0,
		Attack = 1,
		TakeDamage = 2,
		Special = 3,
	}
	public StateManager<State> state = StateManager<State>.CreateNew();
	public string displayedState = string.Empty;

	/// <summary>
	/// Static, so the score is shared by every instance and is not reset by a new player; it is
	/// cleared only when the game enters Start.
	/// </summary>
	public static MinMaxEventInt score = new MinMaxEventInt(0, 99999, 0);

	public MinMaxEventFloat health = new MinMaxEventFloat(0f,5f,5f);
	public MinMaxEventFloat power = new MinMaxEventFloat(0f,5f,5f);

    public enum Character
    {
        Diamondhead = 0,
        Heatblast = 1,
        Stinkfly = 2,
        Fourarms = 3,
    }
    public Character character;
    public GameObject[] characterObjects;
    GameObject currentCharacterObject;

    public ProjectileLauncher[] projectileLaunchers;
	public EquipItem currentItem = null;
	
	CoroutineManager.Item currentSequence = new CoroutineManager.Item();	
		

	public System.Action onUsePower = null;
	/// <summary>
	/// The index is used for characterObjects and projectileLaunchers, so both arrays must follow
	/// the Character order; an index past either array throws. All with a lambda that returns true
	/// simply visits every element. The saved value is read back in Awake.
	/// </summary>
	public void SelectCharacter(int newCharacter)
	{	
		character = (Character)newCharacter;
		Renneren.EventSystem.Messenger.Broadcast<Player.Character>("SwitchCurrentHero", character);

		characterObjects.All(c => {
			c.SetActive(false);
			return true;
		});

		 currentCharacterObject = characterObjects[newCharacter];
		 currentCharacterObject.SetActive(true);
		 projectileLaunchers.All( c=>
		 {
			 c.gameObject.SetActive(false);
			return true;
		 });
		 currentItem = projectileLaunchers[newCharacter];
		 currentItem.gameObject.SetActive(true);
		 PlayerPrefs.SetInt("currentCharacter", newCharacter);

	}
	public Vector3 targetPosition {
		get;
		private set;
	}
	public UnityEngine.Animator cannonBoltAnimator;
    public UnityEngine.Renderer cannonBoltRenderer;
	public Transform armsPivot;
	Vector3 armsPivotStartPos;
	public EquipItem.Hand firingHand = EquipItem.Hand.Left;
	void Awake()
	{
		power.SetToMin();
		state.OnChanged += HandleStateChanged;
		GameController.state.OnChanged += HandleGameStateChanged;
		// Both handlers run when health reaches its minimum, so GameController.instance must exist
		// before this Awake runs.
		health.OnValueMin += Defeat;
		health.OnValueMin += GameController.instance.EnterEndState;

		score.OnValueIncrease += UpdateTotalScore;
		armsPivotStartPos = armsPivot.transform.localPosition;

		if (PlayerPrefs.HasKey("totalScore"))
		{
			DataCore.totalScore = PlayerPrefs.GetInt("totalScore");
		}
		SelectCharacter(PlayerPrefs.GetInt("currentCharacter", 0));

		DataCore.UpdateUnlockValues();
	}

	public float moveSpeed = 1.5f;

	void HandleStateChanged(State newState)
	{
		displayedState = newState.AsUpperCamelCaseName();
		switch (newState)
		{
			case State.Attack:
				currentSequence.value = AttackSequence();		
				break;
			case State.Idle:
				break; 
			case State.Special:
				// The pointer is cleared so that a later hit during this sequence still sends
				// PlayerDamage.
				pointerDown = false;
				break;
			case State.TakeDamage:
				currentSequence.value = TakeDamageSequence();		
				break;
			default:
				break;
		}
	}


	void HandleGameStateChanged(GameController.State newState)
	{
		switch (newState)
		{
			case GameController.State.Start:
				health.SetToMax();
				power.SetToMin();
				score.SetToMin();
				enemiesDestroyed = 0;
				break;
			case GameController.State.Play:
				break;
			case GameController.State.End:
				currentSequence.value = null;
                power.SetToMin();
                // The game can end in the middle of an action. Only then are the UI, the
                // broadcasts and the raised arms restored, the Cannonbolt effect hidden, and the
                // state set back to Idle.
                if (state.value != State.Idle)
                {
                    state.value = State.Idle;
                    cannonBoltRenderer.enabled = false;
                    cannonBoltAnimator.SetTrigger("Idle");
		            UIManager.instance.reticleFader.FadeIn();
		            UIManager.instance.characterSpecificUI_Fader.FadeIn();
				  	Renneren.EventSystem.Messenger.Broadcast("PlayerRevert");
					Renneren.EventSystem.Messenger.Broadcast("PlayerIdle");
                    CoroutineManager.Assign("PlayerArms", ArmsUpSequence());
                }
				break;
		}
	}


	void Update()
	{
		// The Tab key empties health, which ends the game, and the E key fills power.
		if (Input.GetKeyUp (KeyCode.Tab))
		{
			health.SetToMin ();
		}
		if (Input.GetKeyUp (KeyCode.E)) {
			power.SetToMax ();
		}
	}

	void UpdateTotalScore()
	{
		// Adds only the increase: going from 120 to 150 adds 30 to the total, which is saved at
		// once and rechecked for unlocks.
		DataCore.totalScore += score.value - score.previousValue;
		PlayerPrefs.SetInt("totalScore", DataCore.totalScore);

		DataCore.UpdateUnlockValues();
	}


	public void TakeDamage(float damageValue)
	{
		// Hits are ignored while already hurt or in the special attack. With the 1 second in
		// TakeDamageSequence, this gives a short window of immunity.
		if(state.value == State.TakeDamage || state.value == State.Special)
		{
			return;
		}
		health.value -= damageValue;
		state.value = State.TakeDamage;
	}
	IEnumerator TakeDamageSequence()
	{
		Handheld.Vibrate();
		var projectileLauncher = currentItem as ProjectileLauncher;
		// PlayerDamage is sent only when the player is neither firing nor holding the pointer; Hit
		// is sent every time.
		if(!projectileLauncher.inAttackSequence && !pointerDown)
		{
			Renneren.EventSystem.Messenger.Broadcast("PlayerDamage");
		}
		Renneren.EventSystem.Messenger.Broadcast("Hit");
		
		yield return new WaitForSeconds(1f);
		state.value = State.Idle;
	}

	// WARNING: This method is dependant on the spawner script. If the structure for assigning tags to enemies changes, fix this
	public int enemiesDestroyed = 0;
	public bool pointerDown = false;

	public void ActivatePower()
	{
		// Works only with full power; otherwise it sends a failure broadcast and leaves power as
		// it is.
		if(power.percentage < 1f)
		{
			Renneren.EventSystem.Messenger.Broadcast("OmniGlitch");
			return;
		}
		Renneren.EventSystem.Messenger.Broadcast("OmniSelect");
		Renneren.EventSystem.Messenger.Broadcast("OmniTransform");
		currentSequence.value = CannonboltSequence();
	}



	/// <summary>
	/// Over about one second, lowers the arms pivot by one unit from its start; ArmsUpSequence
	/// moves it back from that lowered point.
	/// </summary>
	System.Collections.IEnumerator ArmsDownSequence()
	{
		float t = 0;
		while(t < 1f)
		{
			t += Time.deltaTime;
			armsPivot.transform.localPosition = (armsPivotStartPos + t * Vector3.down);
			yield return null;
		}
	}
	System.Collections.IEnumerator ArmsUpSequence()
	{
		float t = 0;
		Vector3 startPos = armsPivotStartPos + Vector3.down;
		while(t < 1f)
		{
			t += Time.deltaTime;
			armsPivot.transform.localPosition = (startPos + t * Vector3.up);
			yield return null;
		}
	}	
	
	System.Collections.IEnumerator CannonboltSequence()
	{
		// Setting Special first blocks ActivateItem and TakeDamage for the whole sequence. Power
		// is then emptied after onUsePower has run.
		state.value = State.Special;
		UIManager.instance.reticleFader.FadeOut();
		UIManager.instance.characterSpecificUI_Fader.FadeOut();
		Renneren.EventSystem.Messenger.Broadcast("PlayerCannonbolt");
		Renneren.EventSystem.Messenger.Broadcast("OmniTransform");
		Renneren.EventSystem.Messenger.Broadcast("Cannonbolt");
		CoroutineManager.Assign("PlayerArms", ArmsDownSequence());
        cannonBoltAnimator.enabled = true;

		cannonBoltRenderer.enabled = true;
		cannonBoltAnimator.SetTrigger("Activate");
		if(onUsePower != null)
		{
			onUsePower();
		}
		power.SetToMin();


		yield return new WaitForSeconds(4f);
		// Proceed to damage all enemies remaining
		float timeRemaining = 2f;
		float attackInterval = timeRemaining;
		while(timeRemaining > 0f)
		{
			if(EnemyManager.instance.activeEnemies.Count > 0)
			{
				attackInterval = timeRemaining / EnemyManager.instance.activeEnemies.Count;
				EnemyManager.instance.activeEnemies.PickRandom().healthStatus.health.value -= DataCore.PlayerStats.cannonBolt_AttackDamage * EnemyManager.instance.currentWave.enemyHealthScalar;
				yield return new WaitForSeconds(attackInterval);
				timeRemaining -= attackInterval;
			}else{
				yield return null;
				timeRemaining -= Time.deltaTime;
			}
		}
		// Still playing: the sequence waits, reverts the hero, raises the arms and restores the UI
		// before Idle. After the game ends, End has already returned to Idle, so only the effect
		// is hidden.
		if(GameController.state.value == GameController.State.Play)
		{
			yield return new WaitForSeconds(1.75f);
		    Renneren.EventSystem.Messenger.Broadcast("PlayerRevert");
            CoroutineManager.Assign("PlayerArms", ArmsUpSequence());
			cannonBoltRenderer.enabled = false;
            yield return new WaitForSeconds(1f);
			UIManager.instance.reticleFader.FadeIn();
			UIManager.instance.characterSpecificUI_Fader.FadeIn();
			state.value = State.Idle;
			yield break;
		}
		cannonBoltRenderer.enabled = false;
		cannonBoltAnimator.SetTrigger("Idle");
	}

	void Defeat()
	{
		GameController.state.value = GameController.State.End;
	}
	void HandleInputFallback()
    {

    }

	IEnumerator AttackSequence()
	{
		// Attack is held for the item's minimum interval, and ActivateItem needs Idle, so this
		// sets the fastest rate of fire.
		yield return new WaitForSeconds(currentItem.minActivationInterval);
		state.value = State.Idle;
	}

	/// <summary>
	/// Action Button Methods; Asset triggering methods
	/// </summary>
	public void ActivateItem()
    {
		// The hand is chosen by screen side. A mouse press or the first touch on the right half
		// picks the right hand. It is stored so that ReleaseItem releases the same hand.
		if(state.value != State.Idle)
			return;
		if(!currentItem.MayActivate())
			return;
		state.value = State.Attack;

		var firingHand = EquipItem.Hand.Left;
		if(Input.GetMouseButton(0))
		{
			// Only calculate X position for this input
			if(Input.mousePosition.x > Screen.width * 0.5f)
			{
				firingHand = EquipItem.Hand.Right;
			}
		}
		if(Input.touchCount > 0)
		{
			// Only calculate X position for this input
			if(Input.GetTouch(0).position.x > Screen.width * 0.5f)
			{
				firingHand = EquipItem.Hand.Right;
			}
		}
		this.firingHand = firingHand;
		currentItem.Activate(firingHand);

    }
    public void ReleaseItem()
    {
		currentItem.Release(firingHand);
    }

	void ToggleEquippedItem()
	{
		
		
	} 

	void OnDisable()
	{
		// Unsubscribes because the game state handler and the score are static and would outlive this object.
		GameController.state.OnChanged -= HandleGameStateChanged;
		score.OnValueIncrease -= UpdateTotalScore;

		if (GameController.isQuitting)
		{
			return;
		}
	}

	void OnDestroy()
	{

	}
}
