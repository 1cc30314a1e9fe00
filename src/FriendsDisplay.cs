/*
 * Shows scene objects that match saved purchases. For each saved level above 0, it activates the
 * Canvas child with the same name among friends F0–F5, tools T1–T8 and mountains M1–M6. It also
 * shows the sound-on or sound-off object from the soundStatus key, which defaults to off, and
 * swaps the BeeHive image for HiveBox once HiveBox_level is above 0. Purchased items are only
 * activated here.
 */
using UnityEngine;
using UnityEngine.UI;

public class FriendsDisplay : MonoBehaviour 
{
    object canvas;
	
	public void DisplayImgReload()
    {
        GameObject go;
        // The loop bounds fix the ids: F0 to F5 here, then T1 to T8 and M1 to M6 below. A level
        // key outside these ranges is never read.
        for (int i = 0; i < 6; i++)
        {
            if (PlayerPrefs.GetInt("F" + i + "_level") > 0)
            {
                go = GameObject.Find("Canvas").transform.Find("F" + i).gameObject;
                if (go != null)
                {
                    go.SetActive(true);
                }
                else
                {

                }
            }
        }



        for (int i = 1; i < 9; i++)
        {
            if (PlayerPrefs.GetInt("T" + i + "_level") > 0)
            {
                go = GameObject.Find("Canvas").transform.Find("T" + i).gameObject;
                if (go != null)
                {
                    go.SetActive(true);
                }
                else
                {

                }
            }
        }

        var goOn = GameObject.Find("Canvas").transform.Find("SoundOnObj").gameObject;
        var goOff = GameObject.Find("Canvas").transform.Find("SoundOffObj").gameObject;
       
        // Any saved value other than "on", or a missing key, shows the sound-off object.
        if (PlayerPrefs.GetString("soundStatus", "off") == "on")
        {

            goOn.SetActive(true);
            goOff.SetActive(false);
        }
        else
        {

            goOn.SetActive(false);
            goOff.SetActive(true);
        }

        if (PlayerPrefs.GetInt("HiveBox_level") > 0)
        {
            if (GameObject.Find("1_Top/BackImage/HiveBox").gameObject != null)
            {
                GameObject hiveboxgo = GameObject.Find("1_Top/BackImage/HiveBox").gameObject;
                GameObject beehivego = GameObject.Find("1_Top/BackImage/BeeHive").gameObject;

                // The swap happens only while HiveBox is still inactive, so a repeat call leaves
                // both objects as they are.
                if (!hiveboxgo.activeSelf)
                {
                    hiveboxgo.SetActive(true);
                    beehivego.SetActive(false);
                }
                else
                {

                }


            }
        }
        else
        {
            //do nothing
        }


        for (int i = 1; i <7; i++)
        {
            if (PlayerPrefs.GetInt("M" + i + "_level") > 0)
            {
                go = GameObject.Find("Canvas").transform.Find("M" + i).gameObject;
                if (go != null)
                {
                    go.SetActive(true);
                }
                else
                {

                }
            }
        }
    }


}
