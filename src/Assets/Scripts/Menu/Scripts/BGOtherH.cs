/*
 * Plays clip a through an added AudioSource when the Sound preference is 1, and deactivates the
 * GameObject otherwise. Update restarts the source whenever bgLoop is set and it has stopped.
 */
using UnityEngine;

public class BGOtherH : MonoBehaviour {

	
	AudioSource bg;
	public AudioClip a;
	public bool bgLoop;
	
	public float vol =1;
	public float panL = 0.4f;
	
	void Awake()
	{
				
		if (PlayerPrefs.GetInt("Sound") == 1)
		{
			this.gameObject.SetActive (true);
			bg= this.gameObject.AddComponent<AudioSource>();
			bg.playOnAwake = true;
			bg.clip = a;
			bg.panLevel = panL;
			bg.volume = vol ;
			bg.loop = bgLoop;
			// Plays the clip once at volume scale 3.
			bg.PlayOneShot(a,3);
		
		
		}else
		{
			this.gameObject.SetActive (false);
		}
	
	}
	void Start()
	{
		if (PlayerPrefs.GetInt("Sound") == 0)
		{
			bg.Stop();
		}
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		if (bgLoop && !bg.isPlaying)
		{
			bg.Play();	
			 bg.panLevel = panL;
			bg.volume = vol ;
		}
	
	}
}
