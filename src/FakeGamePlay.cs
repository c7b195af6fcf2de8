/*
 * Gameplay logic that only holds a playing or paused state: each frame, Update feeds Next into
 * Action. Enable/DisableLogic flip the state, and enabling also posts onresetgameplay with false
 * and keeps input off.
 */
using UnityEngine;

public class FakeGamePlay : GamePlayLogic 
{
	public Rigidbody2D character;
	
	protected override void Awake()
	{
		base.Awake();

		NotificationCenter.defaultCenter.addListener(OnCharacterSetted, NotificationTypes.oncharactersetted);
	}

	protected override void Start()
	{
		
	}

	protected override void Update()
	{
		Action(Next());
	}

	public override void DisableLogic()
	{
		base.DisableLogic();

		Action(LevelState.pause);
	}

	public override void EnableLogic()
	{
		base.EnableLogic();

		Action(LevelState.playing);
		
		OnResetGamePlay.varBool = false;

		NotificationCenter.defaultCenter.postNotification(OnResetGamePlay);

		// The base Awake already disables the input controller; this keeps it off after each
		// enable.
		inputController.enabled = false;
	}


	//IA de Lógica
	public override LevelState Next()
	{
		//Estado da Lógica = Proximo estado
		if(currentLevelState == LevelState.playing)
		{
			return LevelState.playing;
		}
		else
		{
			// Any state other than playing, such as countDown, falls to pause on the next frame.
			return LevelState.pause;
		}
	}

	public override void Action(LevelState nextState)
	{
		switch(nextState)
		{
			case LevelState.pause:
			{
				currentLevelState = nextState;
			}
			break;

			case LevelState.playing:
			{
				currentLevelState = nextState;
			}
			break;

			default:
			break;
		}
	}

	void OnCharacterSetted(Notification note)
	{
		character = GameDataSingleton.GetInstance.Character.GetComponent<Rigidbody2D>();
	}


}
