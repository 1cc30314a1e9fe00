/*
 * Button handlers for the popup windows, the help page and the ending screens: each plays a sound
 * and shows or hides a Canvas child whose name depends on the language. Showing the help page or
 * the ending button also saves a flag with value 1 the first time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Clicking manager class
/// </summary>
public class ClickManager : MonoBehaviour
{
	public void AdsWinOpen()
	{

		// Unlike AdsWinOpen2, this handler also removes the royal jelly image.
		AdsWinController.CreateAdsWin();
		RoyalJellyController.DestoryJellyImg();
		SoundManager.GetInstance().JellyBeeSound();
	}

	public void AdsWinOpen2()
	{
		
		AdsWinController.CreateAdsWin2();
		SoundManager.GetInstance().JellyBeeSound();
	}

	public void HelpPageShow()
	{
		SoundManager.GetInstance().ClickPlay();
		// The flag is written once and left unchanged afterwards, recording that the page has been
		// opened.
		if(!PlayerPrefs.HasKey("HelpPage"))
		{
			PlayerPrefs.SetInt("HelpPage", 1);
		}

		GameObject help;
		string helpStr = DataController.langCode=="Korean" ? "HelpPage" : "HelpPageEng";
		// Transform.Find searches direct children, including inactive ones that GameObject.Find
		// would skip, so the hidden page can be found; Canvas itself must be active.
		help = GameObject.Find("Canvas").transform.Find(helpStr).gameObject;

		if(help.activeSelf == false)
		{
			help.SetActive(true);
		}
		else
		{
			
		}
	}

	public void HelpPageHide()
	{
		SoundManager.GetInstance().ClickPlay();
		GameObject help;
		string helpStr = DataController.langCode=="Korean" ? "HelpPage" : "HelpPageEng";
		help = GameObject.Find("Canvas").transform.Find(helpStr).gameObject;

		if(help.activeSelf == true)
		{
			help.SetActive(false);
		}
		else
		{
			
		}

		// The close sound plays after the click sound, even when the page was already hidden.
		SoundManager.GetInstance().WinCloseSound();
	}

	public void EndingBtnShow()
	{
		SoundManager.GetInstance().ClickPlay();
		if(!PlayerPrefs.HasKey("Ending"))
		{
			PlayerPrefs.SetInt("Ending", 1);
		}

		GameObject endingBtn;
		string helpStr = "Btn_Ending";
		endingBtn = GameObject.Find("Canvas").transform.Find(helpStr).gameObject;

		if(endingBtn.activeSelf == false)
		{
			endingBtn.SetActive(true);
		}
		else
		{
			
		}
	}

	public void EndingPageShow()
	{
		SoundManager.GetInstance().ClickPlay();
		GameObject endingPage;
		string endingStr = DataController.langCode=="Korean" ? "Img_Ending" : "Img_Ending_Eng";
		endingPage = GameObject.Find("Canvas").transform.Find(endingStr).gameObject;

		if(endingPage.activeSelf == false)
		{
			endingPage.SetActive(true);
		}
		else
		{
			
		}
	}

	public void EndingPageHide()
	{
		SoundManager.GetInstance().ClickPlay();
		GameObject endingPage;
		string endingStr = DataController.langCode=="Korean" ? "Img_Ending" : "Img_Ending_Eng";
		endingPage = GameObject.Find("Canvas").transform.Find(endingStr).gameObject;

		if(endingPage.activeSelf == true)
		{
			endingPage.SetActive(false);
		}
		else
		{
			
		}

		SoundManager.GetInstance().WinCloseSound();
	}
}
