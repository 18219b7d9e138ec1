/*
 * Plays game sound effects by polling a LevelTimer on the "TimerHolder" object every frame and
 * switching clips on two audio sources. The component's existing AudioSource carries the waiting
 * and bomb clips, while a second source added in Start carries the alert and end clips. Start must
 * run before Update, because it fills in the timer, the sources and the clips.
 */
using UnityEngine;

public class Sound : MonoBehaviour
{
    private int timeIndex;

    public float sampleRate = 44100;
	public float waveLengthInSeconds = 2.0f;
	private AudioSource audioSource;
	private AudioSource seAudioSource;
	private LevelTimer timer;
	private AudioClip soundWaitingForBomb ;
	private AudioClip soundBomb;
	private AudioClip soundAlert;
	private AudioClip soundEnd;

	private void Start()
	{
		seAudioSource = GetComponent<AudioSource>();
		// The added source lets the alert and end clips play alongside whatever the first source
		// is playing; a spatialBlend of 0 makes it fully 2D.
		audioSource = gameObject.AddComponent<AudioSource>();
		audioSource.playOnAwake = false;
		audioSource.spatialBlend = 0.0f;
		audioSource.Stop();
		soundWaitingForBomb = (AudioClip)Resources.Load("Sound/waiting_for_bomb");
		soundBomb = (AudioClip)Resources.Load("Sound/bomb");
		soundAlert = (AudioClip)Resources.Load("Sound/alert");
		soundEnd = (AudioClip)Resources.Load("Sound/end");
		timer = GameObject.Find("TimerHolder").GetComponent<LevelTimer>();
	}

	/// <summary>
	/// The checks run in order, so when several hold in one frame the later ones win, for example
	/// stabilityCheck stops the second source and levelComplete may then start the end clip.
	/// </summary>
	private void Update()
	{
		if(timer.waitingForBomb())
		{
			switchSound(seAudioSource, soundWaitingForBomb);
		}
		if(timer.buildOK())
		{
			switchSound(seAudioSource, soundBomb);
		}
		if(timer.alertStart())
		{
			switchSound(audioSource, soundAlert);
		}
		if(timer.stabilityCheck())
		{
			audioSource.Stop();
		}
		if(timer.levelComplete())
		{
			switchSound(audioSource, soundEnd);
		}
	}

	void switchSound(AudioSource source,AudioClip clip)
	{
		// Playback only restarts when the clip changes, so calling this every frame keeps a clip
		// playing; after Stop the old clip stays assigned, so the same clip will not start again.
		if(source.clip != clip){
			source.clip = clip;
			source.Play();
		}
	}

	private float CreateSine(int timeIndex, float frequency, float sampleRate)
	{
		// Returns sin(2π·timeIndex·frequency/sampleRate); at 440 Hz and 44100 Hz, index 0 gives 0.
		return Mathf.Sin(2 * Mathf.PI * timeIndex * frequency / sampleRate);
	}

	private float timeToFrequency(int timeIndex)
	{
		return 440f;
	}
}
