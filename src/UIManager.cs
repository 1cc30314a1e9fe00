/*
 * Shows the player's currencies and income rates as text every frame, reading each value from
 * DataController and shortening large numbers with GetThousandCommaText. Start picks the unit
 * suffixes once by language, and Update joins them to the formatted numbers.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour {

	public Text goldDisplayer;
	public Text cashDisplayer;
	public Text jellyDisplayer;
	public Text refinedHoneyDisplayer;
	public Text goldPerClickDisplayer;
	public Text goldPerSecDisplayer;

	/// <summary>
	/// Suffixes for the cash, per-click and per-second labels. Unity runs Start before the first
	/// Update, so they are set before Update uses them.
	/// </summary>
	string unitTxt1, unitTxt2, unitTxt3;

	/// <summary>
	/// Sets the units in Start, once DataController.Awake has set DataController.langCode.
	/// </summary>
	void Start () {
		unitTxt1 = DataController.langCode == "Korean" ? "원" : "$"; 
		unitTxt2 = DataController.langCode == "Korean" ? "g/클릭" : "g/click"; 
		unitTxt3 = DataController.langCode == "Korean" ? "g/초" : "g/sec"; 
	}


	void Update () {
		// A blank formatted value shows as "0". Gold always ends in "g", cash takes unitTxt1, and
		// jelly and refined honey get no suffix.
		goldDisplayer.text = "" + (GetThousandCommaText(DataController.GetInstance ().GetGold()).ToString() == "" ? "0" : GetThousandCommaText(DataController.GetInstance ().GetGold()).ToString()) + "g";
		cashDisplayer.text = "" + (GetThousandCommaText(DataController.GetInstance ().GetTCash()).ToString() == "" ? "0" : GetThousandCommaText(DataController.GetInstance ().GetTCash()).ToString()) + unitTxt1;
		jellyDisplayer.text = "" + (GetThousandCommaText(DataController.GetInstance ().GetJelly()).ToString() == "" ? "0" : GetThousandCommaText(DataController.GetInstance ().GetJelly()).ToString());
		refinedHoneyDisplayer.text = "" + (GetThousandCommaText(DataController.GetInstance ().GetRefinedHoney()).ToString() == "" ? "0" : GetThousandCommaText(DataController.GetInstance ().GetRefinedHoney()).ToString());

		// Rate lines get a leading "+"; for example, 25 gold per second in English reads
		// "+25g/sec".
		goldPerClickDisplayer.text =  "+" + (GetThousandCommaText(DataController.GetInstance ().GetGoldPerClick()).ToString() == "" ? "0" : GetThousandCommaText(DataController.GetInstance ().GetGoldPerClick()).ToString()) + unitTxt2;
		goldPerSecDisplayer.text = "+" + (GetThousandCommaText(DataController.GetInstance ().GetGoldPerSec()).ToString() == "" ? "0" : GetThousandCommaText(DataController.GetInstance ().GetGoldPerSec()).ToString()) + unitTxt3;

	}

	/// <summary>
	/// Splits a value into four-digit groups, and every group but the last ends with a marker from
	/// ch1 to ch6 and a space. In the custom format, # prints a digit only when one exists, while
	/// letters and spaces print as written. There is no decimal point, so fractions are rounded to
	/// a whole number.
	/// </summary>
	public string GetThousandCommaText(decimal data){

		string ch1 = DataController.langCode == "Korean" ? "a" : "a"; 
		string ch2 = DataController.langCode == "Korean" ? "b" : "b"; 
		string ch3 = DataController.langCode == "Korean" ? "c" : "c"; 
		string ch4 = DataController.langCode == "Korean" ? "d" : "d"; 
		string ch5 = DataController.langCode == "Korean" ? "e" : "e"; 
		string ch6 = DataController.langCode == "Korean" ? "f" : "f";
		
		string result;

		// Values below 9999, including negatives, print as plain digits. Exactly 9999 matches no
		// range and reaches the final else, which prints it the same way.
		if (data < 9999) 
		{
			result = string.Format ("{0:####}", data);
		
		} 
		else if (data > 9999 && data <= 99999999) 
		{
			result = string.Format("{0:####"+ch1+" ####}", data);
		} 
		else if (data > 99999999 && data <= 999999999999) 
		{
			// For example, 123456789 fills twelve placeholders from the right, giving "1b 2345a
			// 6789".
			result = string.Format("{0:####"+ch2+" ####"+ch1+" ####}", data);
		} 
		else if (data > 999999999999 && data <= 9999999999999999) 
		{
			result = string.Format("{0:####"+ch3+" ####"+ch2+" ####"+ch1+" ####}", data);
		} 
		else if (data > 9999999999999999 && data <= 99999999999999999999.99m) 
		{
			result = string.Format("{0:####"+ch4+" ####"+ch3+" ####"+ch2+" ####"+ch1+" ####}", data);
		} 
		else if (data > 99999999999999999999.99m && data <= 999999999999999999999999.00m) 
		{
			result = string.Format("{0:####"+ch5+" ####"+ch4+" ####"+ch3+" ####"+ch2+" ####"+ch1+" ####}", data);
		} 
		else if (data > 999999999999999999999999.00m && data <= 9999999999999999999999999999m) 
		{
			result = string.Format("{0:####"+ch6+" ####"+ch5+" ####"+ch4+" ####"+ch3+" ####"+ch2+" ####"+ch1+" ####}", data);
		} 
		else
		{
			result = string.Format ("{0:####}", data);
		}
		
		// With only # placeholders, zero formats as an empty string, so it is replaced by "0".
		if (result == "") {
			result = "0";
		}
		
		return result;
	}
}
