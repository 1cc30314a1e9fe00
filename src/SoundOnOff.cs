/*
 * Flips the saved "soundStatus" preference between "on" and "off" and shows the matching icon
 * under the Canvas.
 */
using UnityEngine;

public class SoundOnOff : MonoBehaviour {
	
	private GameObject SoundOnObj;
	private GameObject SoundOffObj;


	public void SoundOnOffSwitch()
	{
		// transform.Find is used because it also finds inactive children, and one of the two icons
		// is inactive after each toggle.
		SoundOnObj = GameObject.Find("Canvas").transform.Find("SoundOnObj").gameObject;
		SoundOffObj = GameObject.Find("Canvas").transform.Find("SoundOffObj").gameObject;

		if (PlayerPrefs.GetString ("soundStatus", "off") == "on") {
			SoundOnObj.SetActive(false);
			SoundOffObj.SetActive(true);
			PlayerPrefs.SetString("soundStatus", "off");
		}else{
			SoundOnObj.SetActive(true);
			SoundOffObj.SetActive(false);
			PlayerPrefs.SetString("soundStatus", "on");
		}

	}

	public void SoundDisplayer (){
	}

}
