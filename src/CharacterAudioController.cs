/*
 * Plays a looping movement sound while input is held and an explosion clip on player death, both
 * through the shared AudioManager and both at the world origin.
 */
using UnityEngine;

public class CharacterAudioController : MonoBehaviour
{
	public AudioClip explosionClip;

	public AudioClip continueMovementClip;
	[Range(0,1)]
	public float continueMovementClipVolume;
	private bool moving;
	private AudioSource movingAS;

	private void Awake()
	{
		NotificationCenter.defaultCenter.addListener(PlayMovementSound, NotificationTypes.oninputdone);
		NotificationCenter.defaultCenter.addListener(StopMovementSound, NotificationTypes.oninputfinished);

		NotificationCenter.defaultCenter.addListener(PlayExplosionSound, NotificationTypes.onplayerdie);
		
		moving = false;
	}

	

	void PlayMovementSound(Notification note)
	{
		if(gameObject.activeSelf)
		{
			// The moving flag keeps repeated oninputdone posts from stacking extra looping
			// sources.
			if(!moving)
			{
				moving = true;
				movingAS = GameDataSingleton.GetInstance.audioManager.Play(continueMovementClip, Vector3.zero, continueMovementClipVolume, true);
			}
		}
	}

	void StopMovementSound(Notification note)
	{
		if(gameObject.activeSelf)
		{
			if(movingAS)

			{
				// Destroying the created object ends the loop. moving is cleared only here, so the
				// next input can start a new one.
				Destroy(movingAS.gameObject);
				moving = false;
			}
		}
	}

	void PlayExplosionSound(Notification note)
	{
		if(gameObject.activeSelf)
		{
			StopMovementSound(note);

			GameDataSingleton.GetInstance.audioManager.Play(explosionClip, Vector3.zero, false);
		}
	}


}
