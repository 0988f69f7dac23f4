using UnityEngine;

public class loadingcs : MonoBehaviour
{

	// Sent by the mode buttons of the garage once the level and mode are saved.
	void LoadNextLevel()
	{
		int templevel = PlayerPrefs.GetInt("selectedlevel");
		// 0 means the mode popup was opened from the start button and no level was picked: level 1,
		// the one that is never locked.
		if (templevel == 0)
		{
			templevel = 1;
		}
		Application.LoadLevel("level" + templevel);
	}

}
