using UnityEngine;
using System.Collections;

/// <summary>
/// Public fields are serialized, so prices and button references get their values from the scene;
/// the private fields are per-session copies or choices that are written back to PlayerPrefs at set
/// points.
/// </summary>
public class animationmanagecs : MonoBehaviour {

	/// <summary>
	/// 1-based number of the car shown in the garage, matched against child names such as "3Car"
	/// and against the savedunlockedcarN keys. Start and btnbackclick load it from "selectedcar"
	/// and map the unset value 0 to 1.
	/// </summary>
	private int selectedcarno;
	private int unlockedcar;

	/// <summary>
	/// Copy of the "savedpoints" balance; every level purchase path reads it again from PlayerPrefs
	/// before comparing, so a stale value here is not used for a purchase.
	/// </summary>
	private int savedpoints;
	private int unlockedlevel;

	/// <summary>
	/// Level number, 2 to 4, whose lock was clicked. It is set before the confirm popup opens and
	/// read by buylevelyes to choose the price and unlock key.
	/// </summary>
	private int clicktolocklevel;
	/// <summary>
	/// Level 1 to 4 picked in the level list, saved as "selectedlevel" only once a mode is chosen.
	/// It keeps its previous value, 0 at first, when the mode popup is opened from the start
	/// button.
	/// </summary>
	private int selectedlevel;

	/// <summary>
	/// Cars 2 to 4 are charged from the "savednos" balance in btnbuyclick, while cars 5 to 8 are
	/// compared against "totalkm", which is why their labels read Kms instead of Nos.
	/// </summary>
	public int car2price;
	public int car3price;
	public int car4price;
	public int car5price;
	public int car6price;
	public int car7price;
	public int car8price;

	/// <summary>
	/// Points cost of unlocking each level, checked on the lock click and checked again on confirm.
	/// </summary>
	public int level2price;
	public int level3price;
	public int level4price;

	public EasyButton btnback;
	public EasyButton btnpaint;
	public EasyButton btnnext;
	public EasyButton btnprev;
	public EasyButton btnlevelback;

	public EasyButton btnmodeback;

	public EasyButton btnstart;
	public EasyButton btnmore;
	public EasyButton btnsetting;
	public EasyButton btngarage;

	public EasyButton btnselected;
	public EasyButton btnselect;
	public EasyButton btnbuy;

	/// <summary>
	/// Turned on in Start and by the garage and level-back handlers, and turned off while the level
	/// list is open.
	/// </summary>
	public EasyJoystick movementjs;

	public EasyButton btnlevel2;
	public EasyButton btnlevel2locked;
	public EasyButton btnlevel3;
	public EasyButton btnlevel3locked;
	public EasyButton btnlevel4;
	public EasyButton btnlevel4locked;
	
	/// <summary>
	/// Price tags for locked levels; setlevelprice enables each one only while that level's
	/// unlocked flag is still 0.
	/// </summary>
	public EasyButton btnlevel2price;
	public EasyButton btnlevel3price;
	public EasyButton btnlevel4price;
	
	/// <summary>
	/// Holds one child per car, named by number plus "Car". The cycling handlers keep only the
	/// child matching selectedcarno active.
	/// </summary>
	public Transform carcontainer;
	public GameObject levelbgtex;

	/// <summary>
	/// Lock marker shown over a car whose savedunlockedcarN key is still 0.
	/// </summary>
	public GameObject lockobj;
	/// <summary>
	/// Containers for the price and speed labels of a car not yet bought; setselectbuyclick
	/// activates them only for locked cars.
	/// </summary>
	public GameObject segpricecontainer;
	public GameObject speedcontainer;

	public EasyButton btnmusicon;
	public EasyButton btnmusicoff;
	public EasyButton btnsoundon;
	public EasyButton btnsoundoff;

	public GameObject titleselectmode;
	public GameObject titleifbuy;

	/// <summary>
	/// True while the paint panel (the Menucolorpaint clip) is open. btnmainpaintclick toggles it,
	/// and btnbackclick closes the panel first when it is set.
	/// </summary>
	bool isbtnpaint;

	/// <summary>
	/// Sizes labels to the screen, restores the settings toggles, balances and saved car, then
	/// refreshes the lock marker and the highscore display.
	/// </summary>
	void Start () {


		// Font size scales with screen width: on a 1280-pixel-wide screen, 1280 * 0.04 = 51.2,
		// cast down to 51.
		GameObject.Find ("kmsprice").GetComponent<GUIText> ().fontSize = (int)(Screen.width * 0.04f);
		GameObject.Find ("nosscore").GetComponent<GUIText> ().fontSize = (int)(Screen.width * 0.04f);
		GameObject.Find ("lblwarningnocoin").GetComponent<GUIText> ().fontSize = (int)(Screen.width * 0.04f);
		GameObject.Find ("lblsegprice").GetComponent<GUIText> ().fontSize = (int)(Screen.width * 0.04f);
		GameObject.Find ("lblspeed").GetComponent<GUIText> ().fontSize = (int)(Screen.width * 0.04f);
		titleifbuy.GetComponent<GUIText> ().fontSize = (int)(Screen.width * 0.04f);
		titleselectmode.GetComponent<GUIText> ().fontSize = (int)(Screen.width * 0.04f);

		// Shows the sound and music toggle buttons that match the stored settings.
		showsettingbuttons ();
		segpricecontainer.gameObject.SetActive (false);
		speedcontainer.gameObject.SetActive (false);

		// Garage-only controls start hidden; btngarageclick turns them on after its intro clip.
		btnnext.enabled = false;
		btnprev.enabled = false;

		movementjs.isActivated = true;
		btnlevelback.isActivated = false;

		btnmodeback.isActivated = false;

		btnselect.enabled = false;
		btnselected.enabled = false;
		btnbuy.enabled = false;

		isbtnpaint = false;
		unlockedlevel = PlayerPrefs.GetInt ("unlockedlevel");

		// GetInt and GetFloat return 0 for missing keys, so a first run shows 0 nos and 0 kms.
		savedpoints = PlayerPrefs.GetInt ("savedpoints");
		int displaysavednos = PlayerPrefs.GetInt ("savednos");
		float displaytotalkm = PlayerPrefs.GetFloat ("totalkm");

		GameObject.Find ("nosscore").GetComponent<GUIText> ().text = displaysavednos.ToString ();
		GameObject.Find ("kmsprice").GetComponent<GUIText> ().text = displaytotalkm.ToString ();

		// A missing "selectedcar" reads as 0 and is mapped to car 1, which setlock never marks as
		// locked.
		int displaycarno = PlayerPrefs.GetInt ("selectedcar");
		if(displaycarno==0)
		{
			selectedcarno = 1;
		}
		else
		{
			selectedcarno = displaycarno;
		}

		// Only the matching child is activated here; the others keep the active state the scene
		// gave them, unlike the cycling handlers, which also deactivate the rest.
		foreach (Transform child in carcontainer) {
			
			if(child.name == selectedcarno + "Car")
			{
				child.gameObject.SetActive (true);
			}

		}


		setlock ();
		sethighscore ();

	}

	void Update () {
		
	}

	/// <summary>
	/// Enters the garage: turns off every main menu button, plays the camera's garageinanim2 clip
	/// and the button slide clips forward, waits the btnmenu length, then enables car cycling,
	/// back, paint and the joystick and shows the right button for the current car.
	/// </summary>
	IEnumerator btngarageclick()
	{

		playbtnsound ();
		btnstart.isActivated = false;
		btnsetting.isActivated = false;
		btnmore.isActivated = false;
		btngarage.isActivated = false;
		btnback.isActivated = false;
		btnpaint.isActivated = false;

		// Speed is set back to +1 because the back handlers leave these clips at -1 after playing
		// them in reverse.
		GameObject.Find ("First Person Controller").GetComponent<Animation> () ["garageinanim2"].speed = 1.0F;
		GameObject.Find ("First Person Controller").GetComponent<Animation> ().Play ();

		GameObject.Find ("btngarageback").GetComponent<Animation> () ["btnback"].speed = 1.0F;
		GameObject.Find ("btngarageback").GetComponent<Animation> ().Play ();
		GameObject.Find ("MenuButtons").GetComponent<Animation> () ["btnmenu"].speed = 1.0F;
		GameObject.Find ("MenuButtons").GetComponent<Animation> ().Play ();

		// The garage controls stay off until the menu buttons have finished sliding, measured by
		// the btnmenu clip length.
		yield return new WaitForSeconds(GameObject.Find ("MenuButtons").GetComponent<Animation> () ["btnmenu"].length);

		btnnext.enabled = true;
		btnprev.enabled = true;
		btnback.isActivated = true;
		btnpaint.isActivated = true;
		movementjs.isActivated = true;
		setselectbuyclick ();
	}

	/// <summary>
	/// Leaves the garage in the reverse order of btngarageclick: hides price labels, closes the
	/// paint panel if it is open, plays the three garage clips backward, then restores the main
	/// buttons and the stored car.
	/// </summary>
	IEnumerator btnbackclick()
	{

		playbtnsound ();
		btnback.isActivated = false;
		btnpaint.isActivated = false;

		// Find returns null for an inactive object, so the containers are only hidden when the
		// price label is currently showing.
		if(GameObject.Find("lblsegprice"))
		{
			segpricecontainer.gameObject.SetActive (false);
			speedcontainer.gameObject.SetActive (false);
		}

		// The paint panel is reversed and waited on in full before the camera clip starts, so the
		// two transitions do not overlap.
		if(isbtnpaint)
		{
			isbtnpaint = false;
			GameObject.Find ("Menucolorpaint").GetComponent<Animation> () ["btncolorpaint"].speed = -1F;
			GameObject.Find ("Menucolorpaint").GetComponent<Animation> () ["btncolorpaint"].time = GameObject.Find ("Menucolorpaint").GetComponent<Animation> () ["btncolorpaint"].length;
			GameObject.Find ("Menucolorpaint").GetComponent<Animation> ().Play ();

			yield return new WaitForSeconds(GameObject.Find ("Menucolorpaint").GetComponent<Animation> () ["btncolorpaint"].length);
		}

			

		// Set again after the optional wait so that every main and garage button stays off for the
		// whole reverse transition.
		btnstart.isActivated = false;
		btnsetting.isActivated = false;
		btnmore.isActivated = false;
		btngarage.isActivated = false;

		btnnext.enabled = false;
		btnprev.enabled = false;

		btnback.isActivated = false;
		btnpaint.isActivated = false;

		// Speed -1 with time set to the clip length makes Play run the clip from its end back to
		// its start; every reverse transition in this class uses this pattern.
		GameObject.Find ("First Person Controller").GetComponent<Animation> () ["garageinanim2"].speed = -1.0F;
		GameObject.Find ("First Person Controller").GetComponent<Animation> () ["garageinanim2"].time = GameObject.Find ("First Person Controller").GetComponent<Animation> () ["garageinanim2"].length;
		GameObject.Find ("First Person Controller").GetComponent<Animation> ().Play ();

		GameObject.Find ("btngarageback").GetComponent<Animation> () ["btnback"].speed = -1.0F;
		GameObject.Find ("btngarageback").GetComponent<Animation> () ["btnback"].time = GameObject.Find ("btngarageback").GetComponent<Animation> () ["btnback"].length;
		GameObject.Find ("btngarageback").GetComponent<Animation> ().Play ();
		GameObject.Find ("MenuButtons").GetComponent<Animation> () ["btnmenu"].speed = -1.0F;
		GameObject.Find ("MenuButtons").GetComponent<Animation> () ["btnmenu"].time = GameObject.Find ("MenuButtons").GetComponent<Animation> () ["btnmenu"].length;
		GameObject.Find ("MenuButtons").GetComponent<Animation> ().Play ();

		yield return new WaitForSeconds(GameObject.Find ("MenuButtons").GetComponent<Animation> () ["btnmenu"].length);

		btnstart.isActivated = true;
		btnsetting.isActivated = true;
		btnmore.isActivated = true;
		btngarage.isActivated = true;


		// A car that was browsed but not selected is dropped: the display goes back to the stored
		// selection, with 0 mapped to 1, and every other car child is hidden.
		int displaycarno = PlayerPrefs.GetInt ("selectedcar");
		if(displaycarno==0)
		{
			selectedcarno = 1;
		}
		else
		{
			selectedcarno = displaycarno;
		}
			
		foreach (Transform child in carcontainer) {
			
			if(child.name == selectedcarno + "Car")
			{
				child.gameObject.SetActive (true);
			}
			else{
				child.gameObject.SetActive (false);
			}

		}

		// The lock marker and the Select, Selected and Buy buttons belong only to the garage view,
		// so all are hidden on the way out.
		lockobj.SetActive (false);

		btnselect.enabled = false;
		btnselected.enabled = false;
		btnbuy.enabled = false;
	}

	/// <summary>
	/// Closes the level list and brings the main menu buttons back once the btnmenu clip has played
	/// in reverse.
	/// </summary>
	IEnumerator btnlevelbackclick()
	{
		playbtnsound ();
		// Two delayed passes hide the price tags, one almost at once and one after 1.55 s. The
		// later pass also undoes a setlevelprice coroutine that enables them after waiting the
		// levelbg clip length, when that wait ends inside the interval.
		StartCoroutine (setlevelpricefalse ());
		StartCoroutine (setlevelpricefalse2 ());
		// The reverse transition runs only while levelbgtex's EasyButton component is enabled,
		// which setlevellocker sets each time the list is refreshed; otherwise only the price tags
		// are hidden.
		if(levelbgtex.GetComponent<EasyButton>().enabled==true)
		{
		btnlevelback.isActivated = false;

		btnstart.isActivated = false;
		btnsetting.isActivated = false;
		btnmore.isActivated = false;
		btngarage.isActivated = false;

		btnnext.enabled = false;
		btnprev.enabled = false;

		movementjs.isActivated = true;
		
		GameObject.Find ("levelbg").GetComponent<Animation> () ["levelbg"].speed = -1.0F;
		GameObject.Find ("levelbg").GetComponent<Animation> () ["levelbg"].time = GameObject.Find ("levelbg").GetComponent<Animation> () ["levelbg"].length;
		GameObject.Find ("levelbg").GetComponent<Animation> ().Play ();
		
		GameObject.Find ("btnlevelback").GetComponent<Animation> () ["btnback"].speed = -1.0F;
		GameObject.Find ("btnlevelback").GetComponent<Animation> () ["btnback"].time = GameObject.Find ("btnlevelback").GetComponent<Animation> () ["btnback"].length;
		GameObject.Find ("btnlevelback").GetComponent<Animation> ().Play ();
		
		GameObject.Find ("MenuButtons").GetComponent<Animation> () ["btnmenu"].speed = -1.0F;
		GameObject.Find ("MenuButtons").GetComponent<Animation> () ["btnmenu"].time = GameObject.Find ("MenuButtons").GetComponent<Animation> () ["btnmenu"].length;
		GameObject.Find ("MenuButtons").GetComponent<Animation> ().Play ();

		yield return new WaitForSeconds(GameObject.Find ("MenuButtons").GetComponent<Animation> () ["btnmenu"].length);

		btnstart.isActivated = true;
		btnsetting.isActivated = true;
		btnmore.isActivated = true;
		btngarage.isActivated = true;
		}
	}

	/// <summary>
	/// Toggles the paint panel with isbtnpaint.
	/// </summary>
	IEnumerator btnmainpaintclick()
	{
		// Opening plays Menucolorpaint forward and disables car cycling at once. Closing plays it
		// backward and re-enables cycling only after the clip length has passed.
		if(isbtnpaint==false)
		{
			isbtnpaint = true;
			
			GameObject.Find ("Menucolorpaint").GetComponent<Animation> () ["btncolorpaint"].speed = 1.0F;
			GameObject.Find ("Menucolorpaint").GetComponent<Animation> ().Play ();
			btnnext.enabled = false;
			btnprev.enabled = false;
		}
		else
		{
			isbtnpaint = false;
			GameObject.Find ("Menucolorpaint").GetComponent<Animation> () ["btncolorpaint"].speed = -1F;
			GameObject.Find ("Menucolorpaint").GetComponent<Animation> () ["btncolorpaint"].time = GameObject.Find ("Menucolorpaint").GetComponent<Animation> () ["btncolorpaint"].length;
			GameObject.Find ("Menucolorpaint").GetComponent<Animation> ().Play ();

			yield return new WaitForSeconds(GameObject.Find ("Menucolorpaint").GetComponent<Animation> () ["btncolorpaint"].length);
			btnnext.enabled = true;
			btnprev.enabled = true;
		}
	}

	/// <summary>
	/// Each colour handler sets the material colour of the object named Body_1, giving each channel
	/// as a 0-255 value divided by 255; here the red channel is 234/255 ≈ 0.918 and the other two
	/// are 0.
	/// </summary>
	void btncolor1pressed()
	{
		GameObject.Find ("Body_1").GetComponent<Renderer> ().material.color = new Color (234f / 255f, 0f / 255f, 0f / 255f);
	}
	
	void btncolor2pressed()
	{
		GameObject.Find ("Body_1").GetComponent<Renderer> ().material.color = new Color (255f / 255f, 218f / 255f, 2f / 255f);
	}
	
	void btncolor3pressed()
	{
		GameObject.Find ("Body_1").GetComponent<Renderer> ().material.color = new Color (0f / 255f, 107f / 255f, 255f / 255f);
	}
	
	void btncolor4pressed()
	{
		GameObject.Find ("Body_1").GetComponent<Renderer> ().material.color = new Color (144f / 255f, 144f / 255f, 144f / 255f);
	}
	
	void btncolor5pressed()
	{
		GameObject.Find ("Body_1").GetComponent<Renderer> ().material.color = new Color (142f / 255f, 0f / 255f, 110f / 255f);
	}
	
	void btncolor6pressed()
	{
		GameObject.Find ("Body_1").GetComponent<Renderer> ().material.color = new Color (212f / 255f, 42f / 255f, 0f / 255f);
	}
	
	void btncolor7pressed()
	{
		GameObject.Find ("Body_1").GetComponent<Renderer> ().material.color = new Color (0f / 255f, 180f / 255f, 16f / 255f);
	}
	
	void btncolor8pressed()
	{
		GameObject.Find ("Body_1").GetComponent<Renderer> ().material.color = new Color (0f / 255f, 0f / 255f, 0f / 255f);
	}

	/// <summary>
	/// Steps to the next car and wraps 5 back to 1, so 2 becomes 3 and 5 becomes 1. The lock marker
	/// and buttons update at once while the finalgarage clip plays, and the car model is swapped
	/// only after 0.5 s.
	/// </summary>
	IEnumerator btnnextcarclick()
	{
		playbtnsound ();
		GameObject.Find ("finalgarage").GetComponent<Animation> ().Play ();

		if(selectedcarno==5)
		{
			selectedcarno = 1;
		}
		else
		{
			selectedcarno++;
		}

		setlock ();
		setselectbuyclick ();

		yield return new WaitForSeconds(0.5f);

		// Exactly one child, the one named selectedcarno + "Car" (for example "2Car"), stays
		// active; every other car is deactivated.
		foreach (Transform child in carcontainer) {
			
			if(child.name == selectedcarno + "Car")
			{
				child.gameObject.SetActive (true);
			}
			else{
				child.gameObject.SetActive (false);
			}
			
		}
	}

	/// <summary>
	/// Mirror of btnnextcarclick: car 1 wraps to 5, and any other number steps down by one, with
	/// the same immediate button refresh and delayed model swap.
	/// </summary>
	IEnumerator btnprevcarclick()
	{
		playbtnsound ();
		GameObject.Find ("finalgarage").GetComponent<Animation> ().Play ();

		if(selectedcarno==1)
		{
			selectedcarno = 5;
		}
		else
		{
			selectedcarno--;
		}

		setlock ();
		setselectbuyclick ();
		
		yield return new WaitForSeconds(0.5f);

		foreach (Transform child in carcontainer) {
			
			if(child.name == selectedcarno + "Car")
			{
				child.gameObject.SetActive (true);
			}
			else{
				child.gameObject.SetActive (false);
			}
			
		}
	}

	/// <summary>
	/// Opens the level list: turns off the main buttons, the level back button and the joystick,
	/// and sets each level's locked or open button from the saved flags. It then plays levelbg, its
	/// back button and the menu slide forward, and re-activates btnlevelback at once without
	/// waiting for the clips.
	/// </summary>
	void btnlevelclick()
	{
		playbtnsound ();

		btnstart.isActivated = false;
		btnsetting.isActivated = false;
		btnmore.isActivated = false;
		btngarage.isActivated = false;
		btnlevelback.isActivated = false;
		movementjs.isActivated = false;


		setlevellocker ();

		GameObject.Find ("levelbg").GetComponent<Animation> () ["levelbg"].speed = 1.0F;
		GameObject.Find ("levelbg").GetComponent<Animation> ().Play ();
		
		GameObject.Find ("btnlevelback").GetComponent<Animation> () ["btnback"].speed = 1.0F;
		GameObject.Find ("btnlevelback").GetComponent<Animation> ().Play ();
		GameObject.Find ("MenuButtons").GetComponent<Animation> () ["btnmenu"].speed = 1.0F;
		GameObject.Find ("MenuButtons").GetComponent<Animation> ().Play ();

		btnlevelback.isActivated = true;
	}

	/// <summary>
	/// Runs after the confirm popup closes. After 0.5 s it re-activates the level panel that
	/// closelevelcontainer hid, then calls setlevellocker, so a level bought just now shows as
	/// open; setlevellocker also re-enables the panel's EasyButton that is disabled here.
	/// </summary>
	IEnumerator setlevellocker2()
	{
		yield return new WaitForSeconds(0.5f);
		levelbgtex.gameObject.SetActive (true);
		levelbgtex.GetComponent<EasyButton> ().enabled = false;
		btnlevelback.enabled = true;
		
		setlevellocker();
	}

	/// <summary>
	/// Waits for the levelbg clip to finish, then shows the price tag of each level whose
	/// "unlockedlevelN" flag is 0 and hides the others.
	/// </summary>
	IEnumerator setlevelprice()
	{
		yield return new WaitForSeconds(GameObject.Find ("levelbg").GetComponent<Animation> () ["levelbg"].length);
		int unlockedlevel2 = PlayerPrefs.GetInt ("unlockedlevel2");
		int unlockedlevel3 = PlayerPrefs.GetInt ("unlockedlevel3");
		int unlockedlevel4 = PlayerPrefs.GetInt ("unlockedlevel4");
		if(unlockedlevel2==0)
		{
			btnlevel2price.enabled = true;
		}
		else
		{
			btnlevel2price.enabled = false;
		}
		
		if(unlockedlevel3==0)
		{
			btnlevel3price.enabled = true;
		}
		else
		{
			btnlevel3price.enabled = false;
		}
		
		if(unlockedlevel4==0)
		{
			btnlevel4price.enabled = true;
		}
		else
		{
			btnlevel4price.enabled = false;
		}
	}

	/// <summary>
	/// Hides all three level price tags after a very short delay; btnlevelbackclick starts this
	/// together with the 1.55 s variant.
	/// </summary>
	IEnumerator setlevelpricefalse()
	{
		yield return new WaitForSeconds(0.01f);
		btnlevel2price.enabled = false;
		btnlevel3price.enabled = false;
		btnlevel4price.enabled = false;
	}
	IEnumerator setlevelpricefalse2()
	{
		yield return new WaitForSeconds(1.55f);
		btnlevel2price.enabled = false;
		btnlevel3price.enabled = false;
		btnlevel4price.enabled = false;
	}

	/// <summary>
	/// For levels 2 to 4 it shows either the locked or the open button, depending on whether
	/// "unlockedlevelN" is 0; level 1 is not handled here. It then resets the six button scales,
	/// enables the panel and back button, and starts the delayed price tag refresh.
	/// </summary>
	void setlevellocker()
	{
		int unlockedlevel2 = PlayerPrefs.GetInt ("unlockedlevel2");
		int unlockedlevel3 = PlayerPrefs.GetInt ("unlockedlevel3");
		int unlockedlevel4 = PlayerPrefs.GetInt ("unlockedlevel4");
		if(unlockedlevel2==0)
		{
			btnlevel2locked.enabled = true;
			btnlevel2.enabled = false;
		}
		else
		{
			btnlevel2locked.enabled = false;
			btnlevel2.enabled = true;
		}
		
		if(unlockedlevel3==0)
		{
			btnlevel3locked.enabled = true;
			btnlevel3.enabled = false;
		}
		else
		{
			btnlevel3locked.enabled = false;
			btnlevel3.enabled = true;
		}
		
		if(unlockedlevel4==0)
		{
			btnlevel4locked.enabled = true;
			btnlevel4.enabled = false;
		}
		else
		{
			btnlevel4locked.enabled = false;
			btnlevel4.enabled = true;
		}


		btnlevel2.Scale = new Vector2(0.47f,0.47f);
		btnlevel3.Scale = new Vector2(0.47f,0.47f);
		btnlevel4.Scale = new Vector2(0.47f,0.47f);
		
		btnlevel2locked.Scale = new Vector2(0.47f,0.47f);
		btnlevel3locked.Scale = new Vector2(0.47f,0.47f);
		btnlevel4locked.Scale = new Vector2(0.47f,0.47f);

		levelbgtex.GetComponent<EasyButton> ().enabled = true;
		btnlevelback.enabled = true;

		StartCoroutine(setlevelprice());
	}

	/// <summary>
	/// Turns the four main buttons off through enabled, not isActivated, and opens the mode popup
	/// with whatever selectedlevel already holds; btnmodebackclick is what enables them again.
	/// </summary>
	void btnstartclick()
	{
		playbtnsound ();
		btnstart.enabled = false;
		btngarage.enabled = false;
		btnmore.enabled = false;
		btnsetting.enabled = false;
		showpopupmode ();
	}

	/// <summary>
	/// Shows lockobj for cars 2 to 5 whose "savedunlockedcarN" is 0 and hides it for car 1 or a
	/// bought car. For any other number the marker keeps its current state.
	/// </summary>
	void setlock()
	{
		int savedunlockedcar2 = PlayerPrefs.GetInt ("savedunlockedcar2");
		int savedunlockedcar3 = PlayerPrefs.GetInt ("savedunlockedcar3");
		int savedunlockedcar4 = PlayerPrefs.GetInt ("savedunlockedcar4");
		int savedunlockedcar5 = PlayerPrefs.GetInt ("savedunlockedcar5");

		if(selectedcarno==1)
		{
			lockobj.SetActive (false);
		}
		else if(selectedcarno==2)
		{
			if(savedunlockedcar2==0)
			{
				lockobj.SetActive (true);
			}
			else
			{
				lockobj.SetActive (false);
			}

		}
		else if(selectedcarno==3)
		{

			if(savedunlockedcar3==0)
			{
				lockobj.SetActive (true);
			}
			else
			{
				lockobj.SetActive (false);
			}
		}
		else if(selectedcarno==4)
		{

			if(savedunlockedcar4==0)
			{
				lockobj.SetActive (true);
			}
			else
			{
				lockobj.SetActive (false);
			}
		}
		else if(selectedcarno==5)
		{

			if(savedunlockedcar5==0)
			{
				lockobj.SetActive (true);
			}
			else
			{
				lockobj.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Chooses which of Selected, Select and Buy to show for the car on display, and fills or
	/// clears the price and speed labels.
	/// </summary>
	void setselectbuyclick()
	{
		// Uses the same 0-to-1 mapping as Start, so on a fresh install car 1 shows as Selected.
		int selectedcarnoinstore = PlayerPrefs.GetInt ("selectedcar");
		if(selectedcarnoinstore==0)
		{
			selectedcarnoinstore = 1;
		}
		int savedunlockedcar2 = PlayerPrefs.GetInt ("savedunlockedcar2");
		int savedunlockedcar3 = PlayerPrefs.GetInt ("savedunlockedcar3");
		int savedunlockedcar4 = PlayerPrefs.GetInt ("savedunlockedcar4");
		int savedunlockedcar5 = PlayerPrefs.GetInt ("savedunlockedcar5");
		int savedunlockedcar6 = PlayerPrefs.GetInt ("savedunlockedcar6");
		int savedunlockedcar7 = PlayerPrefs.GetInt ("savedunlockedcar7");
		int savedunlockedcar8 = PlayerPrefs.GetInt ("savedunlockedcar8");

		// The car on display is the stored choice, so only Selected is shown and any price info is
		// cleared.
		if(selectedcarnoinstore==selectedcarno)
		{
			btnselected.enabled = true;
			btnselect.enabled = false;
			btnbuy.enabled = false;
			
			// This guard is needed because Find cannot see the label while its container is
			// inactive.
			if(GameObject.Find("lblsegprice"))
			{
				GameObject.Find ("lblsegprice").GetComponent<GUIText>().text = string.Empty;

				segpricecontainer.gameObject.SetActive (false);
				speedcontainer.gameObject.SetActive (false);
			}
		}
		else
		{
			// Car 1 has no unlock key, so when it is not the stored choice it is always offered as
			// Select.
			if(selectedcarno==1)
			{
				btnselected.enabled = false;
				btnselect.enabled = true;
				btnbuy.enabled = false;

				if(GameObject.Find("lblsegprice"))
				{
					GameObject.Find ("lblsegprice").GetComponent<GUIText>().text = string.Empty;
					segpricecontainer.gameObject.SetActive (false);
					speedcontainer.gameObject.SetActive (false);
				}
			}
			else if(selectedcarno==2)
			{
				// For a locked car the containers are activated before the Find calls, since Find
				// would return null for the label while they are inactive. The price comes from
				// the public field, so a car2price of 300 shows "Nos: 300", and the speed text is
				// fixed for each car.
				if(savedunlockedcar2==0)
				{
					segpricecontainer.gameObject.SetActive (true);
					speedcontainer.gameObject.SetActive (true);
					GameObject.Find ("lblsegprice").GetComponent<GUIText>().text = "Nos: "+car2price.ToString();
					GameObject.Find ("lblspeed").GetComponent<GUIText>().text = "190 KMH";
					btnbuy.enabled = true;
					btnselected.enabled = false;
					btnselect.enabled = false;

				}
				else
				{
					btnselected.enabled = false;
					btnselect.enabled = true;
					btnbuy.enabled = false;
					if(GameObject.Find("lblsegprice"))
					{
						GameObject.Find ("lblsegprice").GetComponent<GUIText>().text = string.Empty;
					
						segpricecontainer.gameObject.SetActive (false);
						speedcontainer.gameObject.SetActive (false);
					}
				}
				
			}
			else if(selectedcarno==3)
			{
				if(savedunlockedcar3==0)
				{
					segpricecontainer.gameObject.SetActive (true);
					speedcontainer.gameObject.SetActive (true);
					GameObject.Find ("lblsegprice").GetComponent<GUIText>().text = "Nos: "+car3price.ToString();
					GameObject.Find ("lblspeed").GetComponent<GUIText>().text = "200 KMH";
					btnbuy.enabled = true;
					btnselected.enabled = false;
					btnselect.enabled = false;
				}
				else
				{
					btnselected.enabled = false;
					btnselect.enabled = true;
					btnbuy.enabled = false;
					if(GameObject.Find("lblsegprice"))
					{
						GameObject.Find ("lblsegprice").GetComponent<GUIText>().text = string.Empty;
						segpricecontainer.gameObject.SetActive (false);
						speedcontainer.gameObject.SetActive (false);
					}
				}
				
			}
			else if(selectedcarno==4)
			{

				if(savedunlockedcar4==0)
				{
					segpricecontainer.gameObject.SetActive (true);
					speedcontainer.gameObject.SetActive (true);
					GameObject.Find ("lblsegprice").GetComponent<GUIText>().text = "Nos: "+car4price.ToString();
					GameObject.Find ("lblspeed").GetComponent<GUIText>().text = "210 KMH";
					btnbuy.enabled = true;
					btnselected.enabled = false;
					btnselect.enabled = false;
				}
				else
				{
					btnselected.enabled = false;
					btnselect.enabled = true;
					btnbuy.enabled = false;
					if(GameObject.Find("lblsegprice"))
					{
						GameObject.Find ("lblsegprice").GetComponent<GUIText>().text = string.Empty;
						segpricecontainer.gameObject.SetActive (false);
						speedcontainer.gameObject.SetActive (false);
					}
				}
				
			}
			else if(selectedcarno==5)
			{

				if(savedunlockedcar5==0)
				{
					segpricecontainer.gameObject.SetActive (true);
					speedcontainer.gameObject.SetActive (true);
					// From car 5 upward the label reads Kms, because btnbuyclick charges these
					// cars from totalkm.
					GameObject.Find ("lblsegprice").GetComponent<GUIText>().text = "Kms: "+car5price.ToString();
					GameObject.Find ("lblspeed").GetComponent<GUIText>().text = "220 KMH";
					btnbuy.enabled = true;
					btnselected.enabled = false;
					btnselect.enabled = false;
				}
				else
				{
					btnselected.enabled = false;
					btnselect.enabled = true;
					btnbuy.enabled = false;
					if(GameObject.Find("lblsegprice"))
					{
						GameObject.Find ("lblsegprice").GetComponent<GUIText>().text = string.Empty;
						segpricecontainer.gameObject.SetActive (false);
						speedcontainer.gameObject.SetActive (false);
					}
				}
				
			}
			else if(selectedcarno==6)
			{

				if(savedunlockedcar6==0)
				{
					segpricecontainer.gameObject.SetActive (true);
					speedcontainer.gameObject.SetActive (true);
					GameObject.Find ("lblsegprice").GetComponent<GUIText>().text = "Kms: "+car6price.ToString();
					GameObject.Find ("lblspeed").GetComponent<GUIText>().text = "230 KMH";
					btnbuy.enabled = true;
					btnselected.enabled = false;
					btnselect.enabled = false;
				}
				else
				{
					btnselected.enabled = false;
					btnselect.enabled = true;
					btnbuy.enabled = false;
					if(GameObject.Find("lblsegprice"))
					{
						GameObject.Find ("lblsegprice").GetComponent<GUIText>().text = string.Empty;
						segpricecontainer.gameObject.SetActive (false);
						speedcontainer.gameObject.SetActive (false);
					}
				}
				
			}
			else if(selectedcarno==7)
			{

				if(savedunlockedcar7==0)
				{
					segpricecontainer.gameObject.SetActive (true);
					speedcontainer.gameObject.SetActive (true);
					GameObject.Find ("lblsegprice").GetComponent<GUIText>().text = "Kms: "+car7price.ToString();
					GameObject.Find ("lblspeed").GetComponent<GUIText>().text = "240 KMH";
					btnbuy.enabled = true;
					btnselected.enabled = false;
					btnselect.enabled = false;
				}
				else
				{
					btnselected.enabled = false;
					btnselect.enabled = true;
					btnbuy.enabled = false;
					if(GameObject.Find("lblsegprice"))
					{
						GameObject.Find ("lblsegprice").GetComponent<GUIText>().text = string.Empty;
						segpricecontainer.gameObject.SetActive (false);
						speedcontainer.gameObject.SetActive (false);
					}
				}
				
			}
			else if(selectedcarno==8)
			{

				if(savedunlockedcar8==0)
				{
					segpricecontainer.gameObject.SetActive (true);
					speedcontainer.gameObject.SetActive (true);
					GameObject.Find ("lblsegprice").GetComponent<GUIText>().text = "Kms: "+car8price.ToString();
					GameObject.Find ("lblspeed").GetComponent<GUIText>().text = "260 KMH";
					btnbuy.enabled = true;
					btnselected.enabled = false;
					btnselect.enabled = false;
				}
				else
				{
					btnselected.enabled = false;
					btnselect.enabled = true;
					btnbuy.enabled = false;
					if(GameObject.Find("lblsegprice"))
					{
						GameObject.Find ("lblsegprice").GetComponent<GUIText>().text = string.Empty;
						segpricecontainer.gameObject.SetActive (false);
						speedcontainer.gameObject.SetActive (false);
					}

				}
				
			}

		}
	}

	/// <summary>
	/// Stores the car on display as "selectedcar"; setselectbuyclick then finds it equal to the
	/// stored value and switches to Selected with price info hidden.
	/// </summary>
	void btnselectclick()
	{
		playbtnsound ();
		PlayerPrefs.SetInt ("selectedcar", selectedcarno);
		btnselected.enabled = true;
		btnselect.enabled = false;
		setselectbuyclick ();
	}

	
	/// <summary>
	/// Reads both balances once, then checks the balance that matches the car on display against
	/// its price. On success it plays the click, stores the reduced balance, updates the on-screen
	/// figure, sets the unlock flag to 1 and refreshes the lock marker and buttons. Otherwise it
	/// starts the warning for that currency; for example, 500 nos and a car2price of 300 leave 200
	/// in "savednos" and set "savedunlockedcar2" to 1.
	/// </summary>
	void btnbuyclick()
	{
		int savednos = PlayerPrefs.GetInt ("savednos");
		float totalkms = PlayerPrefs.GetFloat ("totalkm");

		if(selectedcarno==2)
		{
			if(savednos>=car2price)
			{
				playbtnsound ();
				int newsavednos = savednos-car2price;
				
				PlayerPrefs.SetInt("savednos",newsavednos);
				GameObject.Find ("nosscore").GetComponent<GUIText>().text = newsavednos.ToString ();
				PlayerPrefs.SetInt("savedunlockedcar2",1);
				setlock ();
				setselectbuyclick ();
			}
			else
			{
				StartCoroutine(showwarningnos());
			}
		}
		// These are separate ifs rather than else-ifs, but only the block equal to selectedcarno
		// runs, since the method never changes that value.
		if(selectedcarno==3)
		{
			if(savednos>=car3price)
			{
				playbtnsound ();
				int newsavednos = savednos-car3price;
				
				PlayerPrefs.SetInt("savednos",newsavednos);
				GameObject.Find ("nosscore").GetComponent<GUIText>().text = newsavednos.ToString ();
				PlayerPrefs.SetInt("savedunlockedcar3",1);
				setlock ();
				setselectbuyclick ();

			}
			else
			{
				StartCoroutine(showwarningnos());
			}
		}
		if(selectedcarno==4)
		{
			if(savednos>=car4price)
			{
				playbtnsound ();
				int newsavednos = savednos-car4price;
				
				PlayerPrefs.SetInt("savednos",newsavednos);
				GameObject.Find ("nosscore").GetComponent<GUIText>().text = newsavednos.ToString ();
				PlayerPrefs.SetInt("savedunlockedcar4",1);
				setlock ();
				setselectbuyclick ();
			}
			else
			{
				StartCoroutine(showwarningnos());
			}
		}
		// Car 5 is paid in kms, and totalkm is a float, so the result is stored with SetFloat; for
		// example, 1500.5 km less a price of 1000 leaves 500.5.
		if(selectedcarno==5)
		{
			if(totalkms>=car5price)
			{
				playbtnsound ();
				float newtotalkms = totalkms-car5price;
				
				PlayerPrefs.SetFloat("totalkm",newtotalkms);

				GameObject.Find ("kmsprice").GetComponent<GUIText>().text = newtotalkms.ToString ();
				PlayerPrefs.SetInt("savedunlockedcar5",1);
				setlock ();
				setselectbuyclick ();
			}
			else
			{
				StartCoroutine(showwarningkms());
			}
		}
		if(selectedcarno==6)
		{
			if(totalkms>=car6price)
			{
				playbtnsound ();
				float newtotalkms = totalkms-car6price;
				
				PlayerPrefs.SetFloat("totalkm",newtotalkms);
				GameObject.Find ("kmsprice").GetComponent<GUIText>().text = newtotalkms.ToString ();
				PlayerPrefs.SetInt("savedunlockedcar5",1);
				setlock ();
				setselectbuyclick ();
			}
			else
			{
				StartCoroutine(showwarningkms());
			}
		}
		if(selectedcarno==7)
		{
			if(totalkms>=car7price)
			{
				playbtnsound ();
				float newtotalkms = totalkms-car7price;
				
				PlayerPrefs.SetFloat("totalkm",newtotalkms);
				GameObject.Find ("kmsprice").GetComponent<GUIText>().text = newtotalkms.ToString ();
				PlayerPrefs.SetInt("savedunlockedcar5",1);
				setlock ();
				setselectbuyclick ();
			}
			else
			{
				StartCoroutine(showwarningkms());
			}
		}
		if(selectedcarno==8)
		{
			if(totalkms>=car5price)
			{
				playbtnsound ();
				float newtotalkms = totalkms-car8price;
				
				PlayerPrefs.SetFloat("totalkm",newtotalkms);
				GameObject.Find ("kmsprice").GetComponent<GUIText>().text = newtotalkms.ToString ();
				PlayerPrefs.SetInt("savedunlockedcar5",1);
				setlock ();
				setselectbuyclick ();
			}
			else
			{
				StartCoroutine(showwarningkms());
			}
		}

	}

	/// <summary>
	/// Flashes the warning label: it sets the text, plays notcoinlbl forward, holds for 1.2 s, then
	/// plays the clip backward, while btnnocoinsound adds the failure sound 0.3 s in.
	/// showwarningkms and showwarningnos differ from this only in their text.
	/// </summary>
	IEnumerator showwarningcoin()
	{
		StartCoroutine (btnnocoinsound ());
		GameObject.Find ("lblwarningnocoin").GetComponent<GUIText>().text = "No Enough Coin";

		GameObject.Find ("lblwarningnocoin").GetComponent<Animation> () ["notcoinlbl"].speed = 1.0F;
		GameObject.Find ("lblwarningnocoin").GetComponent<Animation> ().Play ();

		yield return new WaitForSeconds(1.2f);

		GameObject.Find ("lblwarningnocoin").GetComponent<Animation> () ["notcoinlbl"].speed = -1F;
		GameObject.Find ("lblwarningnocoin").GetComponent<Animation> () ["notcoinlbl"].time = GameObject.Find ("lblwarningnocoin").GetComponent<Animation> () ["notcoinlbl"].length;
		GameObject.Find ("lblwarningnocoin").GetComponent<Animation> ().Play ();
	}

	/// <summary>
	/// Shown when a car paid in kms costs more than the stored totalkm.
	/// </summary>
	IEnumerator showwarningkms()
	{
		StartCoroutine(btnnocoinsound());
		GameObject.Find ("lblwarningnocoin").GetComponent<GUIText>().text = "Drive More Kms";
		
		GameObject.Find ("lblwarningnocoin").GetComponent<Animation> () ["notcoinlbl"].speed = 1.0F;
		GameObject.Find ("lblwarningnocoin").GetComponent<Animation> ().Play ();
		
		yield return new WaitForSeconds(1.2f);
		
		GameObject.Find ("lblwarningnocoin").GetComponent<Animation> () ["notcoinlbl"].speed = -1F;
		GameObject.Find ("lblwarningnocoin").GetComponent<Animation> () ["notcoinlbl"].time = GameObject.Find ("lblwarningnocoin").GetComponent<Animation> () ["notcoinlbl"].length;
		GameObject.Find ("lblwarningnocoin").GetComponent<Animation> ().Play ();
	}

	/// <summary>
	/// Shown when savednos is below the nos price of the car on display.
	/// </summary>
	IEnumerator showwarningnos()
	{
		StartCoroutine(btnnocoinsound());
		GameObject.Find ("lblwarningnocoin").GetComponent<GUIText>().text = "Collect More Nos";
		
		GameObject.Find ("lblwarningnocoin").GetComponent<Animation> () ["notcoinlbl"].speed = 1.0F;
		GameObject.Find ("lblwarningnocoin").GetComponent<Animation> ().Play ();
		
		yield return new WaitForSeconds(1.2f);
		
		GameObject.Find ("lblwarningnocoin").GetComponent<Animation> () ["notcoinlbl"].speed = -1F;
		GameObject.Find ("lblwarningnocoin").GetComponent<Animation> () ["notcoinlbl"].time = GameObject.Find ("lblwarningnocoin").GetComponent<Animation> () ["notcoinlbl"].length;
		GameObject.Find ("lblwarningnocoin").GetComponent<Animation> ().Play ();
	}

	/// <summary>
	/// Clicking a locked level checks the points without spending them. With enough points it
	/// records the pending level, hides the level list and opens the confirm popup; otherwise it
	/// shows the coin warning. The level 3 and 4 handlers differ only in number and price.
	/// </summary>
	void level2lockclick()
	{
		savedpoints = PlayerPrefs.GetInt ("savedpoints");

		if(savedpoints>=level2price)
		{
			clicktolocklevel = 2;
			closelevelcontainer();
			popupbuy ();
		}
		else
		{
			StartCoroutine(showwarningcoin());
		}
	}
	void level3lockclick()
	{
		savedpoints = PlayerPrefs.GetInt ("savedpoints");
		
		if(savedpoints>=level3price)
		{
			clicktolocklevel = 3;
			closelevelcontainer();
			popupbuy ();
		}
		else
		{
			StartCoroutine(showwarningcoin());
		}
	}
	void level4lockclick()
	{
		savedpoints = PlayerPrefs.GetInt ("savedpoints");
		
		if(savedpoints>=level4price)
		{
			clicktolocklevel = 4;
			closelevelcontainer();
			popupbuy ();
		}
		else
		{
			StartCoroutine(showwarningcoin());
		}
	}

	/// <summary>
	/// Each open-level click only records the level and opens the mode popup; nothing is saved
	/// until a mode is chosen.
	/// </summary>
	void selectlevel1click()
	{
		selectedlevel = 1;
		showpopupmode ();
	}
	
	void selectlevel2click()
	{
		selectedlevel = 2;
		showpopupmode ();
	}

	
	
	void selectlevel3click()
	{
		selectedlevel = 3;
		showpopupmode ();
	}
	void selectlevel4click()
	{
		selectedlevel = 4;
		showpopupmode ();
	}

	/// <summary>
	/// Plays the click, activates and enables the mode back button, and plays the btnmodeback and
	/// modeselection clips forward.
	/// </summary>
	void showpopupmode()
	{
		playbtnsound ();
		
		btnmodeback.isActivated = true;
		btnmodeback.enabled = true;
		
		GameObject.Find ("btnmodeback").GetComponent<Animation> () ["btnback"].speed = 1.0F;
		GameObject.Find ("btnmodeback").GetComponent<Animation> ().Play ();
		GameObject.Find ("modeselection").GetComponent<Animation> () ["selectmode"].speed = 1.0F;
		GameObject.Find ("modeselection").GetComponent<Animation> ().Play ();
	}

	/// <summary>
	/// Reverses the mode popup and restores the main buttons on both flags. This undoes
	/// btnstartclick's enabled = false as well as any isActivated = false left by the level list.
	/// </summary>
	void btnmodebackclick()
	{
		playbtnsound ();


		btnmodeback.isActivated = false;
		btnmodeback.enabled = false;
		
		GameObject.Find ("btnmodeback").GetComponent<Animation> () ["btnback"].speed = -1.0F;
		GameObject.Find ("btnmodeback").GetComponent<Animation> () ["btnback"].time = GameObject.Find ("btnmodeback").GetComponent<Animation> () ["btnback"].length;
		GameObject.Find ("btnmodeback").GetComponent<Animation> ().Play ();
		GameObject.Find ("modeselection").GetComponent<Animation> () ["selectmode"].speed = -1.0F;
		GameObject.Find ("modeselection").GetComponent<Animation> () ["selectmode"].time = GameObject.Find ("modeselection").GetComponent<Animation> () ["selectmode"].length;
		GameObject.Find ("modeselection").GetComponent<Animation> ().Play ();
		
		btnstart.isActivated = true;
		btnsetting.isActivated = true;
		btnmore.isActivated = true;
		btngarage.isActivated = true;
		btnstart.enabled = true;
		btngarage.enabled = true;
		btnmore.enabled = true;
		btnsetting.enabled = true;
	}

	/// <summary>
	/// Saves the chosen level and mode 1, waits 1.7 s while the popup closes, then sends
	/// LoadNextLevel to LoadingObject by name, so that object must exist and be active at that
	/// moment.
	/// </summary>
	IEnumerator btnpointmodeclick()
	{
		playbtnsound ();
		closemodepopup ();
		PlayerPrefs.SetInt ("selectedlevel",selectedlevel);
		PlayerPrefs.SetInt ("selectedmode",1);
		yield return new WaitForSeconds(1.7f);
		
		GameObject.Find ("LoadingObject").SendMessage ("LoadNextLevel");
	}
	
	/// <summary>
	/// Same as btnpointmodeclick but stores mode 2.
	/// </summary>
	IEnumerator btnstuntmodeclick()
	{
		playbtnsound ();
		closemodepopup ();
		PlayerPrefs.SetInt ("selectedlevel",selectedlevel);
		PlayerPrefs.SetInt ("selectedmode",2);
		yield return new WaitForSeconds(1.7f);
		
		GameObject.Find ("LoadingObject").SendMessage ("LoadNextLevel");
	}


	

	/// <summary>
	/// Reverses the mode popup like btnmodebackclick, but only re-activates the main buttons and
	/// leaves their enabled flags as they are.
	/// </summary>
	void closemodepopup()
	{
		btnmodeback.isActivated = false;

		GameObject.Find ("btnmodeback").GetComponent<Animation> () ["btnback"].speed = -1.0F;
		GameObject.Find ("btnmodeback").GetComponent<Animation> () ["btnback"].time = GameObject.Find ("btnmodeback").GetComponent<Animation> () ["btnback"].length;
		GameObject.Find ("btnmodeback").GetComponent<Animation> ().Play ();
		GameObject.Find ("modeselection").GetComponent<Animation> () ["selectmode"].speed = -1.0F;
		GameObject.Find ("modeselection").GetComponent<Animation> () ["selectmode"].time = GameObject.Find ("modeselection").GetComponent<Animation> () ["selectmode"].length;
		GameObject.Find ("modeselection").GetComponent<Animation> ().Play ();

		btnstart.isActivated = true;
		btnsetting.isActivated = true;
		btnmore.isActivated = true;
		btngarage.isActivated = true;
	}

	/// <summary>
	/// Confirms the buy popup: it reads the points again and checks the price for the pending
	/// level, then subtracts, stores the new points, updates the "dollarprice" label and sets the
	/// level's unlock flag. The popup closes every time, even after a failed check or with
	/// clicktolocklevel outside 2 to 4. For example, 1000 points with a level3price of 600 leave
	/// 400 stored and set "unlockedlevel3" to 1.
	/// </summary>
	void buylevelyes()
	{
		playbtnsound ();
		if(clicktolocklevel==2)
		{
			savedpoints = PlayerPrefs.GetInt ("savedpoints");
			if(savedpoints>=level2price)
			{
			int newsavedpoints = savedpoints - level2price;
			PlayerPrefs.SetInt ("savedpoints",newsavedpoints);
			
			GameObject.Find ("dollarprice").GetComponent<GUIText>().text = newsavedpoints.ToString();
			PlayerPrefs.SetInt("unlockedlevel2",1);
			}
			else
			{
				StartCoroutine(showwarningcoin());
			}
		}
		else if(clicktolocklevel==3)
		{
			savedpoints = PlayerPrefs.GetInt ("savedpoints");
			if(savedpoints>=level3price)
			{
				int newsavedpoints = savedpoints - level3price;
				PlayerPrefs.SetInt ("savedpoints",newsavedpoints);
				
				GameObject.Find ("dollarprice").GetComponent<GUIText>().text = newsavedpoints.ToString();
				PlayerPrefs.SetInt("unlockedlevel3",1);
			}
			else
			{
				StartCoroutine(showwarningcoin());
			}
		}
		else if(clicktolocklevel==4)
		{
			savedpoints = PlayerPrefs.GetInt ("savedpoints");
			if(savedpoints>=level4price)
			{
				int newsavedpoints = savedpoints - level4price;
				PlayerPrefs.SetInt ("savedpoints",newsavedpoints);
				
				GameObject.Find ("dollarprice").GetComponent<GUIText>().text = newsavedpoints.ToString();
				PlayerPrefs.SetInt("unlockedlevel4",1);
			}
			else
			{
				StartCoroutine(showwarningcoin());
			}
		}
		// closepopupbuy also starts setlevellocker2, which rebuilds the level list from the flags
		// just written.
		closepopupbuy ();
	}
	
	/// <summary>
	/// Cancel closes the popup without spending anything; the level list still comes back through
	/// closepopupbuy.
	/// </summary>
	void buylevelno()
	{
		playbtnsound ();
		closepopupbuy ();
	}

	/// <summary>
	/// Disables the level back button while the confirm popup is open; setlevellocker enables it
	/// again when the list returns.
	/// </summary>
	void popupbuy()
	{
		btnlevelback.enabled = false;
		
		GameObject.Find ("unlocklevelpopup").GetComponent<Animation> () ["buyconfirmanim"].speed = 1.0F;
		GameObject.Find ("unlocklevelpopup").GetComponent<Animation> ().Play ();
	}

	/// <summary>
	/// Plays buyconfirmanim backward from its end, then starts the delayed refresh of the level
	/// list.
	/// </summary>
	void closepopupbuy()
	{

		GameObject.Find ("unlocklevelpopup").GetComponent<Animation> () ["buyconfirmanim"].speed = -1.0F;
		GameObject.Find ("unlocklevelpopup").GetComponent<Animation> () ["buyconfirmanim"].time =  GameObject.Find ("unlocklevelpopup").GetComponent<Animation> () ["buyconfirmanim"].length;
		GameObject.Find ("unlocklevelpopup").GetComponent<Animation> ().Play ();
		StartCoroutine(setlevellocker2());
	}

	/// <summary>
	/// Hides all six level buttons and deactivates the level panel while the confirm popup is up.
	/// </summary>
	void closelevelcontainer()
	{
		btnlevel2.enabled = false;
		btnlevel3.enabled = false;
		btnlevel4.enabled = false;
		btnlevel2locked.enabled = false;
		btnlevel3locked.enabled = false;
		btnlevel4locked.enabled = false;

		levelbgtex.gameObject.SetActive (false);
	}

	/// <summary>
	/// Subtracts level2price from the stored points, writes the new total and the unlock flag, and
	/// shows the level 2 button in its open state; buylevel3 and buylevel4 do the same for their
	/// levels.
	/// </summary>
	void buylevel2()
	{
		savedpoints = PlayerPrefs.GetInt ("savedpoints");
		int newsavedpoints = savedpoints - level2price;
		PlayerPrefs.SetInt ("savedpoints",newsavedpoints);
		
		GameObject.Find ("dollarprice").GetComponent<GUIText>().text = newsavedpoints.ToString();
		PlayerPrefs.SetInt("unlockedlevel2",1);
		btnlevel2.enabled = true;
		btnlevel2locked.enabled = false;
	}

	void buylevel3()
	{
		savedpoints = PlayerPrefs.GetInt ("savedpoints");
		int newsavedpoints = savedpoints - level3price;
		PlayerPrefs.SetInt ("savedpoints",newsavedpoints);
		
		GameObject.Find ("dollarprice").GetComponent<GUIText>().text = newsavedpoints.ToString();
		PlayerPrefs.SetInt("unlockedlevel3",1);
		btnlevel3.enabled = true;
		btnlevel3locked.enabled = false;
	}

	void buylevel4()
	{
		savedpoints = PlayerPrefs.GetInt ("savedpoints");
		int newsavedpoints = savedpoints - level4price;
		PlayerPrefs.SetInt ("savedpoints",newsavedpoints);
		
		GameObject.Find ("dollarprice").GetComponent<GUIText>().text = newsavedpoints.ToString();
		PlayerPrefs.SetInt("unlockedlevel4",1);
		btnlevel4.enabled = true;
		btnlevel4locked.enabled = false;
	}

	/// <summary>
	/// A stored 0 shows the On button and hides Off, and any other value does the reverse. That
	/// same 0 is what lets playbtnsound, btnnocoinsound and the highscore sound play.
	/// </summary>
	void showsettingbuttons()
	{
		int savedsound = PlayerPrefs.GetInt ("savedsound");
		int savedmusic = PlayerPrefs.GetInt ("savedmusic");

		if(savedsound==0)
		{
			btnsoundon.enabled = true;
			btnsoundoff.enabled = false;
		}
		else
		{
			btnsoundon.enabled = false;
			btnsoundoff.enabled = true;
		}

		if(savedmusic == 0)
		{
			btnmusicon.enabled = true;
			btnmusicoff.enabled = false;
		}
		else
		{
			btnmusicon.enabled = false;
			btnmusicoff.enabled = true;
		}
	}

	/// <summary>
	/// Opens settings by playing the settingpopup clip backward from a third of its length; a 3 s
	/// clip starts at 1 s and reaches its start after 1 s. It also deactivates the main buttons and
	/// slides the menu away with btnmenu played forward.
	/// </summary>
	void btnsettingpressed()
	{
		playbtnsound ();
		GameObject.Find ("settingpopup").GetComponent<Animation> () ["settingpopup"].speed = -1.0F;
		GameObject.Find ("settingpopup").GetComponent<Animation> () ["settingpopup"].time = GameObject.Find ("settingpopup").GetComponent<Animation> () ["settingpopup"].length / 3.0f;
		GameObject.Find ("settingpopup").GetComponent<Animation> ().Play ();


		btnstart.isActivated = false;
		btnsetting.isActivated = false;
		btnmore.isActivated = false;
		btngarage.isActivated = false;

		GameObject.Find ("MenuButtons").GetComponent<Animation> () ["btnmenu"].speed = 1.0F;
		GameObject.Find ("MenuButtons").GetComponent<Animation> ().Play ();
	}

	void showsettingpopup()
	{

	}

	 /// <summary>
	 /// Plays settingpopup forward at three times normal speed, so 3 s of clip pass in 1 s. It
	 /// re-activates the main buttons at once and reverses btnmenu to bring them back.
	 /// </summary>
	 void closesettingpressed()
	{
		playbtnsound ();
		GameObject.Find ("settingpopup").GetComponent<Animation> () ["settingpopup"].speed = 3.0f;
		GameObject.Find ("settingpopup").GetComponent<Animation> ().Play ();

		btnstart.isActivated = true;
		btnsetting.isActivated = true;
		btnmore.isActivated = true;
		btngarage.isActivated = true;

		GameObject.Find ("MenuButtons").GetComponent<Animation> () ["btnmenu"].speed = -1.0F;
		GameObject.Find ("MenuButtons").GetComponent<Animation> () ["btnmenu"].time = GameObject.Find ("MenuButtons").GetComponent<Animation> () ["btnmenu"].length;
		GameObject.Find ("MenuButtons").GetComponent<Animation> ().Play ();
	}

	/// <summary>
	/// Each of the four toggle handlers stores one value and calls showsettingbuttons, so the
	/// visible pair follows the stored setting straight away.
	/// </summary>
	void soundonclick()
	{
		PlayerPrefs.SetInt ("savedsound", 1);
		showsettingbuttons ();
	}
	void soundoffclick()
	{
		PlayerPrefs.SetInt ("savedsound", 0);
		showsettingbuttons ();
	}

	void musiconclick()
	{
		PlayerPrefs.SetInt ("savedmusic", 1);
		showsettingbuttons ();
	}

	void musicoffclick()
	{
		PlayerPrefs.SetInt ("savedmusic", 0);
		showsettingbuttons ();
	}

	//Highscore
	void sethighscore()
	{
		// "ishighscore" is a one-shot flag: when it is 1 the highscore sound plays (only if
		// "savedsound" is 0). It is cleared to 0 below, so a later load of this scene does not
		// repeat the sound.
		int newhighscore = PlayerPrefs.GetInt ("ishighscore");
		int savedhighscore  = PlayerPrefs.GetInt ("savedhighscore");
		GameObject.Find ("highscore").GetComponent<GUIText> ().text = savedhighscore.ToString ();

		if(newhighscore==1)
		{
			int savedsound = PlayerPrefs.GetInt ("savedsound");
			if(savedsound==0)
			{
				GameObject.Find ("highsound").GetComponent<AudioSource> ().Play ();
			}
		}

		PlayerPrefs.SetInt ("ishighscore", 0);

		StartCoroutine (sethighscoretxt ()); 
	}

	/// <summary>
	/// Pulses the highscore label: the font is 6% of screen width, then 5% after 0.2 s, then 4%
	/// after another 0.2 s. On a 1280-pixel screen that gives 76, 64 and 51 after truncation.
	/// </summary>
	IEnumerator sethighscoretxt()
	{
		GameObject.Find ("highscore").GetComponent <GUIText> ().fontSize = (int)(Screen.width * 0.06f);
		yield return new WaitForSeconds(0.2f);
		GameObject.Find ("highscore").GetComponent <GUIText> ().fontSize = (int)(Screen.width * 0.05f);

		yield return new WaitForSeconds(0.2f);
		GameObject.Find ("highscore").GetComponent <GUIText> ().fontSize = (int)(Screen.width * 0.04f);
	}

	/// <summary>
	/// Plays the btnclick audio source only when "savedsound" is 0; the setting is read from
	/// PlayerPrefs on every call.
	/// </summary>
	void playbtnsound()
	{
		int savedsound = PlayerPrefs.GetInt ("savedsound");
		if (savedsound == 0) {
			GameObject.Find ("btnclick").GetComponent<AudioSource> ().Play ();
		}

	}

	/// <summary>
	/// Waits 0.3 s so the failure sound starts after the warning label has begun to animate, and
	/// checks the sound setting only at that point.
	/// </summary>
	IEnumerator btnnocoinsound()
	{
		yield return new WaitForSeconds(0.3f);
		int savedsound = PlayerPrefs.GetInt ("savedsound");
		if (savedsound == 0)
		{
			GameObject.Find ("nocoinsound").GetComponent<AudioSource> ().Play ();
		}
	}
	
	/// <summary>
	/// Passes a fixed store address to Application.OpenURL.
	/// </summary>
	void moregames()
	{
		Application.OpenURL("https://itunes.apple.com/us/app/more-games/id0000000000?mt=8");
	}

	/// <summary>
	/// Logs Time.time, the number of seconds since the app started, when the app quits.
	/// </summary>
	void OnApplicationQuit() {
		
		Debug.Log("Application ending after " + Time.time + " seconds");
	}












}
