using UnityEngine;

public class checkpointcs : MonoBehaviour
{
	int lastcheckedpoint;
	string targettolook;
	
	int selectedmode;
	
	public Texture textnos;
	public Texture textkms;
	

	// Use this for initialization
	void Start () 
	{
		// Font size follows screen width, e.g. 1280 pixels wide gives a size of 32.
		GameObject.Find("lblachieve").GetComponent<GUIText>().fontSize = (int)(Screen.width * 0.025f);
		selectedmode = PlayerPrefs.GetInt("selectedmode");
		PlayerPrefs.SetFloat ("kmpassed",0); // a run that never writes its distance adds nothing
		
		
		// Mode 2 shows distance and opens every teleporter; the other modes count pickups and
		// light one teleporter at a time.
		if (selectedmode == 2)
		{
			
		GameObject.Find("imgachieve").GetComponent<GUITexture>().texture = textkms;
			
			Vector3 temppos;
			temppos = GameObject.Find("lblachieve").gameObject.transform.position;
			// Wider distance text needs the label moved further left than the count text at 0.88.
			temppos.x = 0.84f;
			GameObject.Find("lblachieve").gameObject.transform.position = temppos;
			
			
			
			// disable target objects - make them inactive
			foreach (Transform child in    GameObject.Find("Arrow").transform)
			{    
			child.gameObject.SetActive(false);
			} // for - we loop through all child objects

			
			settelepoterallopen();
			
			
			}
			else
			{
				GameObject.Find("imgachieve").GetComponent<GUITexture>().texture = textnos;
				
				Vector3 temppos;
			temppos = GameObject.Find("lblachieve").gameObject.transform.position;
			temppos.x = 0.88f;
			GameObject.Find("lblachieve").gameObject.transform.position = temppos;
			
				// The count label must start as a number, because the trigger handler parses it
				// with int.Parse.
				GameObject.Find("lblachieve").GetComponent<GUIText>().text = "0";
				
				// enable target objects - make them active
				foreach (Transform child in    GameObject.Find("Arrow").transform)
				{    
				child.gameObject.SetActive(true);
				} // for - we loop through all child objects
		
			settelepoter();
				}
	} // start function
	
	// Update is called once per frame
	void Update () 
	{
		
		
		// 0- normal mode - follow arrow
		//1- extra mode - follow arrow
		//2- no arrow
		
		if ((selectedmode != 2)&&(GameObject.Find(targettolook)))
			{
			if (GameObject.Find("Arrow"))
			{
			GameObject.Find("Arrow").gameObject.transform.LookAt(GameObject.Find(targettolook).gameObject.transform);
				}		
			}
	
		if (selectedmode == 2)
			{
			 GameObject.Find("lblachieve").GetComponent<GUIText>().text =  "KM: " + RCCCarControllerV2.km.ToString();
			 // Written every frame so the distance is already saved when the garage adds it to the
			 // total.
			 PlayerPrefs.SetFloat ("kmpassed",RCCCarControllerV2.km); // save score
				
				}
	} // update function
	


	void OnTriggerEnter(Collider collider)
	{
		
		// for normal and extra mode - collect all check points
		if (selectedmode != 2)
		{
			if (collider.gameObject.tag == "checkpoint")
				{
				string teleportername = collider.gameObject.name;
				string findtext = "Teleporter ";
           		string resulttext = teleportername.Replace(findtext, string.Empty);
				// Object names must be "Teleporter " plus an integer; any other name makes
				// int.Parse throw.
				int teleporterindex = (int.Parse(resulttext));
				
				// Stores the index of the next teleporter to show, one past the one just reached.
				PlayerPrefs.SetInt("savedcheckedpointfor1",(teleporterindex + 1)); // save teleporter,not tehh checkpiont
				
				int savednos = PlayerPrefs.GetInt("savednos");
				Debug.Log ("savednos before is" + savednos);
				PlayerPrefs.SetInt("savednos",( savednos + 1));
				
				
				// Adds one to the number shown on the label rather than to the saved count.
				GameObject.Find("lblachieve").GetComponent<GUIText>().text = (int.Parse(GameObject.Find("lblachieve").GetComponent<GUIText>().text) + 1).ToString();
				
				// Logs the value read before the increment, not the new count.
				Debug.Log ("savednos after is" + savednos);
				
				// sound effect
				int savedsound = PlayerPrefs.GetInt("savedsound");
				if (savedsound == 0)
					{
					GameObject.Find("coinsound").GetComponent<AudioSource>().Play();
					}
					settelepoter();
				
				} // if - checkpoint
				if (collider.gameObject.tag == "checkpointlast")
				{
				// reset teleporter
				PlayerPrefs.SetInt("savedcheckedpointfor1",(0)); // save teleporter,not tehh checkpiont
				
				int savednos = PlayerPrefs.GetInt("savednos");
				PlayerPrefs.SetInt("savednos",( savednos + 1));
				
				
				GameObject.Find("lblachieve").GetComponent<GUIText>().text = (int.Parse(GameObject.Find("lblachieve").GetComponent<GUIText>().text) + 1).ToString();
				
				
					
					// sound effect
				int savedsound = PlayerPrefs.GetInt("savedsound");
				if (savedsound == 0)
					{
					GameObject.Find("coinsound").GetComponent<AudioSource>().Play();
					}
				settelepoter();
				} // if ---- checkpoint last
				
				} // first inner if - selected mode is 0-normal or 1-extra
		
// other modes - we just collect all check point
		else
			{
						
				if (collider.gameObject.tag == "checkpoint")
					{
					// sound effect
				int savedsound = PlayerPrefs.GetInt("savedsound");
				if (savedsound == 0)
					{
					GameObject.Find("coinsound").GetComponent<AudioSource>().Play();
					}
					
						
					 
					// In mode 2 each checkpoint is collected once by hiding it.
					collider.gameObject.SetActive(false);
					} // if - checkpoint
				} // else -- other modes 
		} // trigger function

	void settelepoter()
		{
		int tempindex = PlayerPrefs.GetInt("savedcheckedpointfor1");
		
		// now teleporter show - lighting is problematic:(
		string teleportername = "Teleporter " + tempindex;
				
				// The arrow in Update follows this name, so it has to match the teleporter made
				// active below.
				targettolook = teleportername;
					
		// disable old teleporter
		foreach (Transform child in    GameObject.Find("checkpointcontainer").transform)
			{    
			// Exactly one child stays active; if no name matches, every teleporter is hidden.
			if (child.name == teleportername)
				{
				child.gameObject.SetActive(true);
				}
				else
				{
					child.gameObject.SetActive(false);
				}
				
			} // for---- loop trough all the teleporters		
		} // ---- function 


void settelepoterallopen()
		{
		// enable all teleporters
		foreach (Transform child in    GameObject.Find("checkpointcontainer").transform)
			{    
				child.gameObject.SetActive(true); 
			
			} // for---- loop trough all the teleporters		
		} // ---- function 




}// eoc
