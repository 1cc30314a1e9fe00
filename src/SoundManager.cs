/*
 * Plays short sound effects through one shared AudioSource. Callers reach it through GetInstance,
 * which reuses the scene's SoundManager or creates one on demand, and then call a play method.
 * Each play method loads its clip from Resources, sets it on AS, and plays it only if the saved
 * "soundStatus" preference is "on". Because every method reuses AS, starting one effect replaces
 * whatever clip was set before.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public static SoundManager instance;
	public AudioSource AS;

	/// <summary>
	/// Finds the instance lazily: first the cached static, then any SoundManager already in the
	/// scene, and only if neither exists a new GameObject carrying this component. Later calls
	/// return the cached one.
	/// </summary>
	public static SoundManager GetInstance()
	{
		if (instance == null)
		{
			instance = FindObjectOfType<SoundManager>();
		}
		
		if (instance == null)
		{
			GameObject container = new GameObject("SoundManager");
			instance = container.AddComponent<SoundManager>();
		}
		
		return instance;
	}

	// Use this for initialization
	void Start () {

		AS.GetComponent<AudioSource > ();

	}

	public void WaterDropPlay()
	{
		// The clip is set even when sound is off. A missing "soundStatus" key reads as "off", so
		// nothing plays until the player switches sound on.
		AS.clip = Resources.Load<AudioClip>("Sounds/WaterDrop");

		if (PlayerPrefs.GetString ("soundStatus", "off") == "on") {
			AS.Play ();
		}
	}
	public void ToolSound()
	{
		AS.clip = Resources.Load<AudioClip>("Sounds/Tools");

		if (PlayerPrefs.GetString ("soundStatus", "off") == "on") {
			AS.Play ();
		}
	}
	public void BugSound()
	{
		AS.clip = Resources.Load<AudioClip>("Sounds/Bugs");

		if (PlayerPrefs.GetString ("soundStatus", "off") == "on") {
			AS.Play ();
		}
	}
	public void MtsSound()
	{
		AS.clip = Resources.Load<AudioClip>("Sounds/Mountains");

		if (PlayerPrefs.GetString ("soundStatus", "off") == "on") {
			AS.Play ();
		}
	}
	public void FailSound()
	{
		AS.clip = Resources.Load<AudioClip>("Sounds/Fail");

		if (PlayerPrefs.GetString ("soundStatus", "off") == "on") {
			AS.Play ();
		}
	}
	public void WinCloseSound()
	{
		AS.clip = Resources.Load<AudioClip>("Sounds/WinClose");

		if (PlayerPrefs.GetString ("soundStatus", "off") == "on") {
			AS.Play ();
		}
	}
	public void JellyBeeSound()
	{
		AS.clip = Resources.Load<AudioClip>("Sounds/JellyBee");

		if (PlayerPrefs.GetString ("soundStatus", "off") == "on") {
			AS.Play ();
		}
	}

	public void AddSound()
	{
		AS.clip = Resources.Load<AudioClip>("Sounds/Add");

		if (PlayerPrefs.GetString ("soundStatus", "off") == "on") {
			AS.Play ();
		}
	}

	public void RoyalWaterDropPlay()
	{
		AS.clip = Resources.Load<AudioClip>("Sounds/WaterDropSEQ");

		if (PlayerPrefs.GetString ("soundStatus", "off") == "on") {
			AS.Play ();
		}
	}
	public void SingleCoinPlay()
	{
		AS.clip = Resources.Load<AudioClip>("Sounds/Coin01");

		if (PlayerPrefs.GetString ("soundStatus", "off") == "on") {
			AS.Play ();
		}
	}

	public void MultiCoinPlay()
	{
		AS.clip = Resources.Load<AudioClip>("Sounds/Coin02");

		if (PlayerPrefs.GetString ("soundStatus", "off") == "on") {
			AS.Play ();
		}
	}

	public void ClickPlay()
	{
		AS.clip = Resources.Load<AudioClip>("Sounds/Click");

		if (PlayerPrefs.GetString ("soundStatus", "off") == "on") {
			AS.Play ();
		}
	}

}
