/*
 * Counts hits by the object named "PoliceCar (1)" in the static Count and reacts to each hit. Each
 * of the first three hits adds 4 to ExampleClass.Speed and hides the next of green1 to green3. The
 * fourth sets that speed to 0, shows crim, stores map_animation.level under the PlayerPrefs key
 * "lock", and starts a timed chain. In that chain, busteds runs after 1 s, passed 2 s later and
 * passes 3 s after that; passes silences audio, shows panels and polls Unity Ads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class colision_detect : MonoBehaviour {

    public GameObject panels;
    public GameObject green1;
    public GameObject green2;
    public GameObject green3;
    public GameObject crim;
    public GameObject busted;

    int check_hit = 1;
    

    /// <summary>
    /// Static, so every instance shares it and it keeps its value across scene loads. This class
    /// only ever increments it, so a hit after the fourth changes nothing but the count.
    /// </summary>
    public static int Count = 0;
	public  string gameId = "YOUR_UNITY_ADS_GAME_ID";

	void Start()
	{
		// Initialise only where Unity Ads supports the platform; showAds polls isInitialized
		// before it shows anything.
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
			// WaitForSeconds uses scaled time, so the poll moves on only while Time.timeScale is
			// above 0; passes leaves the time scale unchanged.
			yield return new WaitForSeconds(0.5f);
		}
		Advertisement.Show();
	}




    /// <summary>
    /// Last step of the chain. It starts the ad poll, drops the global listener volume to 0 so that
    /// nothing is heard, and shows panels.
    /// </summary>
    void passes()
    {        
           StartCoroutine (showAds());        
          AudioListener.volume = 0;         
        panels.SetActive(true);
    }

    void passed()
    {
        Invoke("passes", 3.0f);        
    }
    /// <summary>
    /// Second step. It shows busted, then passed waits 2 s and passes 3 s more, so panels appears 5
    /// s after busted.
    /// </summary>
    void busteds()
    {
        busted.SetActive(true);
        Invoke("passed", 2.0f);
    }

    /// <summary>
    /// Logs check_hit 2 s after each of the first three hits and changes no state.
    /// </summary>
    void checkeds()
    {
        Debug.Log("ooo" + check_hit);  
    }


    void OnTriggerEnter(Collider col)
    {
        // The name must match exactly; check_hit is set only in its declaration, so every such
        // entry counts.
        if (col.gameObject.name == "PoliceCar (1)" && check_hit==1)
        {
            Count = Count + 1;           
            Debug.Log("colide");

            // Hits 1 to 3 add 4 each, 12 in all, before the fourth hit sets the speed to 0.
            if (Count < 4)
            {

                ExampleClass.Speed += 4;
            }
            if (Count == 1)
            {                
                green1.SetActive(false);
                Invoke("checkeds", 2.0f);
            }
            if (Count == 2)
            {                                
                green2.SetActive(false);            
                Invoke("checkeds", 2.0f);
            }
            if (Count == 3)
            {                
                green3.SetActive(false);            
                Invoke("checkeds", 2.0f);
            }

            // Runs only when Count reaches exactly 4, because this class never resets Count after
            // that.
            if (Count == 4)
            {                
                ExampleClass.Speed = 0f;            
                crim.SetActive(true);

                // Levels 1 to 9 are saved the same way: level 3, for example, writes 3 under
                // "lock" and saves at once. Any other level value, 10 included, leaves the stored
                // key as it was.
                if (map_animation.level == 1)
                {
                    PlayerPrefs.SetInt("lock", map_animation.level);
                    PlayerPrefs.Save();
                    Debug.Log("asdsdadasdasdasdasdasdasdasdasdasd" + PlayerPrefs.GetInt("lock"));
                }               


                if (map_animation.level == 2)
                {
                    PlayerPrefs.SetInt("lock", map_animation.level);
                    PlayerPrefs.Save();
                    Debug.Log("asdsdadasdasdasdasdasdasdasdasdasd" + PlayerPrefs.GetInt("lock"));
                }
                if (map_animation.level == 3)
                {
                    PlayerPrefs.SetInt("lock", map_animation.level);
                    PlayerPrefs.Save();
                    Debug.Log("asdsdadasdasdasdasdasdasdasdasdasd" + PlayerPrefs.GetInt("lock"));
                }
                if (map_animation.level == 4)
                {
                    PlayerPrefs.SetInt("lock", map_animation.level);
                    PlayerPrefs.Save();
                    Debug.Log("asdsdadasdasdasdasdasdasdasdasdasd" + PlayerPrefs.GetInt("lock"));
                }
                if (map_animation.level == 5)
                {
                    PlayerPrefs.SetInt("lock", map_animation.level);
                    PlayerPrefs.Save();
                    Debug.Log("asdsdadasdasdasdasdasdasdasdasdasd" + PlayerPrefs.GetInt("lock"));
                }
                if (map_animation.level == 6)
                {
                    PlayerPrefs.SetInt("lock", map_animation.level);
                    PlayerPrefs.Save();
                    Debug.Log("asdsdadasdasdasdasdasdasdasdasdasd" + PlayerPrefs.GetInt("lock"));
                }
                if (map_animation.level == 7)
                {
                    PlayerPrefs.SetInt("lock", map_animation.level);
                    PlayerPrefs.Save();
                    Debug.Log("asdsdadasdasdasdasdasdasdasdasdasd" + PlayerPrefs.GetInt("lock"));
                }
                if (map_animation.level == 8)
                {
                    PlayerPrefs.SetInt("lock", map_animation.level);
                    PlayerPrefs.Save();
                    Debug.Log("asdsdadasdasdasdasdasdasdasdasdasd" + PlayerPrefs.GetInt("lock"));
                }
                if (map_animation.level == 9)
                {
                    PlayerPrefs.SetInt("lock", map_animation.level);
                    PlayerPrefs.Save();
                    Debug.Log("asdsdadasdasdasdasdasdasdasdasdasd" + PlayerPrefs.GetInt("lock"));
                }

                // busteds follows 1 s later in scaled time, so crim is shown on its own first.
                Invoke("busteds", 1.0f);
               
            }
        }
    }    
}
