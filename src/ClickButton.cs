/*
 * Handles the main tap: it adds a bonus from the saved hive box level to the gold per click,
 * doubles the sum while refined honey is active, credits it, and shows the amounts as floating
 * text in Korean or English number units. A second handler wipes all saved data and reloads the
 * first scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

/// <summary>
/// Clicking manager class
/// </summary>
public class ClickButton : MonoBehaviour
{
    public void OnClick()
    {
		decimal totalAdditionMoney = 0;
		decimal additionDecmal = 0.00m;
		decimal additionMoney = 0; 

		if(PlayerPrefs.HasKey("HiveBox_level"))
		{
			// Decimal division keeps the fraction, so level 5 gives 0.05; with no saved level the
			// bonus rate stays zero.
			additionDecmal = PlayerPrefs.GetInt("HiveBox_level") / 100.00m;

		}

		// The bonus is rounded to a whole amount, so 200 per tap at 0.05 gives 10; decimal
		// Math.Round sends midpoints to the even number, so 12.5 becomes 12.
		additionMoney = Math.Round( DataController.GetInstance().GetGoldPerClick() * additionDecmal);

		string additionStr = DataController.langCode=="Korean" ? "\n(양봉꿀 +" : "\n(Add Honey +";
		if(DataController.RefinedHoneyStatus == true)
		{
			// While refined honey is active the whole sum is doubled on AddGold: 200 per tap with
			// bonus 10 adds (200 + 10) * 2 = 420, as the text shows 400 and 20.
			totalAdditionMoney = DataController.GetInstance().GetGoldPerClick() + additionMoney;
			DataController.GetInstance().AddGold(totalAdditionMoney * 2);
			FloatingTextController.CreateFloatingText("+" + GetThousandCommaText(DataController.GetInstance().GetGoldPerClick() * 2) + additionStr + GetThousandCommaText(additionMoney*2) + ")");
		}
		else
		{
			totalAdditionMoney = DataController.GetInstance().GetGoldPerClick() + additionMoney;
			DataController.GetInstance().AddGold(totalAdditionMoney);
			FloatingTextController.CreateFloatingText("+" + GetThousandCommaText(DataController.GetInstance().GetGoldPerClick()) + additionStr + GetThousandCommaText(additionMoney) + ")");
		}

        SoundManager.GetInstance().WaterDropPlay();
    }

    void DestroyObj()
    {
		
    }

	public void OnClickInit2()
	{
		// Clears every PlayerPrefs key, then reloads the scene at build index 0 so the game starts
		// over.
		PlayerPrefs.DeleteAll();
		SceneManager.LoadScene(0);
	}

	/// <summary>
	/// Splits an amount into four-digit groups with myriad units (만, 억, 조 and so on); the branch
	/// decides how many unit separators the format holds.
	/// </summary>
	private string GetThousandCommaText(decimal data)
	{
		string a = DataController.langCode == "Korean" ? "만" : "ten thousand ";
		string b = DataController.langCode == "Korean" ? "억" : "hundred million ";
		string c = DataController.langCode == "Korean" ? "조" : "trillion ";
		string d = DataController.langCode == "Korean" ? "경" : "ten quadrillion ";
		string e = DataController.langCode == "Korean" ? "해" : "hundred quintillion ";
		string f = DataController.langCode == "Korean" ? "자" : "septillion ";

		string text;

		// Exactly 9999 matches none of the ranges and falls to the last branch, which prints it
		// plainly in the same way.
		if(data < 9999)
		{
			text = string.Format("{0:####}", data);
		}
		else if(data > 9999 && data <= 99999999)
		{
			// The custom format fills digit placeholders from the right, so 123456 prints as "12만
			// 3456".
			text = string.Format("{0:####"+ a + " ####}", data);
		}
		else if(data > 99999999 && data <= 999999999999m)
		{
			// For example, 1234567890 prints as "12억 3456만 7890".
			text = string.Format("{0:####"+ b + " ####"+ a + " ####}", data);
		}
		else if(data > 999999999999m && data <= 9999999999999999m)
		{
			text = string.Format("{0:####"+ c + " ####"+ b + " ####"+ a + " ####}", data);
		}
		else if(data > 9999999999999999m && data <= 99999999999999999999.99m)
		{
			text = string.Format("{0:####"+ d + " ####"+ c + " ####"+ b + " ####"+ a + " ####}", data);
		}
		else if(data > 99999999999999999999.99m && data <= 999999999999999999999999.99m)
		{
			text = string.Format("{0:####"+ e + " ####"+ d + " ####"+ c + " ####"+ b + " ####"+ a + " ####}", data);
		}
		else if(data > 999999999999999999999999.99m && data <= 9999999999999999999999999999m)
		{
			text = string.Format("{0:####" + f + " ####"+ e + " ####"+ d + " ####"+ c + " ####"+ b + " ####"+ a + " ####}", data);
		}
		else
		{
			text = string.Format("{0:####}", data);
		}
		// A "####" format prints nothing for zero, so zero gets an explicit "0".
		if( text == string.Empty )
			text = "0" ;
		return text;
	}
}
