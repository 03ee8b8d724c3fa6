/*
 * Creates a single looping background music source, guarded by the shared JMenu.bgPlaying flag so
 * later copies add none, and keeps it across scene loads. Each frame it destroys itself when the
 * DBg preference is 1 or TruckSelection is loaded, and restarts playback if it stopped.
 */
using UnityEngine;
using System.Collections;

public class BgSounds : MonoBehaviour 
{
	AudioSource bg;
	public AudioClip a;
	public float vol;
	bool checks;
	void Awake()
	{
	if (! JMenu.bgPlaying)
	{
		bg = gameObject.AddComponent<AudioSource>();
		bg.playOnAwake = true;
		bg.clip = a;
		
		bg.loop = true;
		bg.volume = vol;
	bg.panLevel =Random.Range (0.5f,0.95f);
	
		JMenu.bgPlaying = true;
		bg.loop = true;
		bg.Play();
		bg.panLevel = 0;
		DontDestroyOnLoad(this.gameObject);
	}
		
	}
		void Start()
	{
		StartCoroutine(checkSound());
		
	}
	
	// Update is called once per frame
	void Update () 
	{

		if (JMenu.bgPlaying)
		{
			if (PlayerPrefs.GetInt ("DBg")==1||Application.loadedLevelName == "TruckSelection")
			{
				JMenu.bgPlaying = false;
				Destroy (gameObject);
			}
		}
		
			if (bg != null)
		if(!bg.isPlaying)
		{
			bg.Play();
			bg.loop = true;		
					bg.volume = vol;
		}
	}
	
	
	IEnumerator checkSound()
	{
		yield return new WaitForSeconds(0.6f);
		checks = true;
		
	}
}
