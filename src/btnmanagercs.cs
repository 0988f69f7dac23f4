using UnityEngine;

public class btnmanagercs : MonoBehaviour 
{

// Use this for initialization
void Start () 
	{
    
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	}



public void btnclose()
	{
		// add the distance of this run to the total
		float kmpassed = PlayerPrefs.GetFloat("kmpassed"); 
		float totalkm = PlayerPrefs.GetFloat("totalkm"); 
		// Adds this run's saved distance onto the stored lifetime total; a missing key reads as 0,
		// so the first run starts from zero.
		PlayerPrefs.SetFloat ("totalkm",kmpassed + totalkm);
		
		Application.LoadLevel("garagescene");
		}
		
	private void btnreset()
		{
		GameObject tempcar = GameObject.FindWithTag("Player").gameObject;
		// Lifts the car 3 units and shifts it 1 on x from where it is, not back to a checkpoint.
		tempcar.transform.position = new Vector3(tempcar.transform.position.x + 1,tempcar.transform.position.y + 3,tempcar.transform.position.z);
		}
		
		
}
