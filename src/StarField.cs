/*
 * Pauses or resumes both star-field particle systems together.
 */
using UnityEngine;

public class StarField : MonoBehaviour {
	
	public  ParticleSystem _starField;
	public  ParticleSystem _disStarField;
	
	#region public API
	public void _pause()
	{
		_starField.Pause();
		_disStarField.Pause();
	}
			
	public void _play()
	{
		_starField.Play();
		_disStarField.Play();
	}
	
	#endregion

}
