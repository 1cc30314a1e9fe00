/*
 * Creates and removes two popup windows on the scene's Canvas, each built from a prefab that is
 * picked once by language. Initailize must run before either create method, because it fills in
 * the canvas and prefab fields they use.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AdsWinController : MonoBehaviour {
	private static GameObject AdsWin;
	private static GameObject AdsWin2;
	private static GameObject canvas;
	private static GameObject AdsWinInstance;
	private static GameObject AdsWinInstance2;

	public static void Initailize()
	{
		canvas = GameObject.Find("Canvas");

		// Unity's null check also treats a destroyed object as false. The prefab therefore loads
		// only on the first call, and a later language change keeps the first choice.
		if(AdsWin == false)
		{
			string AdsWinStr = DataController.langCode == "Korean" ? "Prefabs/AdsWin" : "Prefabs/AdsWinEng";
			AdsWin = Resources.Load<GameObject>(AdsWinStr);
		}

		if(AdsWin2 == false)
		{
			string AdsWin2Str = DataController.langCode == "Korean" ? "Prefabs/AdsWin2" : "Prefabs/AdsWin2Eng";
			AdsWin2 = Resources.Load<GameObject>(AdsWin2Str);

			print("DataController.langCode : " + DataController.langCode);
			print("AdsWin2Str : " + AdsWin2Str);
		}
	}

	public static void CreateAdsWin()
	{
		// At most one instance exists at a time; after Destroy the field compares false again, so
		// the next call makes a fresh one.
		if(AdsWinInstance == false)
		{
			AdsWinInstance = Instantiate(AdsWin); 
		}
		else
		{
			
		}
		AdsWinInstance.transform.SetParent(canvas.transform, false);
	}

	public static void DestoryJellyWin()
	{
		Destroy(AdsWinInstance);
	}

	public static void CreateAdsWin2()
	{
		if(AdsWinInstance2 == false)
		{
			AdsWinInstance2 = Instantiate(AdsWin2); 
		}
		else
		{
			
		}
		AdsWinInstance2.transform.SetParent(canvas.transform, false);
	}

	public static void DestoryWin2()
	{
		Destroy(AdsWinInstance2);
	}
}
