/*
 * Keeps one persistent, looping music source; muteBGMusic restarts playback and applies
 * CONTROLLER.muteBGAudio.
 */
using UnityEngine;

public class BGMusic : MonoBehaviour
{
	public AudioSource bgAudio;
	public static BGMusic instance;
	
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
	// Use this for initialization
	void Start () 
	{
		instance = this;
		PlayerPrefbs.instance.setMusic();
	}

	public void muteBGMusic()
	{
		bgAudio.loop = true;
		bgAudio.Play();
		bgAudio.mute = CONTROLLER.muteBGAudio;
	}
}
