using UnityEngine;
using System.Collections;

/// <summary>
/// Music source plus one-off sound emitters, kept across scenes by DontDestroyOnLoad.
/// </summary>
public class AudioManager : MonoBehaviour
{
	public AudioSource sourceMusic;
	public float sourceMusicVolume;

	[Range(0, 10)]
	public float fadeOutTotalTime = 0.5f;
	
	[Range(0, 10)]
	public float fadeInTotalTime = 3;

	private bool sourceMusicBegan = false;
	private bool mute = false;

	[Range(0, 10)]
	public float manualGainTTime = 0.02f;
	
	// Use this for initialization
	void Awake()
	{
	    if(sourceMusic == null)
		{
			sourceMusic = GetComponent<AudioSource>();
    	}

		// sourceMusicVolume is also the target volume of every fade in.
		sourceMusic.volume = sourceMusicVolume;
		
		// Registers itself so other scripts can reach it through GameDataSingleton.
		GameDataSingleton.GetInstance.audioManager = this;
	}
	
	//Faz a música e efeitos passarem de uma fase para outra
	void Start()
	{
	    DontDestroyOnLoad(this.gameObject);
	}

	public AudioSource Play(AudioClip clip, Transform emitter, bool loop = false)
	{
		return Play(clip, emitter, 1.0f, 1.0f, loop);
	}

	public AudioSource Play(AudioClip clip, Transform emitter, float volume, bool loop = false)
	{
		return Play(clip, emitter, volume, 1.0f, loop);
	}

	/// <summary>
	/// Each call creates a new object under emitter, so it moves with it and is destroyed along
	/// with it.
	/// </summary>
	public AudioSource Play(AudioClip clip, Transform emitter, float volume, float pitch, bool loop = false)
	{
		//Cria o emissor do som
		GameObject go = new GameObject("Audio: " + clip.name);
		go.transform.position = emitter.position;
		go.transform.parent = emitter;

		//Cria a fonte do som
		AudioSource source = go.AddComponent<AudioSource>();

		//Seta as propriedades do som
		source.clip = clip;
		source.volume = volume;
		source.pitch = pitch;

		//Seta o som para tocar em Loop
		if(loop)
		{
			source.loop = loop;
		}

		//Se não for para tocar em loop, da um Destroy no som quando terminar
		else
		{
			// Non-looping sounds are destroyed after clip.length seconds; looping ones live until
			// the caller destroys the returned source's object.
			Destroy(go, clip.length);
		}

		//Toca o som
		source.Play();

		return source;
	}

	public AudioSource Play(AudioClip clip, Vector3 point, bool loop = false)
	{
		return Play(clip, point, 1.0f, 1.0f, loop);
	}

	public AudioSource Play(AudioClip clip, Vector3 point, float volume, bool loop = false)
	{
		return Play(clip, point, volume, 1.0f, loop);
	}

	/// <summary>
	/// Same as the emitter overload, but the object is left unparented at a fixed world point.
	/// </summary>
	public AudioSource Play(AudioClip clip, Vector3 point, float volume, float pitch, bool loop = false)
	{
		//Cria o emissor do som
		GameObject go = new GameObject("Audio: " + clip.name);
		go.transform.position = point;

		//Cria a fonte do som
		AudioSource source = go.AddComponent<AudioSource>();

		//Seta as propriedades do som
		source.clip = clip;
		source.volume = volume;
		source.pitch = pitch;

		//Seta o som para tocar em Loop
		if(loop)
		{
			source.loop = loop;
		}

		//Se não for para tocar em loop, da um Destroy no som quando terminar
		else
		{
			Destroy(go, clip.length);
		}

		//Toca o som
		source.Play();

		return source;
	}

	private void DisableAudioListener()
	{
		// Sets the global listener volume, so this silences every source, not just the music.
		AudioListener.volume = 0;
	}

	private void EnableAudioListener()
	{
		AudioListener.volume = 1;
	}

	public void SceneNeedsMute()
	{
		if(mute)
		{
			DisableAudioListener();
		}
	}

	/// <summary>
	/// Does nothing when already muted; sets mute first, so calling again during a fade is ignored.
	/// </summary>
	public void StopMusic(bool instant = false)
	{
		if(!mute)
		{
		    mute = true;
	
		    // Stopping coroutines keeps an older fade from fighting this one over the volume.
		    StopAllCoroutines(); //Limpa a fila de Fades solicitados
		    
		    if(instant)
		    {
				DisableAudioListener();
		        sourceMusic.Stop();
		    }
		    else
		    {
		        StartCoroutine(fadeOut(sourceMusic, true));
		    }
		}
	}

	public void PauseMusic(bool instant = false)
	{
		if(!mute)
		{
			mute = true;

		    StopAllCoroutines(); //Limpa a fila de Fades solicitados
		    
		    if(instant)
		    {
				DisableAudioListener();
		        sourceMusic.Pause();
		    }
		    else
		    {
		        StartCoroutine(fadeOut(sourceMusic, false));
		    }
		}
	}
	
	/// <summary>
	/// Both branches do the same thing, so music restarts from the beginning whether or not it was
	/// muted.
	/// </summary>
	public void PlayMusic(bool instant = false)
	{
		if(mute)
		{
			mute = false;

		    StopAllCoroutines(); //Limpa a fila de Fades solicitados
	
			if(instant)
		    {
				EnableAudioListener();
		        sourceMusic.Play();
		    }
		    else
		    {
		        StartCoroutine(fadeIn(sourceMusic));
		    }
		}
		else
		{
			mute = false;

		    StopAllCoroutines(); //Limpa a fila de Fades solicitados

			if(instant)
		    {
				EnableAudioListener();
		        sourceMusic.Play();
		    }
		    else
		    {
		        StartCoroutine(fadeIn(sourceMusic));
		    }
		}
	}
	
	private IEnumerator fadeIn(AudioSource audioSource)
	{
	    float currentTransitionTime = 0;
	    bool finished = false;
	    
	    float finalVolume = sourceMusicVolume;
	    audioSource.volume = 0;

		audioSource.Play();
		EnableAudioListener();
		
	    while(!finished)
	    {
	        // Fraction of the fade done, e.g. 1.5 s into a 3 s fade gives 0.5, half of
	        // sourceMusicVolume.
	        var currentTimeEvaluate = currentTransitionTime / fadeInTotalTime;
	        
	        if(currentTimeEvaluate >= 1) //Acabou de fazer o Fade In
	        {
	            finished = true;
	            audioSource.volume = finalVolume;
	        }
	        else
	        {
	            audioSource.volume = currentTimeEvaluate * finalVolume;
	            
	            // With timeScale 0 deltaTime is 0, so a fixed step per frame keeps the fade moving
	            // during pause; 0.02 over 3 s takes 150 frames.
	            if(Time.timeScale == 0)
	            {
	                currentTransitionTime += manualGainTTime;
	            }
	            else
	            {
	                currentTransitionTime += Time.deltaTime;
	            }
	            yield return 0;
	        }
	    }
	}
	    
	private IEnumerator fadeOut(AudioSource audioSource, bool stopIt)
	{
	    float currentTransitionTime = 0;
	    bool finished = false;
	    
	    // Fades from whatever volume it has now, so an interrupted fade in fades out from its
	    // partial level.
	    float InitialVolume = audioSource.volume;
	    
	    while(!finished)
	    {
	        var currentTimeEvaluate = currentTransitionTime / fadeOutTotalTime;
	        
	        if(currentTimeEvaluate >= 1) //Acabou de fazer o Fade Out
	        {
	            finished = true;
	            audioSource.volume = 0;
	            
	            if(stopIt)
	            {
		            audioSource.Stop();
        		}
        		else
        		{
		            audioSource.Pause();
        		}

				// The listener is silenced only once the fade ends, not at its start.
				DisableAudioListener();
	        }
	        else
	        {
	            audioSource.volume = InitialVolume - (currentTimeEvaluate * InitialVolume);
	            
	            if(Time.timeScale == 0)
	            {
	                currentTransitionTime += manualGainTTime;
	            }
	            else
	            {
	                currentTransitionTime += Time.deltaTime;
	            }
	            
	            yield return 0;
	        }
	    }
	}
	
	/// <summary>
	/// Returns true only when music was turned back on; a stop or pause request returns false even
	/// if already muted.
	/// </summary>
	public bool SwitchOnOffMusic(bool stopIt, bool instant)
	{
		if(mute && !stopIt)
		{
			PlayMusic(instant);
			
			return true;
		}
		else
		{
			if(stopIt)
			{
				StopMusic(instant);
			}
			else
			{
				PauseMusic(instant);
			}
			
			return false;
		}
	}
	
	public void SwitchSoundSprites(GameObject spriteOn, GameObject spriteOff)
	{
		if(mute)
		{
			spriteOn.SetActive(false);
			
			spriteOff.SetActive(true);
		}
		else
		{
			spriteOn.SetActive(true);
			
			spriteOff.SetActive(false);

		}
	}
	
	//Getters&Setters
	public bool SourceMusicBegan
	{
		get
		{
			return sourceMusicBegan;
		}

		set
		{
			sourceMusicBegan = value;
		}
	}

	public bool AudioMute
	{
		get
		{
			return mute;
		}
	}

}
