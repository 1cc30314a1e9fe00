/*
 * Grants in-game rewards for watching rewarded Unity Ads, with fallbacks when no ad is shown.
 * ShowAds and ShowAds2 each close their window, then show an ad only while the saved "AdsCount" is
 * below AdsCounts and an ad is ready; otherwise they go to NoAdsCount or NoAdsCount2. A finished
 * view pays the full reward and increments "AdsCount", while a skip or failure pays one refined
 * honey through AdsFailed. Rewards go to DataController and are announced with floating text, a
 * message and a coin sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class UnityAds : MonoBehaviour
{
	private string gameId = "YOUR_GAME_ID";

	public string placementId = "rewardedVideo";

	/// <summary>
	/// An ad from ShowAds pays 1 jelly and 2 refined honey, and one from ShowAds2 pays 3 refined
	/// honey. The no-ad fallbacks pay 1 refined honey.
	/// </summary>
	private int jellyRewardAmount = 1;
	private int refinedHoneyRewardAmount = 2;
	private int refinedHoneyRewardAmountLevel = 3;
	private int refinedHoneyRewardAmountNoAds = 1;

	/// <summary>
	/// This limit is compared with the stored "AdsCount", and both show methods share that one
	/// counter.
	/// </summary>
	private int AdsCounts = 12;

	private void Awake(){
		if(Advertisement.isSupported)
		{
			// The second argument turns on test mode.
			Advertisement.Initialize(gameId,true);
		}
	}

	public void ShowAds()
	{
		AdsWinController.DestoryJellyWin ();

		var options = new ShowOptions { resultCallback = HandleShowResult };
		
		// GetInt returns 0 for a missing key, so with AdsCounts at 12, stored counts 0 through 11
		// let an ad show.
		if(PlayerPrefs.GetInt ("AdsCount") < AdsCounts){
			if (Advertisement.IsReady ()) {
				Advertisement.Show (placementId, options);
			} else {
				NoAdsCount ();
			}
		}else{
			NoAdsCount();
		}
	}

	private void HandleShowResult(ShowResult result)
	{

		string ch1 = DataController.langCode == "Korean" ? "순수꿀 +" : "Pure Honey +"; 
		string ch2 = DataController.langCode == "Korean" ? "개와 \n로얄젤리 +" : "\n & Royal Jelly +"; 
		string ch3 = DataController.langCode == "Korean" ? "개 획득!!" : "\n are Achieved!!"; 
		
		string ch4 = DataController.langCode == "Korean" ? "광고가 중간에 스킵되었습니다.\n 계속될경우, 개발자에 문의하세요~" : "Ads is skipped!!\n If it continues, send email to me, please!!"; 
		string ch5 = DataController.langCode == "Korean" ? "광고보기에 실패하였습니다. \n 계속될경우, 개발자에 문의하세요~" : "Ads is Failed!! \n If it continues, send email to me, please!!"; 

		string ch6 = DataController.langCode == "Korean" ? "광고시청 횟수 초과!!(매일 AM 12시 초기화) \n과도한 광고시청은 정신 건강에 \n해로울 수 있습니다~ ^^; \n\n순수꿀 +" : "Excess Ads daily view count!!(Daily AM 12 Reset) \nToo much Ads Watching \nis might be harm. ^^; \n\nPure Honey +"; 
		string ch7 = DataController.langCode == "Korean" ? "개를 획득했습니다!!" : "are Achieved!!"; 

		// Only a finished view counts toward the limit. For example, a finish at count 11 stores
		// 12, and the next ShowAds call goes straight to NoAdsCount.
		if(result == ShowResult.Finished)
		{
			DataController.GetInstance().AddJelly(jellyRewardAmount);
			DataController.GetInstance().AddRefinedHoney(refinedHoneyRewardAmount);

			// With the current amounts, the floating text is "+2" over "+1", and the English
			// message reads "Pure Honey +2 & Royal Jelly +1 are Achieved!!" across three lines.
			FloatingTextController.CreateFloatingText2( "+"+refinedHoneyRewardAmount + "\n"+"+"+jellyRewardAmount);
			MsgTextController.GetInstance().CreateMsgText(ch1+refinedHoneyRewardAmount+ch2+jellyRewardAmount+ch3);

			SoundManager.GetInstance().MultiCoinPlay();

			int adscnt = PlayerPrefs.GetInt ("AdsCount") + 1;
			PlayerPrefs.SetInt ("AdsCount",adscnt);
		}
		else if(result == ShowResult.Skipped)
		{
			// Skips and failures still pay one refined honey through AdsFailed, which posts its
			// own message before this explanation.
			AdsFailed ();
			MsgTextController.GetInstance().CreateMsgText(ch4);
		}
		else if(result == ShowResult.Failed)
		{
			AdsFailed ();
			MsgTextController.GetInstance().CreateMsgText(ch5);
		}
	}

	/// <summary>
	/// Grants the fallback honey without showing an ad or changing "AdsCount".
	/// </summary>
	public void NoAds()
	{
		AdsWinController.DestoryJellyWin ();

		string ch1 = DataController.langCode == "Korean" ? "순수꿀 +" : "Pure Honey +"; 
		string ch2 = DataController.langCode == "Korean" ? "개를 획득했습니다!!" : " is Achieved!!"; 
		string ch3 = DataController.langCode == "Korean" ? "광고가 중간에 스킵되었습니다.\n 계속될경우, 개발자에 문의하세요~" : "Ads is skipped!!\n If it continues, send email to me, please!!"; 
		string ch4 = DataController.langCode == "Korean" ? "광고보기에 실패하였습니다. \n 계속될경우, 개발자에 문의하세요~" : "Ads is Failed!! \n If it continues, send email to me, please!!"; 
		
		string ch5 = DataController.langCode == "Korean" ? "광고시청 횟수 초과!!(매일 AM 12시 초기화) \n과도한 광고시청은 정신 건강에 \n해로울 수 있습니다~ ^^; \n\n순수꿀 +" : "Excess Ads daily view count!!(Daily AM 12 Reset) \nToo much Ads Watching \nis might be harm. ^^; \n\nPure Honey +"; 
		string ch6 = DataController.langCode == "Korean" ? "개를 획득했습니다!!" : "are Achieved!!"; 

		DataController.GetInstance().AddRefinedHoney(refinedHoneyRewardAmountNoAds);
		FloatingTextController.CreateFloatingText2( "+"+refinedHoneyRewardAmountNoAds);
		MsgTextController.GetInstance().CreateMsgText(ch1+refinedHoneyRewardAmountNoAds+ch2);
		SoundManager.GetInstance().SingleCoinPlay();
	}


	/// <summary>
	/// Pays the skip or failure fallback: one refined honey, with its own message and coin sound.
	/// The amount is fixed at 1 here rather than read from a field.
	/// </summary>
	public void AdsFailed()
	{
		AdsWinController.DestoryJellyWin ();

		string ch1 = DataController.langCode == "Korean" ? "순수꿀 +1개를 획득했습니다!!" : "Pure Honey +1 is Achieved!!"; 

		DataController.GetInstance().AddRefinedHoney(1);
		FloatingTextController.CreateFloatingText2( "+1");
		MsgTextController.GetInstance().CreateMsgText(ch1);
		SoundManager.GetInstance().SingleCoinPlay();
	}

	/// <summary>
	/// Runs both when the limit is reached and when no ad is ready. It grants
	/// refinedHoneyRewardAmountNoAds and appends that amount to the limit notice.
	/// </summary>
	public void NoAdsCount()
	{
		AdsWinController.DestoryJellyWin ();

		string ch3 = DataController.langCode == "Korean" ? "광고시청 횟수 초과!!(매일 AM 12시 초기화) \n과도한 광고시청은 정신 건강에 \n해로울 수 있습니다~ ^^; \n\n순수꿀 +" : "Excess Ads daily view count!!(Daily AM 12 Reset) \nToo much Ads Watching \nis might be harm. ^^; \n\nPure Honey +"; 
		string ch4 = DataController.langCode == "Korean" ? "개를 획득했습니다!!" : "are Achieved!!"; 

		DataController.GetInstance().AddRefinedHoney(refinedHoneyRewardAmountNoAds);
		FloatingTextController.CreateFloatingText2( "+"+refinedHoneyRewardAmountNoAds);
		MsgTextController.GetInstance().CreateMsgText(ch3+refinedHoneyRewardAmountNoAds+ch4);
		SoundManager.GetInstance().SingleCoinPlay();
	}



	/// <summary>
	/// Uses the same gate as ShowAds, but closes the second window and sends the result to
	/// HandleShowResult2, so both flows draw on the one "AdsCount" limit.
	/// </summary>
	public void ShowAds2()
	{
		AdsWinController.DestoryWin2 ();
		
		var options = new ShowOptions { resultCallback = HandleShowResult2 };

		if(PlayerPrefs.GetInt ("AdsCount") < AdsCounts){
			if (Advertisement.IsReady ()) {
				Advertisement.Show (placementId, options);
			} else {
				NoAdsCount2 ();
			}
		}else{
			NoAdsCount2();
		}
	}
	
	private void HandleShowResult2(ShowResult result)
	{
		
		string ch1 = DataController.langCode == "Korean" ? "광고가 중간에 스킵되었습니다.\n 계속될경우, 개발자에 문의하세요~" : "Ads is skipped!!\n If it continues, send email to me, please!!"; 
		string ch2 = DataController.langCode == "Korean" ? "광고보기에 실패하였습니다. \n 계속될경우, 개발자에 문의하세요~" : "Ads is Failed!! \n If it continues, send email to me, please!!"; 

		
		// A finished view pays refinedHoneyRewardAmountLevel (3) refined honey and no jelly, and
		// counts toward the limit as in the first flow.
		if(result == ShowResult.Finished)
		{
			string ch3 = DataController.langCode == "Korean" ? "순수꿀 +" : "Pure Honey +"; 
			string ch4 = DataController.langCode == "Korean" ? "개를 획득했습니다!!" : " are Achieved!!"; 

			DataController.GetInstance().AddRefinedHoney(refinedHoneyRewardAmountLevel);
			FloatingTextController.CreateFloatingText2( "+"+refinedHoneyRewardAmountLevel);
			MsgTextController.GetInstance().CreateMsgText(ch3+refinedHoneyRewardAmountLevel+ch4);
			
			SoundManager.GetInstance().MultiCoinPlay();

			int adscnt = PlayerPrefs.GetInt ("AdsCount") + 1;
			PlayerPrefs.SetInt ("AdsCount",adscnt);

		}
		else if(result == ShowResult.Skipped)
		{
			AdsFailed ();
			MsgTextController.GetInstance().CreateMsgText(ch1);
		}
		else if(result == ShowResult.Failed)
		{
			AdsFailed ();
			MsgTextController.GetInstance().CreateMsgText(ch2);
		}
	}
	
	/// <summary>
	/// No-ad fallback for the second flow: it grants 1 refined honey and leaves "AdsCount"
	/// unchanged.
	/// </summary>
	public void NoAds2()
	{
		AdsWinController.DestoryWin2 ();

		string ch1 = DataController.langCode == "Korean" ? "순수꿀 +" : "Pure Honey +"; 
		string ch2 = DataController.langCode == "Korean" ? "개를 획득했습니다!!" : " is Achieved!!"; 
		
		DataController.GetInstance().AddRefinedHoney(refinedHoneyRewardAmountNoAds);
		FloatingTextController.CreateFloatingText2( "+"+refinedHoneyRewardAmountNoAds);
		MsgTextController.GetInstance().CreateMsgText(ch1+refinedHoneyRewardAmountNoAds+ch2);
		SoundManager.GetInstance().SingleCoinPlay();
	}

	/// <summary>
	/// Handles the limit or not-ready case for ShowAds2 and matches NoAdsCount except for the
	/// window it closes.
	/// </summary>
	public void NoAdsCount2()
	{
		AdsWinController.DestoryWin2 ();

		string ch3 = DataController.langCode == "Korean" ? "광고시청 횟수 초과!!(매일 AM 12시 초기화) \n과도한 광고시청은 정신 건강에 \n해로울 수 있습니다~ ^^; \n\n순수꿀 +" : "Excess Ads daily view count!!(Daily AM 12 Reset) \nToo much Ads Watching \nis might be harm. ^^; \n\nPure Honey +"; 
		string ch4 = DataController.langCode == "Korean" ? "개를 획득했습니다!!" : "are Achieved!!"; 
		
		DataController.GetInstance().AddRefinedHoney(refinedHoneyRewardAmountNoAds);
		FloatingTextController.CreateFloatingText2( "+"+refinedHoneyRewardAmountNoAds);
		MsgTextController.GetInstance().CreateMsgText(ch3+refinedHoneyRewardAmountNoAds+ch4);
		SoundManager.GetInstance().SingleCoinPlay();

	}

}
