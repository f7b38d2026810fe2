using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

/// <summary>
/// Ends the run when "Sedan " enters the trigger. escq shows for 2 s, then the fail screen appears.
/// </summary>
public class levelfail : MonoBehaviour {

    public GameObject fails;
    public GameObject escq;
    public AudioSource a;
	public  string gameId = "YOUR_UNITY_ADS_GAME_ID";
	
	void Start()
	{
		if(Advertisement.isSupported)
		{
			Advertisement.Initialize(gameId);
		}
	}
	

	IEnumerator showAds()
	{
		print ("show adds");
		while(!Advertisement.isInitialized || !Advertisement.IsReady()) 
		{
			yield return new WaitForSecondsRealtime(0.5f);
		}
		Advertisement.Show();
	}
    

    void fa()
    {
        escq.SetActive(false);
		StartCoroutine (showAds ());
        AudioListener.volume = 0;
        fails.SetActive(true);
        // Freezing time comes last: StartCoroutine has already made the first ad check, and later
        // checks wait on real time, so they go on while time is frozen.
        Time.timeScale = 0;

    }

    void OnTriggerEnter(Collider col)
    {
        // The name includes a trailing space and must match the scene object exactly.
        if (col.gameObject.name == "Sedan ")
        {            
            a.mute = true;            
    	    escq.SetActive(true);
            Invoke("fa", 2.0f);
        }
    }	

}
