/*
 * Drives the menus and the in-game UI: its public methods switch scenes by build index, open and
 * close the exit, settings and pause panels, and toggle sound. The levelN_car methods store N in
 * map_animation.level before loading scene 2. Update reads that value every frame, together with
 * select.car, and for levels 1 to 10 and cars 1 to 4 keeps exactly one object active in each of
 * the p, d and level-specific car groups. Pausing silences audio, starts an ad poll and sets
 * Time.timeScale to 0; resume, restart, back_play and next set time scale and volume back to 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class game_manager : MonoBehaviour {


    /// <summary>
    /// Panels that only show or hide: extact and extoff toggle exit, set and setof toggle setting,
    /// pause and resume toggle paused.
    /// </summary>
    public GameObject exit;
    public GameObject setting;
    public GameObject paused;
    /// <summary>
    /// pause and soundoff mute a, and resume and soundon unmute it. This is separate from
    /// AudioListener.volume, which pause and the reset methods set for all audio.
    /// </summary>
    public AudioSource a;


    /// <summary>
    /// Car groups, four per level, indexed by select.car: bc for level 1, c for 2, hc for 3, oc for
    /// 4, q for 5, w for 6, k for 7, z for 8, x for 9 and y for 10. Update switches only the group
    /// of the current level.
    /// </summary>
    public GameObject x1;
    public GameObject x2;
    public GameObject x3;
    public GameObject x4;
    public GameObject y1;
    public GameObject y2;
    public GameObject y3;
    public GameObject y4;
    public GameObject k1;
    public GameObject k2;
    public GameObject k3;
    public GameObject k4;
    public GameObject z1;
    public GameObject z2;
    public GameObject z3;
    public GameObject z4;
    public GameObject q1;
    public GameObject q2;
    public GameObject q3;
    public GameObject q4;
    public GameObject w1;
    public GameObject w2;
    public GameObject w3;
    public GameObject w4;
    public GameObject l1;
    public GameObject l2;
    public GameObject l3;
    public GameObject l4;
    public GameObject l5;
    public GameObject l6;
    public GameObject l7;
    public GameObject l8;
    public GameObject c1;
    public GameObject c2;
    public GameObject c3;
    public GameObject c4;
    public GameObject bc1;
    public GameObject bc2;
    public GameObject bc3;
    public GameObject bc4;    
    public GameObject hc1;
    public GameObject hc2;
    public GameObject hc3;
    public GameObject hc4;
    public GameObject oc1;
    public GameObject oc2;
    public GameObject oc3;
    public GameObject oc4;
    /// <summary>
    /// d1 to d10 and p1 to p10 follow the level number: for level N, Update keeps dN and pN active
    /// and the other nine of each inactive.
    /// </summary>
    public GameObject d1;
    public GameObject d2;
    public GameObject d3;
    public GameObject d4;
    public GameObject d5;
    public GameObject d6;
    public GameObject d7;
    public GameObject d8;
    public GameObject d9;
    public GameObject d10;
    public GameObject p1;
    public GameObject p2;
    public GameObject p3;
    public GameObject p4;
    public GameObject p5;
    public GameObject p6;
    public GameObject p7;
    public GameObject p8;
    public GameObject p9;
    public GameObject p10;
    int check =1;
   
	public string gameId ="YOUR_UNITY_ADS_GAME_ID";


	void Start()
	{
		// Initialise only where Unity Ads supports the platform; showAds waits on isInitialized
		// before showing.
		if(Advertisement.isSupported)
		{
			Advertisement.Initialize(gameId);
		}

	}
	

	/// <summary>
	/// The first readiness check runs inside StartCoroutine itself; later checks wait 0.5 s of
	/// real time, so they go on while paused.
	/// </summary>
	IEnumerator showAds()
	{
		print ("show adds");
		// Both must hold before showing: the SDK is initialised and an ad is ready.
		while(!Advertisement.isInitialized || !Advertisement.IsReady()) 
		{
			yield return new WaitForSecondsRealtime(0.5f);
		}
		// Show is called once, and the coroutine ends right after it.
		Advertisement.Show();
	}

	/// <summary>
	/// Runs every frame, so the state for the current level is set again each frame and overrides
	/// any other change to these objects. A level outside 1 to 10 matches no block, and everything
	/// keeps its current state.
	/// </summary>
	void Update()
	{       
        
        

        // Level 1 example: p1 and d1 become active and the other p and d objects inactive. With
        // select.car 2, only bc2 of bc1 to bc4 is active, and the c, hc, oc and other groups are
        // not touched.
        if (map_animation.level==1)
        {
            p1.SetActive(true);
            p2.SetActive(false);
            p3.SetActive(false);
            p4.SetActive(false);
            p5.SetActive(false);
            p6.SetActive(false);
            p7.SetActive(false);
            p8.SetActive(false);
            p9.SetActive(false);
            p10.SetActive(false);
            d9.SetActive(false);
            d10.SetActive(false);
            d1.SetActive(true);
            d2.SetActive(false);
            d3.SetActive(false);
            d4.SetActive(false);
            d5.SetActive(false);
            d6.SetActive(false);
            d7.SetActive(false);
            d8.SetActive(false);
            // A car value outside 1 to 4 matches no branch, so the group keeps whatever state it
            // had.
            if (select.car == 1)
            {
                // These two logs run only for car 1, on every frame while it is selected.
                Debug.Log("carsss" + select.car);
                Debug.Log("levels" + map_animation.level);      
                bc1.SetActive(true);
                bc2.SetActive(false);
                bc3.SetActive(false);
                bc4.SetActive(false);
            }

            if (select.car == 2)
            {                                
                bc1.SetActive(false);
                bc2.SetActive(true);
                bc3.SetActive(false);
                bc4.SetActive(false);
            }

            if (select.car == 3)
            {                                
                bc1.SetActive(false);
                bc2.SetActive(false);
                bc3.SetActive(true);
                bc4.SetActive(false);
            }

            if (select.car == 4)
            {                                
                bc1.SetActive(false);
                bc2.SetActive(false);
                bc3.SetActive(false);
                bc4.SetActive(true);
            }

        }

        // Level 2 follows the same pattern with p2, d2 and the c group.
        if (map_animation.level == 2)
        {
            p1.SetActive(false);
            p2.SetActive(true);
            p3.SetActive(false);
            p4.SetActive(false);
            p5.SetActive(false);
            p6.SetActive(false);
            p7.SetActive(false);
            p8.SetActive(false);
            p9.SetActive(false);
            p10.SetActive(false);
            d9.SetActive(false);
            d10.SetActive(false);
            d1.SetActive(false);
            d2.SetActive(true);
            d3.SetActive(false);
            d4.SetActive(false);
            d5.SetActive(false);
            d6.SetActive(false);
            d7.SetActive(false);
            d8.SetActive(false);
            if (select.car == 1)
            {
                Debug.Log("carsss" + select.car);
                Debug.Log("levels" + map_animation.level);
                c1.SetActive(true);
                c2.SetActive(false);
                c3.SetActive(false);
                c4.SetActive(false);
            }

            if (select.car == 2)
            {
                c1.SetActive(false);
                c2.SetActive(true);
                c3.SetActive(false);
                c4.SetActive(false);
            }

            if (select.car == 3)
            {
                c1.SetActive(false);
                c2.SetActive(false);
                c3.SetActive(true);
                c4.SetActive(false);
            }

            if (select.car == 4)
            {
                c1.SetActive(false);
                c2.SetActive(false);
                c3.SetActive(false);
                c4.SetActive(true);
            }
        }
        // Level 3 uses p3, d3 and the hc group.
        if (map_animation.level == 3)
        {
            p1.SetActive(false);
            p2.SetActive(false);
            p3.SetActive(true);
            p4.SetActive(false);
            p5.SetActive(false);
            p6.SetActive(false);
            p7.SetActive(false);
            p8.SetActive(false);
            p9.SetActive(false);
            p10.SetActive(false);
            d9.SetActive(false);
            d10.SetActive(false);
            d1.SetActive(false);
            d2.SetActive(false);
            d3.SetActive(true);
            d4.SetActive(false);
            d5.SetActive(false);
            d6.SetActive(false);
            d7.SetActive(false);
            d8.SetActive(false);
            if (select.car == 1)
            {
                Debug.Log("carsss" + select.car);
                Debug.Log("levels" + map_animation.level);                

                hc1.SetActive(true);
                hc2.SetActive(false);
                hc3.SetActive(false);
                hc4.SetActive(false);

            }

            if (select.car == 2)
            {
                                
                hc1.SetActive(false);
                hc2.SetActive(true);
                hc3.SetActive(false);
                hc4.SetActive(false);

            }

            if (select.car == 3)
            {                
                hc1.SetActive(false);
                hc2.SetActive(false);
                hc3.SetActive(true);
                hc4.SetActive(false);

            }

            if (select.car == 4)
            {                
                hc1.SetActive(false);
                hc2.SetActive(false);
                hc3.SetActive(false);
                hc4.SetActive(true);

            }
        }

        // Level 4 uses p4, d4 and the oc group.
        if (map_animation.level == 4)
        {
            p1.SetActive(false);
            p2.SetActive(false);
            p3.SetActive(false);
            p4.SetActive(true);
            p5.SetActive(false);
            p6.SetActive(false);
            p7.SetActive(false);
            p8.SetActive(false);
            p9.SetActive(false);
            p10.SetActive(false);
            d9.SetActive(false);
            d10.SetActive(false);
            d1.SetActive(false);
            d2.SetActive(false);
            d3.SetActive(false);
            d4.SetActive(true);
            d5.SetActive(false);
            d6.SetActive(false);
            d7.SetActive(false);
            d8.SetActive(false);
            if (select.car == 1)
            {
                Debug.Log("carsss" + select.car);
                Debug.Log("levels" + map_animation.level);                

                oc1.SetActive(true);
                oc2.SetActive(false);
                oc3.SetActive(false);
                oc4.SetActive(false);

            }

            if (select.car == 2)
            {                                

                oc1.SetActive(false);
                oc2.SetActive(true);
                oc3.SetActive(false);
                oc4.SetActive(false);

            }

            if (select.car == 3)
            {                                
                oc1.SetActive(false);
                oc2.SetActive(false);
                oc3.SetActive(true);
                oc4.SetActive(false);

            }

            if (select.car == 4)
            {                                
                oc1.SetActive(false);
                oc2.SetActive(false);
                oc3.SetActive(false);
                oc4.SetActive(true);

            }
        }

        // Level 5 uses p5, d5 and the q group.
        if (map_animation.level == 5)
        {
            p1.SetActive(false);
            p2.SetActive(false);
            p3.SetActive(false);
            p4.SetActive(false);
            p5.SetActive(true);
            p6.SetActive(false);
            p7.SetActive(false);
            p8.SetActive(false);
            p9.SetActive(false);
            p10.SetActive(false);
            d9.SetActive(false);
            d10.SetActive(false);
            d1.SetActive(false);
            d2.SetActive(false);
            d3.SetActive(false);
            d4.SetActive(false);
            d5.SetActive(true);
            d6.SetActive(false);
            d7.SetActive(false);
            d8.SetActive(false);
            if (select.car == 1)
            {
                Debug.Log("carsss" + select.car);
                Debug.Log("levels" + map_animation.level);

                q1.SetActive(true);
                q2.SetActive(false);
                q3.SetActive(false);
                q4.SetActive(false);

            }

            if (select.car == 2)
            {

                q1.SetActive(false);
                q2.SetActive(true);
                q3.SetActive(false);
                q4.SetActive(false);

            }

            if (select.car == 3)
            {                
                q1.SetActive(false);
                q2.SetActive(false);
                q3.SetActive(true);
                q4.SetActive(false);

            }

            if (select.car == 4)
            {                
                q1.SetActive(false);
                q2.SetActive(false);
                q3.SetActive(false);
                q4.SetActive(true);

            }
        }

        // Level 6 uses p6, d6 and the w group.
        if (map_animation.level == 6)
        {
            p1.SetActive(false);
            p2.SetActive(false);
            p3.SetActive(false);
            p4.SetActive(false);
            p5.SetActive(false);
            p6.SetActive(true);
            p7.SetActive(false);
            p8.SetActive(false);
            p9.SetActive(false);
            p10.SetActive(false);
            d9.SetActive(false);
            d10.SetActive(false);
            d1.SetActive(false);
            d2.SetActive(false);
            d3.SetActive(false);
            d4.SetActive(false);
            d5.SetActive(false);
            d6.SetActive(true);
            d7.SetActive(false);
            d8.SetActive(false);
            if (select.car == 1)
            {
                Debug.Log("carsss" + select.car);
                Debug.Log("levels" + map_animation.level);                

                w1.SetActive(true);
                w2.SetActive(false);
                w3.SetActive(false);
                w4.SetActive(false);

            }

            if (select.car == 2)
            {                                

                w1.SetActive(false);
                w2.SetActive(true);
                w3.SetActive(false);
                w4.SetActive(false);

            }

            if (select.car == 3)
            {                
                w1.SetActive(false);
                w2.SetActive(false);
                w3.SetActive(true);
                w4.SetActive(false);

            }

            if (select.car == 4)
            {                                
                w1.SetActive(false);
                w2.SetActive(false);
                w3.SetActive(false);
                w4.SetActive(true);

            }
        }

        // Level 7 uses p7, d7 and the k group.
        if (map_animation.level == 7)
        {
            p1.SetActive(false);
            p2.SetActive(false);
            p3.SetActive(false);
            p4.SetActive(false);
            p5.SetActive(false);
            p6.SetActive(false);
            p7.SetActive(true);
            p8.SetActive(false);
            p9.SetActive(false);
            p10.SetActive(false);
            d9.SetActive(false);
            d10.SetActive(false);
            d1.SetActive(false);
            d2.SetActive(false);
            d3.SetActive(false);
            d4.SetActive(false);
            d5.SetActive(false);
            d6.SetActive(false);
            d7.SetActive(true);
            d8.SetActive(false);
            if (select.car == 1)
            {
                Debug.Log("carsss" + select.car);
                Debug.Log("levels" + map_animation.level);                

                k1.SetActive(true);
                k2.SetActive(false);
                k3.SetActive(false);
                k4.SetActive(false);

            }

            if (select.car == 2)
            {

                k1.SetActive(false);
                k2.SetActive(true);
                k3.SetActive(false);
                k4.SetActive(false);

            }

            if (select.car == 3)
            {                
                k1.SetActive(false);
                k2.SetActive(false);
                k3.SetActive(true);
                k4.SetActive(false);

            }

            if (select.car == 4)
            {                
                k1.SetActive(false);
                k2.SetActive(false);
                k3.SetActive(false);
                k4.SetActive(true);

            }
        }

        // Level 8 uses p8, d8 and the z group.
        if (map_animation.level == 8)
        {
            p1.SetActive(false);
            p2.SetActive(false);
            p3.SetActive(false);
            p4.SetActive(false);
            p5.SetActive(false);
            p6.SetActive(false);
            p7.SetActive(false);
            p8.SetActive(true);
            p9.SetActive(false);
            p10.SetActive(false);

            d9.SetActive(false);
            d10.SetActive(false);
            d1.SetActive(false);
            d2.SetActive(false);
            d3.SetActive(false);
            d4.SetActive(false);
            d5.SetActive(false);
            d6.SetActive(false);
            d7.SetActive(false);
            d8.SetActive(true);
            if (select.car == 1)
            {
                Debug.Log("carsss" + select.car);
                Debug.Log("levels" + map_animation.level);

                z1.SetActive(true);
                z2.SetActive(false);
                z3.SetActive(false);
                z4.SetActive(false);

            }

            if (select.car == 2)
            {

                z1.SetActive(false);
                z2.SetActive(true);
                z3.SetActive(false);
                z4.SetActive(false);

            }

            if (select.car == 3)
            {           
                z1.SetActive(false);
                z2.SetActive(false);
                z3.SetActive(true);
                z4.SetActive(false);

            }

            if (select.car == 4)
            {                
                z1.SetActive(false);
                z2.SetActive(false);
                z3.SetActive(false);
                z4.SetActive(true);

            }
        }

        // Level 9 uses p9, d9 and the x group; its calls run in a different order from the other
        // blocks, but every object ends in the same on or off state as in the pattern.
        if (map_animation.level == 9)
        {
            p1.SetActive(false);
            p2.SetActive(false);
            p3.SetActive(false);
            p4.SetActive(false);
            p5.SetActive(false);
            p6.SetActive(false);
            p7.SetActive(false);
            p9.SetActive(true);
            p8.SetActive(false);
            p10.SetActive(false);

            d8.SetActive(false);
            d10.SetActive(false);
            d1.SetActive(false);
            d2.SetActive(false);
            d3.SetActive(false);
            d4.SetActive(false);
            d5.SetActive(false);
            d6.SetActive(false);
            d7.SetActive(false);
            d9.SetActive(true);
            if (select.car == 1)
            {
                Debug.Log("carsss" + select.car);
                Debug.Log("levels" + map_animation.level);

                x1.SetActive(true);
                x2.SetActive(false);
                x3.SetActive(false);
                x4.SetActive(false);

            }

            if (select.car == 2)
            {

                x1.SetActive(false);
                x2.SetActive(true);
                x3.SetActive(false);
                x4.SetActive(false);
            }

            if (select.car == 3)
            {                
                x1.SetActive(false);
                x2.SetActive(false);
                x3.SetActive(true);
                x4.SetActive(false);

            }

            if (select.car == 4)
            {                
                x1.SetActive(false);
                x2.SetActive(false);
                x3.SetActive(false);
                x4.SetActive(true);

            }
        }

        // Level 10 uses p10, d10 and the y group; colision_detect does not store this value under
        // "lock".
        if (map_animation.level == 10)
        {
            p1.SetActive(false);
            p2.SetActive(false);
            p3.SetActive(false);
            p4.SetActive(false);
            p5.SetActive(false);
            p6.SetActive(false);
            p7.SetActive(false);
            p10.SetActive(true);
            p9.SetActive(false);
            p8.SetActive(false);

            d9.SetActive(false);
            d8.SetActive(false);
            d1.SetActive(false);
            d2.SetActive(false);
            d3.SetActive(false);
            d4.SetActive(false);
            d5.SetActive(false);
            d6.SetActive(false);
            d7.SetActive(false);
            d10.SetActive(true);
            if (select.car == 1)
            {
                Debug.Log("carsss" + select.car);
                Debug.Log("levels" + map_animation.level);

                y1.SetActive(true);
                y2.SetActive(false);
                y3.SetActive(false);
                y4.SetActive(false);

            }

            if (select.car == 2)
            {

                y1.SetActive(false);
                y2.SetActive(true);
                y3.SetActive(false);
                y4.SetActive(false);

            }

            if (select.car == 3)
            {                
                y1.SetActive(false);
                y2.SetActive(false);
                y3.SetActive(true);
                y4.SetActive(false);

            }

            if (select.car == 4)
            {                
                y1.SetActive(false);
                y2.SetActive(false);
                y3.SetActive(false);
                y4.SetActive(true);

            }
        }
    }
    

    /// <summary>
    /// The ad poll starts before the scene change is requested; if the SDK is initialised and an ad
    /// is ready at that moment, it is shown before the load call.
    /// </summary>
    public void plays()
    {
       StartCoroutine(showAds());
       Application.LoadLevel(1);
    }
	
	/// <summary>
	/// Application.Quit has no effect when running inside the Unity Editor.
	/// </summary>
	public void quits()
	{
		Application.Quit ();
	}

    /// <summary>
    /// Each levelN_car method stores N in the static map_animation.level and loads scene 2. The
    /// value survives the load because the field is static, and Update in this class reads it each
    /// frame.
    /// </summary>
    public void level1_car()
    {
        map_animation.level = 1;
        Application.LoadLevel(2);
    }

    /// <summary>
    /// Puts time scale and listener volume back to 1 before loading scene 0. pause, colision_detect
    /// and levelfail set them to 0, and both are global settings that carry across scene loads.
    /// </summary>
    public void back_play()
    {
        Time.timeScale = 1f;
        AudioListener.volume = 1;
        Application.LoadLevel(0);
    }

    public void level2_car()
    {
        map_animation.level = 2;
        Application.LoadLevel(2);
    }
    public void level3_car()
    {
        map_animation.level = 3;
        Application.LoadLevel(2);
    }
    public void level4_car()
    {
        map_animation.level = 4;
        Application.LoadLevel(2);
    }
    public void level5_car()
    {
        map_animation.level = 5;
        Application.LoadLevel(2);
    }
    public void level6_car()
    {
        map_animation.level = 6;
        Application.LoadLevel(2);
    }
    public void level7_car()
    {
        map_animation.level = 7;
        Application.LoadLevel(2);
    }
    public void level8_car()
    {
        map_animation.level = 8;
        Application.LoadLevel(2);
    }
    public void level9_car()
    {
        map_animation.level = 9;
        Application.LoadLevel(2);
    }
    /// <summary>
    /// 10 is the highest value any of these methods sets, matching the last block in Update.
    /// </summary>
    public void level10_car()
    {
        map_animation.level = 10;
        Application.LoadLevel(2);
    }

	/// <summary>
	/// Goes back to scene 1 without touching time scale or volume.
	/// </summary>
	public void back_level()
	{
		Application.LoadLevel (1);
	}

	/// <summary>
	/// animat and play_level load scenes 3 and 4 by build index; neither resets time scale or
	/// volume.
	/// </summary>
	public void animat()
	{
		Application.LoadLevel (3);
	}

	public void play_level()
	{
		Application.LoadLevel (4);
	}

	/// <summary>
	/// Only shows the exit panel; quitting itself happens in quits.
	/// </summary>
	public void extact()
	{
		exit.SetActive (true);
	}

	public void extoff()
	{
		exit.SetActive (false);
	}

	/// <summary>
	/// Reloads scene 4 after undoing the pause state: time scale and listener volume go back to 1.
	/// </summary>
	public void restart()        
	{		
        Time.timeScale = 1f;
        AudioListener.volume = 1;
        Application.LoadLevel (4);
	}

	
	/// <summary>
	/// The order is: silence audio, start the ad poll, show the panel, then freeze time. The first
	/// ad check runs before the freeze; later ones go on in real time until resume stops them.
	/// </summary>
	public void pause()
	{		
        // Both the global listener volume and a are silenced; resume restores both.
        AudioListener.volume = 0;
        a.mute = true;
        StartCoroutine(showAds());
        
		paused.SetActive (true);        
        Time.timeScale = 0f;
	}
    
    public void resume()
    {
        AudioListener.volume = 1;
        a.mute = false;
        paused.SetActive(false);
        Time.timeScale = 1f;
        // Ends the ad poll if it is still waiting, along with any other coroutine started on this
        // component, such as one left running by plays.
        StopAllCoroutines();
     
    }
    
    /// <summary>
    /// Sets ExampleClass.Speed to 21 before loading scene 1. colision_detect raises that value on
    /// each hit and zeroes it on the fourth, so this restores a fixed value.
    /// </summary>
    public void next()
    {
        Time.timeScale = 1; 
        ExampleClass.Speed = 21;
        AudioListener.volume = 1;
        Application.LoadLevel(1);
    }
		

	/// <summary>
	/// set and setof only show and hide the settings panel.
	/// </summary>
	public void set()
	{
		setting.SetActive (true);		
	}

	public void setof()
	{
		setting.SetActive (false);		
	}

	/// <summary>
	/// soundoff and soundon change only a.mute, not AudioListener.volume, so they do not undo the
	/// global silence that pause sets.
	/// </summary>
	public void soundoff()
	{
		a.mute = true;		
	}



	/// <summary>
	/// Unmutes a only; the listener volume stays as pause or the level-end paths left it.
	/// </summary>
	public void soundon()
	{
		a.mute = false;		
	}


}
