using UnityEngine;
using System.Collections;

public class testingtimercs : MonoBehaviour { 

// timer script - set up as timer countdown in the inspector
// when timer hits zero then call a show gui window call it "continue?"

public float inputtimer;

// .. PUBLIC PROPERTIES
 public float mytimer;
 
 public GameObject myadv;
 public GameObject mygeneratedad;
 
// battery lowlife stuff
 public GameObject btncontainerobj;
 public GameObject rcccontrol;
 
 public GameObject lblstunt;
 public GameObject lblcoin;
 
 public GameObject titleifcont;
 public GameObject lblgameover;

 public GameObject batterycamera;

// can only do if 1 
 int ispopupshowed;
 int isbatterylow;
 int batteryblink;
 
// .. SCENE REFERENCES
 public AudioSource bgsound;
	
	
 // -------------------------------------------------------------
 // Name : Start()
 // Desc : This function is called automaticly at the start
 //        of the script then the object is created
 // -------------------------------------------------------------
 void Start()
 {
  // Let's initialize the timer
	int savedmusic = PlayerPrefs.GetInt("savedmusic");
		if (savedmusic == 0)
			{
			bgsound.Play();
			}
  ispopupshowed = 0;
  isbatterylow = 0;
  batteryblink = 0;
  mytimer = inputtimer;
		// The bar maximum is the whole-second start time, e.g. 60.7 becomes 60.
		GameObject.Find("battery").GetComponent<EnergyBar>().valueMax = ((int)inputtimer) ; 

 } // Start()
 
 
 // -------------------------------------------------------------
 // Name : Update()
 // Desc : This function is called automaticly every frame
 //        drawing occures after this function.
 // -------------------------------------------------------------
 void Update()
 {
  // The timer can go below zero by one frame's delta; everything at zero or less is handled as run
  // out.
  if (mytimer > 0.0f)
  {
   // Reduce the timer 
   mytimer -= Time.deltaTime;
            
		GameObject.Find("battery").GetComponent<EnergyBar>().valueCurrent = ((int)mytimer);
		
  //if time is below 10 - battery is low - flash device
  //once only.
   if  ((mytimer < 10.0f )&&(isbatterylow == 0))
		   {
			isbatterylow = 1;
			showbatterylow();
		   }

  }
  else
  {
   // Mmm... seems that the internal clock is down the time to date the player ...
    if (ispopupshowed == 0) 
   {
   	
   showcontpopup(); 
   }
  } // else
} // Update()

void showcontpopup()
{
	// 1 - finished
			isbatterylow = 0;  // can go and dead
		// Set before the popup plays so Update does not start it again on later frames.
		ispopupshowed = 1;
		rcccontrol.SetActive(false);
		checkforhighscore();
		
		// Speed 1 plays the popup forward; closing sets speed -1 and starts from the clip end to
		// play it backward.
		GameObject.Find("contpopup").GetComponent<Animation>()["continuepopup"].speed = 1;
		GameObject.Find("contpopup").GetComponent<Animation>().Play();
}

void showbatterylow() 
{
			if (isbatterylow == 1)
		      {
			  	// hidebattery and showbattery restart each other every half second until
			  	// isbatterylow is cleared.
			  	StartCoroutine(hidebattery());
		      }
}

		
		IEnumerator showbattery()
		{
		if (isbatterylow == 1)
		      {	
			  batterycamera.SetActive(true); 
			  yield return new WaitForSeconds(0.5f);
			  StartCoroutine(hidebattery());
		      }
		}
		
		IEnumerator hidebattery()
		{
		if (isbatterylow == 1)
		      {	
			  batterycamera.SetActive(false); 
			  yield return new WaitForSeconds(0.5f);
			  StartCoroutine(showbattery());
		      }
		}
		
		IEnumerator setbatteryblink()
		{
		Debug.Log ("setbatteryblink is called");
		
		if (isbatterylow == 1)
		      {	
			  yield return new WaitForSeconds(0.001f);
			  if (batteryblink == 0)
			  {
				batteryblink = 1;
			  batterycamera.SetActive(false); 
			  }
			  else
			  {
				batteryblink = 0;
			  batterycamera.SetActive(true); 
			  }
		      }
		
		
		}


void playbtnsound()
			{
			int savedsound = PlayerPrefs.GetInt("savedsound");
						if (savedsound == 0)
							{
							GameObject.Find("btnclick").GetComponent<AudioSource>().Play();
							}
			}

// can not continue - game over - garage scene is loaded after 2 seconds
IEnumerator btnnocontclick()
		{
		
		playbtnsound();
		
		// Playing the same clip backward from its end closes the popup.
		GameObject.Find("contpopup").GetComponent<Animation>()["continuepopup"].speed = -1;
		GameObject.Find("contpopup").GetComponent<Animation>()["continuepopup"].time = GameObject.Find("contpopup").GetComponent<Animation>()["continuepopup"].length;
		GameObject.Find("contpopup").GetComponent<Animation>().Play();
		
//no is clicked
Debug.Log ("noclicked");
// short delay
		yield return new WaitForSeconds(2f);
  Debug.Log("noclicked");
		
			
		// we go back to the garage
		GameObject.Find("btnmanager").GetComponent<btnmanagercs>().btnclose();
		}
		
void checkforhighscore()
		{
		int savedhighscore = PlayerPrefs.GetInt("savedhighscore");
		
		int selectedmode = PlayerPrefs.GetInt("selectedmode");
		int scorevalue = 0;
		// 1 is normalmaed
		// 2- extras mode
		if (selectedmode != 2)
		{
		lblcoin.SetActive(true);
		// The label text must be a plain integer or int.Parse throws.
		scorevalue = (int.Parse(lblcoin.GetComponent<GUIText>().text));
		}
		else
		{
		lblstunt.SetActive(true);
		scorevalue = (int.Parse(lblstunt.GetComponent<GUIText>().text));
			}
		
		
		// A strictly higher score is needed; an equal score keeps the old record.
		if (scorevalue > savedhighscore)
			{
		PlayerPrefs.SetInt("ishighscore",1 ); // save high score	
		PlayerPrefs.SetInt("savedhighscore",scorevalue ); // save high score
		}
		} // function
		
		
void btnyescontclick()
		{
		
int i;

		GameObject[] tempads;
		// Ads from earlier continues are removed first so only one spawned ad exists.
		tempads = GameObject.FindGameObjectsWithTag("newad");
		
    for ( i = 0 ; i < tempads.Length ; i ++)
    {
    if (tempads[i] != null)
    {
      Destroy(tempads[i]);
            }
     } // loop all newad object
      
      
        // Spawn in the object at spawn object's position:
// they are all perfectly centered - always spawn them with position 0,0,0        
mygeneratedad = Instantiate(myadv, new Vector3(0, 0,0), Quaternion.identity) as GameObject;
// The tag lets the next continue find and remove this ad.
mygeneratedad.tag = "newad"; // using for checkandbalance

// reset timer
mytimer = inputtimer;

// try to reset lowlife
isbatterylow = 0;
		batterycamera.SetActive(true);
		
		GameObject.Find("contpopup").GetComponent<Animation>()["continuepopup"].speed = -1;
		GameObject.Find("contpopup").GetComponent<Animation>()["continuepopup"].time = GameObject.Find("contpopup").GetComponent<Animation>()["continuepopup"].length;
		GameObject.Find("contpopup").GetComponent<Animation>().Play();
		rcccontrol.SetActive(true);
		
GameObject.Find("btnclose").GetComponent<EasyButton>().isActivated = true;
		GameObject.Find("btnrefresh").GetComponent<EasyButton>().isActivated = true;


		// Cleared last so Update can show the popup again when the restarted timer runs out.
		ispopupshowed = 0;
		
//if yes is clicked 
		Debug.Log ("clicked yes");
		
	} // function
		
		


}// eoc
