/*
 * Turns emission of the trail particles on when input starts and off when it ends. It plays the
 * explosion on player death and stops its emission when the level is lost.
 */
using UnityEngine;

public class CharacterParticleController : MonoBehaviour
{
	public ParticleSystem[] particles;
	public ParticleSystem explosion;

	private void Awake()
	{
		NotificationCenter.defaultCenter.addListener(EmitParticles, NotificationTypes.oninputdone);
		NotificationCenter.defaultCenter.addListener(DontEmitParticles, NotificationTypes.oninputfinished);
		NotificationCenter.defaultCenter.addListener(OnLoseLevel, NotificationTypes.onloselevel);

		NotificationCenter.defaultCenter.addListener(PlayExplosion, NotificationTypes.onplayerdie);
	}

	void EmitParticles(Notification note)
	{
		for(int i = 0; i < particles.Length; i++)
		{
			particles[i].enableEmission = true;
		}
	}

	void DontEmitParticles(Notification note)
	{
		for(int i = 0; i < particles.Length; i++)
		{
			particles[i].enableEmission = false;
		}
	}

	void OnLoseLevel(Notification note)
	{
		// Only the explosion handlers check that the explosion is assigned and that this object is
		// active; the trail loops run regardless.
		if(explosion && gameObject.activeSelf)
		{
			explosion.enableEmission = false;	
		}
	}

	void PlayExplosion(Notification note)
	{
		if(explosion && gameObject.activeSelf)
		{
			explosion.enableEmission = true;
			explosion.Play();
		}
	}


}
