/*
 * Shows a short-lived message. GetInstance finds or creates the one controller, and CreateMsgText
 * writes text into the MsgText label, enables it and schedules disableText to hide it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MsgTextController : MonoBehaviour
{
    public GameObject MsgTextObject;
    public Text MsgText;
    public static MsgTextController instance;

    //////////////////////////////////////////////////////////////////////////////////
    public static MsgTextController GetInstance()
	{
		// A controller already in the scene is preferred. A new object is created only when none
		// is found.
		if(instance == null) {
			instance = FindObjectOfType<MsgTextController>();

			if(instance == null) {
				GameObject go = new GameObject("MsgTextController");
				instance = go.AddComponent<MsgTextController>();
			}
		}

		return instance;
	}
    //////////////////////////////////////////////////////////////////////////////////
    public void CreateMsgText(string _text)
    {
        MsgTextObject = GameObject.Find("MsgTextObject");
        MsgText.GetComponent<Text>().text = _text;
        MsgText.GetComponent<Text>().enabled = true;
        // An earlier message's pending disableText would hide this one early.
        CancelInvoke("disableText");
        // The default display time is 2.5 seconds.
        Invoke("disableText", 2.5f);
    }

    public void CreateMsgText(string  dispalyText, float displayTme)
    {
        MsgTextObject = GameObject.Find("MsgTextObject");
        MsgText.GetComponent<Text>().text = dispalyText;
        MsgText.GetComponent<Text>().enabled = true;
        CancelInvoke("disableText");
        // Same as the one-argument form, with a caller-chosen display time in seconds.
        Invoke("disableText", displayTme);
    }

    void disableText()
    {
        MsgText.GetComponent<Text>().enabled = false;
    }
}
