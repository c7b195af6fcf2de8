/*
 * Base for level logic driven as a state machine: subclasses decide the next LevelState in Next
 * and apply it in Action. Awake builds the shared notifications, finds the GamePlayView and turns
 * off the sibling InputController, so overrides must call base.Awake. Enabling or disabling the
 * logic toggles this component.
 */
using UnityEngine;
using System.Collections;

public abstract class GamePlayLogic : MonoBehaviour
{
	public enum LevelState
	{
		nogame,
		countDown,
		starting,
		playing,
		loseGame,
		pause
		
	}

	protected Notification OnCountDownStarted;
	protected Notification OnStartLevel;
	protected Notification OnLoseLevel;
	protected Notification OnPauseLevel;

	protected BoolNotification OnResetGamePlay;

	public LevelState currentLevelState;

	protected float startingTime;
	protected float playingTime;
	protected GamePlayView gamePlayView;
	protected InputController inputController;

	[Range(0, 10)]
	public float timeToShowScoreView;

	
	//IA de Lógica
	public abstract LevelState Next();
	
	public abstract void Action(LevelState nextState);

	protected abstract void Start();
	
	protected abstract void Update();


	protected virtual void Awake()
	{
		OnCountDownStarted = new Notification(NotificationTypes.oncountdownstarted);
		OnStartLevel = new Notification(NotificationTypes.onstartlevel);
		OnLoseLevel = new Notification(NotificationTypes.onloselevel);
		OnPauseLevel = new Notification(NotificationTypes.onpauselevel);

		OnResetGamePlay = new BoolNotification(NotificationTypes.onresetgameplay, false);

		gamePlayView = FindObjectOfType<GamePlayView>();
		inputController = GetComponent<InputController>();
		inputController.enabled = false;
	}
	
	public virtual void DisableLogic()
	{
		this.enabled = false;
	}

	public virtual void EnableLogic()
	{
		this.enabled = true;
	}

	protected IEnumerator ShowScoreView()
	{
		// The wait uses level time and yields once per frame. Afterwards onloselevel goes out,
		// which other components use to reset the camera, light and character.
		float time = Time.timeSinceLevelLoad + timeToShowScoreView;

		while(Time.timeSinceLevelLoad < time)
		{
			yield return new WaitForSeconds(0);
		}

		NotificationCenter.defaultCenter.postNotification(OnLoseLevel);
	}
}
