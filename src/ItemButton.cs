/*
 * Runs one upgrade button in the shop. Each Purchase method checks unlock levels saved in
 * PlayerPrefs, a level cap and DataController's cash. It then spends the cost, raises level,
 * recomputes the next cost and this item's yield, adds the yield into a DataController total,
 * redraws the label and saves. The method a button calls sets where its yield goes: the hive
 * methods feed m_goldPerClick, PurchaseItemTools and PurchaseItem feed totalGoldPerSec, and
 * mountains feed totalGoldPerSecOff. Cost and yield grow by a power of level, and Start restores
 * items already bought.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class ItemButton : MonoBehaviour
{
    /// <summary>
    /// Label rewritten by UpdateUI or UpdateUIMountains after every purchase and on load.
    /// </summary>
    public Text itemDisplayer;
    public Text itemMountainDisplayer;
    /// <summary>
    /// Prefix of the PlayerPrefs key "&lt;itemName&gt;_level", name of the Canvas child shown on
    /// first purchase, and the value matched against "HiveBox", "T1"–"T7", "F0"–"F5" and "M6".
    /// </summary>
    public string itemName;
    /// <summary>
    /// Zero means not bought yet. It is raised by one per purchase, and each purchase method checks
    /// its own cap before raising it.
    /// </summary>
    public int level;
    /// <summary>
    /// Price of the next level. Any value below 1 is treated as unset and replaced by startCurrCost
    /// on the next purchase.
    /// </summary>
    public decimal currCost;
    /// <summary>
    /// Unity's serializer does not store decimal, so the start values are kept as strings and
    /// parsed again by every purchase method.
    /// </summary>
    public string startCurrCostStr;
	public decimal startCurrCost;
	/// <summary>
	/// Running yield of this item, not a per-level increase. AddGoldLoop pays it once a second
	/// while isPurchased is true.
	/// </summary>
	[HideInInspector]
	public decimal goldPerSec;
	/// <summary>
	/// Offline yield, used only by the mountain methods. A nonzero value makes Start draw the
	/// mountain label.
	/// </summary>
	public decimal goldPerSecOff;
    public string startGoldPerSecStr;
	public decimal startGoldPerSec;   
	
    /// <summary>
    /// Set by PurchaseItemHiveBox, PurchaseItem and PurchaseItemMountains only, and read by
    /// AddGoldLoop.
    /// </summary>
    [HideInInspector]
    public bool isPurchased;
//==================================================================================================
   //setting, item button level up multiple
   private int levelMultiple = 15;
    /// <summary>
    /// PurchaseItemHiveBox refuses at or above this. The other kinds use literal caps: 150 for the
    /// hive, 100 for tools, 50 for PurchaseItem and 3 for mountains.
    /// </summary>
    private int MaxLevel_HiveBox = 80;

	/// <summary>
	/// Next cost is round(startCurrCost × costPow^level). With a start of 100 at level 2 that is
	/// 100 × 1.106704 ≈ 110.67, which rounds to 111.
	/// </summary>
	public float costPow = 1.052f;
	/// <summary>
	/// Each level adds startGoldPerSec × upgradePow^level to the running yield. With a start of 10
	/// at level 1 that adds 10.25.
	/// </summary>
	public float upgradePow = 1.025f;

//==================================================================================================     

    //////////////////////////////////////////////////////////////////////////////////
    void Start()
    {
        // Items never bought have no positive saved level, so they keep their inspector values and
        // authored label.
        if(PlayerPrefs.GetInt(itemName + "_level") > 0) {
            // Hands this button to DataController to restore its saved fields before the label is
            // built from them.
            DataController.GetInstance().LoadItemButton(this);
            // Mountains show their offline yield.
            if(goldPerSecOff > 0) UpdateUIMountains(); else UpdateUI();
        }        
    }
    //////////////////////////////////////////////////////////////////////////////////

    public void PurchaseItemHive()
    {
        string strMsg0 = (DataController.langCode == "Korean") ? "돈이 부족합니다!!\n 꿀을 더 모아 판매해보세요~ ^^" : "You needs more Money!!\n Let's collect Honey!! ^^";
        string strMsg01 = (DataController.langCode == "Korean") ? "대단하세요! \n양봉통 레벨 최대치입니다! ^^" : "WOW, Incredible!! \nWooden Hive Level is Max!! ^^";
        string strMsg02 = (DataController.langCode == "Korean") ? "벌통 레벨이 부족합니다." : "Hive Level is Low!!";
        
        // decimal.Parse throws FormatException on a malformed string, which ends the purchase
        // before any cash is taken.
        startCurrCost = decimal.Parse(startCurrCostStr);
        startGoldPerSec = decimal.Parse(startGoldPerSecStr);
        
        // On the first purchase currCost is still 0, so the price becomes the start cost.
        // Afterwards UpdateItemHive keeps it at 1 or more.
        if(currCost < 1) {
            currCost = startCurrCost;
        }

        string strMsg = (DataController.langCode == "Korean") ? "대단하세요! \n 레벨 최대치입니다! ^^" : "WOW, Incredible!! \n Level is Max!! ^^";

        // Reads the click rate before anything changes so the rounded value can be written back
        // below.
        decimal _playerGoldPerClick =  Math.Round(DataController.GetInstance().GetGoldPerClick());
        if (DataController.GetInstance().GetTCash()>= currCost) {
            // The cap is checked only after the cash test passes, so a maxed hive with too little
            // cash shows the money message.
            if(level >= 150) {     
                MsgTextController.GetInstance().CreateMsgText(strMsg);
                SoundManager.GetInstance().FailSound(); 
                return;
            };
			// Cash is taken and level raised before UpdateItemHive, so the new cost and yield use
			// the new level.
			DataController.GetInstance().SubTCash(currCost);

			level++;

            // Writes back the rounded pre-purchase rate. UpdateItemHive then adds this item's
            // yield on top of it.
            DataController.GetInstance().SetGoldPerClick(_playerGoldPerClick);
			UpdateItemHive();
			UpdateUI();
            DataController.GetInstance().SaveItemButton(this);
            SoundManager.GetInstance().ClickPlay(); 
            
            // Every 15th level, such as 15, 30 or 45, opens the ad window and plays the jelly
            // sound.
            if(level % levelMultiple == 0) {
                this.GetComponent<ClickManager>().AdsWinOpen2();
                SoundManager.GetInstance().JellyBeeSound();
            }
		} else {
            MsgTextController.GetInstance().CreateMsgText(strMsg0);
             SoundManager.GetInstance().FailSound();       
        }        
    }

    public void PurchaseItemHiveBox()
    {
        string strMsg0 = (DataController.langCode == "Korean") ? "돈이 부족합니다!!\n 꿀을 더 모아 판매해보세요~ ^^" : "You needs more Money!!\n Let's collect Honey!! ^^";
        string strMsg01 = (DataController.langCode == "Korean") ? "대단하세요! \n양봉통 레벨 최대치입니다! ^^" : "WOW, Incredible!! \nWooden Hive Level is Max!! ^^";
        string strMsg02 = (DataController.langCode == "Korean") ? "Hive 레벨이 부족합니다." : "Hive Level is Low!!";
        
        startCurrCost = decimal.Parse(startCurrCostStr);
        startGoldPerSec = decimal.Parse(startGoldPerSecStr);
        
        if(currCost < 1) {
            currCost = startCurrCost;
        }

        if (DataController.GetInstance().GetTCash()>= currCost) {
             // Checked after the cash test, like the hive cap.
             if(level >= MaxLevel_HiveBox) {     
                MsgTextController.GetInstance().CreateMsgText(strMsg01);
                SoundManager.GetInstance().FailSound(); 
                return;
            };

            // Reads the hive's level from saved prefs, so a hive level not yet saved counts as
            // lower.
            if(PlayerPrefs.GetInt("Hive_level") < 20 ) {     
                MsgTextController.GetInstance().CreateMsgText(strMsg02);
                SoundManager.GetInstance().FailSound(); 
                return;
            };

			// Marks the item as paying from now on through AddGoldLoop.
			isPurchased = true;
			DataController.GetInstance().SubTCash(currCost);

			level++;

			UpdateItemHive();
			UpdateUI();
            DataController.GetInstance().SaveItemButton(this);
            SoundManager.GetInstance().ClickPlay(); 

            // The first HiveBox purchase shows the HiveBox art and hides BeeHive. Later purchases
            // find it already active and change nothing.
            if(itemName == "HiveBox") {
                if(GameObject.Find("1_Top/BackImage/HiveBox").gameObject != null) {
                    GameObject gameObjectH1 = GameObject.Find("1_Top/BackImage/HiveBox").gameObject;                  
                    GameObject gameObjectH2 = GameObject.Find("1_Top/BackImage/BeeHive").gameObject;

                    if(gameObjectH1.activeSelf  == false) {
                        gameObjectH1.SetActive(true);
                        gameObjectH2.SetActive(false);
                    } else { }
                }                
            } else { }
            
            // Unlike the other kinds, the ad window also opens at level 1, and no jelly sound
            // plays.
            if(level == 1 || level % levelMultiple == 0) {
                this.GetComponent<ClickManager>().AdsWinOpen2();
            }
		} else {
            MsgTextController.GetInstance().CreateMsgText(strMsg0);
            SoundManager.GetInstance().FailSound(); 
        }        
    }

    public void PurchaseItemTools()
    {
       string strMsg0 = (DataController.langCode == "Korean") ? "양봉통(Wooden Hive)이 필요합니다!!" : "You Need Wooden a Hive!!";
       string strMsg01 = (DataController.langCode == "Korean") ? "Brush 15레벨이 필요합니다!!" : "You Need a Brush Level 15 !!";
       string strMsg02 = (DataController.langCode == "Korean") ? "Knife 15레벨이 필요합니다!!" : "You Need a Kinfe Level 15 !!";
       string strMsg03 = (DataController.langCode == "Korean") ? "Saw 15레벨이 필요합니다!!" : "You Need a Saw Level 15 !!";
       string strMsg04 = (DataController.langCode == "Korean") ? "Drill 15레벨이 필요합니다!!" : "You Need a Drill Level 15 !!";
       string strMsg05 = (DataController.langCode == "Korean") ? "Gloves 15레벨이 필요합니다!!" : "You Need a Gloves Level 15 !!";
       string strMsg06 = (DataController.langCode == "Korean") ? "Boots 15레벨이 필요합니다!!" : "You Need a Boots Level 15 !!";

        
        startCurrCost = decimal.Parse(startCurrCostStr);
        startGoldPerSec = decimal.Parse(startGoldPerSecStr);
        
        if(currCost < 1) {
            currCost = startCurrCost;
        }

        decimal _playerGoldPerClick =  Math.Round(DataController.GetInstance().GetGoldPerClick());
        string strMsg = (DataController.langCode == "Korean") ? "대단하세요! \n 레벨 최대치입니다! ^^" : "WOW, Incredible!! \n Level is Max!! ^^";

        if (DataController.GetInstance().GetTCash()>= currCost) {
             // The tool cap is checked after the cash test and before the unlock chain.
             if(level >= 100) {     
                MsgTextController.GetInstance().CreateMsgText(strMsg);
                SoundManager.GetInstance().FailSound(); 
                return;
            };

             // Unlock chain: T1 needs a HiveBox level of at least 1, and T2–T7 each need the
             // previous tool at level 15 or more. Other names skip every test.
             if(itemName == "T1" && PlayerPrefs.GetInt("HiveBox_level") < 1) {       
                MsgTextController.GetInstance().CreateMsgText(strMsg0);
                SoundManager.GetInstance().FailSound(); 
                return;
             } else { }

             if(itemName == "T2" && PlayerPrefs.GetInt("T1_level") < 15) {     
                MsgTextController.GetInstance().CreateMsgText(strMsg01);
                SoundManager.GetInstance().FailSound(); 
                return;
             }else { }

             if(itemName == "T3" && PlayerPrefs.GetInt("T2_level") < 15) {     
                MsgTextController.GetInstance().CreateMsgText(strMsg02);
                SoundManager.GetInstance().FailSound(); 
                return;
             }else { }

             if(itemName == "T4" && PlayerPrefs.GetInt("T3_level") < 15) {     
                MsgTextController.GetInstance().CreateMsgText(strMsg03);
                SoundManager.GetInstance().FailSound(); 
                return;
             }else { }

             if(itemName == "T5" && PlayerPrefs.GetInt("T4_level") < 15) {     
                MsgTextController.GetInstance().CreateMsgText(strMsg04);
                SoundManager.GetInstance().FailSound(); 
                return;
             }else { }

             if(itemName == "T6" && PlayerPrefs.GetInt("T5_level") < 15) {     
                MsgTextController.GetInstance().CreateMsgText(strMsg05);
                SoundManager.GetInstance().FailSound(); 
                return;
             }else { }

             if(itemName == "T7" && PlayerPrefs.GetInt("T6_level") < 15) {     
                MsgTextController.GetInstance().CreateMsgText(strMsg06);
                SoundManager.GetInstance().FailSound(); 
                return;
             }else { }

			DataController.GetInstance().SubTCash(currCost);

			level++;

            // Same write-back as the hive, but the yield from UpdateItem goes into
            // totalGoldPerSec, not the click rate.
            DataController.GetInstance().SetGoldPerClick(_playerGoldPerClick);

			UpdateItem();
			UpdateUI();
            DataController.GetInstance().SaveItemButton(this);
            SoundManager.GetInstance().ClickPlay(); 

            // The first purchase reveals the direct Canvas child named after the item. That child
            // must exist because .gameObject is read without a check.
            if(PlayerPrefs.GetInt(itemName + "_level") > 0) {
                GameObject objTool = GameObject.Find("Canvas").transform.Find(itemName).gameObject;

                if(objTool.activeSelf == false) {
                    objTool.SetActive(true);   
                    SoundManager.GetInstance().ToolSound();    
                } else { } 
            }

			if(level % levelMultiple == 0) {
                this.GetComponent<ClickManager>().AdsWinOpen2();
                SoundManager.GetInstance().JellyBeeSound();
			}

            
            // Once T7 is owned, every later tool purchase sets the jelly spawn time to 200, sets
            // T8_level to 1 and reveals T8 if it is hidden.
            if(PlayerPrefs.GetInt("T7_level") > 0) {
                PlayerPrefs.SetFloat("JellyBeeSpawnTime", 200f);
            
                PlayerPrefs.SetInt("T8_level", 1);
                GameObject objTool = GameObject.Find("Canvas").transform.Find("T8").gameObject;

                if(objTool.activeSelf == false) {
                    objTool.SetActive(true);   
                    SoundManager.GetInstance().JellyBeeSound();    
                } else { } 
                
            }
            //리뷰하기 창 오픈
            if(!PlayerPrefs.HasKey("Review")) {
                // The review prompt is checked on every tool purchase while no "Review" key
                // exists. It opens each time one of these saved levels sits at its value, and can
                // open more than once in a single purchase.
                if(PlayerPrefs.GetInt("T3_level") == 10) {       
                        DataController.GetInstance().OpenReviewPageWin();
                         SoundManager.GetInstance().JellyBeeSound(); 
                } else { }

                if(PlayerPrefs.GetInt("T4_level") == 3) {     
                    DataController.GetInstance().OpenReviewPageWin();
                    SoundManager.GetInstance().JellyBeeSound(); 
                }else { }

                if(PlayerPrefs.GetInt("T5_level") == 3) {     
                    DataController.GetInstance().OpenReviewPageWin();
                    SoundManager.GetInstance().JellyBeeSound(); 
                }else { }
            }
		} else {
             string strMsg2 = (DataController.langCode == "Korean") ? "돈이 부족합니다!!\n 꿀을 더 모아 판매해보세요~ ^^" : "You needs more Money!!\n Let's collect Honey!! ^^";
            MsgTextController.GetInstance().CreateMsgText(strMsg2);
            SoundManager.GetInstance().FailSound(); 
        }        
    }

    public void PurchaseItem()
    {
       string strMsg0 = (DataController.langCode == "Korean") ? "도구 Net Hat이 필요합니다!!" : "You Need Net Hat (Tools) !!";
       string strMsg01 = (DataController.langCode == "Korean") ? "Grass 10레벨이 필요합니다!!" : "You Need a Grass Level 10 !!";
       string strMsg02 = (DataController.langCode == "Korean") ? "Snail 10레벨이 필요합니다!!" : "You Need a Snail Level 10 !!";
       string strMsg03 = (DataController.langCode == "Korean") ? "Ant 10레벨이 필요합니다!!" : "You Need a Ant Level 10 !!";
       string strMsg04 = (DataController.langCode == "Korean") ? "Ladybug 10레벨이 필요합니다!!" : "You Need a Ladybug Level 10 !!";
       string strMsg05 = (DataController.langCode == "Korean") ? "Dragonfly 10레벨이 필요합니다!!" : "You Need a Dragonfly Level 10 !!";

        string strMsg = (DataController.langCode == "Korean") ? "대단하세요! \n 레벨 최대치입니다! ^^" : "WOW, Incredible!! \n Level is Max!! ^^";

            // Prerequisites come before parsing and the cash test. F0 needs T7 owned, and F1–F5
            // each need the previous item at level 10 or more.
            if(itemName == "F0" && PlayerPrefs.GetInt("T7_level") < 1) {       
                MsgTextController.GetInstance().CreateMsgText(strMsg0);
                SoundManager.GetInstance().FailSound(); 
                return;
            } else { }

            if(itemName == "F1" && PlayerPrefs.GetInt("F0_level") < 10) {     
                MsgTextController.GetInstance().CreateMsgText(strMsg01);
                SoundManager.GetInstance().FailSound(); 
                return;
            }else { }

            if(itemName == "F2" && PlayerPrefs.GetInt("F1_level") < 10) {     
                MsgTextController.GetInstance().CreateMsgText(strMsg02);
                SoundManager.GetInstance().FailSound(); 
                return;
            }else { }

            if(itemName == "F3" && PlayerPrefs.GetInt("F2_level") < 10) {     
                MsgTextController.GetInstance().CreateMsgText(strMsg03);
                SoundManager.GetInstance().FailSound(); 
                return;
            }else { }

            if(itemName == "F4" && PlayerPrefs.GetInt("F3_level") < 10) {     
                MsgTextController.GetInstance().CreateMsgText(strMsg04);
                SoundManager.GetInstance().FailSound(); 
                return;
            }else { }

            if(itemName == "F5" && PlayerPrefs.GetInt("F4_level") < 10) {     
                MsgTextController.GetInstance().CreateMsgText(strMsg05);
                SoundManager.GetInstance().FailSound(); 
                return;
            }else { }



        startCurrCost = decimal.Parse(startCurrCostStr);
        startGoldPerSec = decimal.Parse(startGoldPerSecStr);
        
        if(currCost < 1) {
            currCost = startCurrCost;
        }

        if (DataController.GetInstance().GetTCash()>= currCost) {
             // Cap of 50, checked after the cash test.
             if(level >= 50) {     
                MsgTextController.GetInstance().CreateMsgText(strMsg);
                SoundManager.GetInstance().FailSound(); 
                return;
            };

			isPurchased = true;
			DataController.GetInstance().SubTCash(currCost);

			level++;

			UpdateItem();
			UpdateUI();
            DataController.GetInstance().SaveItemButton(this);
            SoundManager.GetInstance().ClickPlay(); 

            // The first purchase reveals the matching Canvas child with the bug sound.
            if(PlayerPrefs.GetInt(itemName + "_level") > 0) {
                GameObject objTool = GameObject.Find("Canvas").transform.Find(itemName).gameObject;

                if(objTool.activeSelf == false) {
                    objTool.SetActive(true);   
                    SoundManager.GetInstance().BugSound();    
                } else { } 
            }

			if(level % levelMultiple == 0) {
                this.GetComponent<ClickManager>().AdsWinOpen2();
                SoundManager.GetInstance().JellyBeeSound();
			}
		} else {
          string strMsg2 = (DataController.langCode == "Korean") ? "돈이 부족합니다!!\n 꿀을 더 모아 판매해보세요~ ^^" : "You needs more Money!!\n Let's collect Honey!! ^^";
            MsgTextController.GetInstance().CreateMsgText(strMsg2);
            SoundManager.GetInstance().FailSound(); 
        }        
    }


    public void PurchaseItemMountains()
    {
        string strKorean = (DataController.langCode == "Korean") ? "곤충친구 Butterfly가 필요합니다!!" : "You need Bug Friend(Butterfly)!! ^^";

        string strKorean1 = (DataController.langCode == "Korean") ? "최고 레벨입니다. ^^" : "Max Level !! ^^";
        
        // Here the unlock and the cap of 3 are both checked before cash, so these messages win
        // even when money is short.
        if(PlayerPrefs.GetInt("F5_level") < 1) {
            
            MsgTextController.GetInstance().CreateMsgText(strKorean);
            SoundManager.GetInstance().FailSound(); 

            return;
        }

        if(level >= 3) {
            MsgTextController.GetInstance().CreateMsgText(strKorean1);
            SoundManager.GetInstance().FailSound(); 

            return;
        }
		
		startCurrCost = decimal.Parse(startCurrCostStr);
		startGoldPerSec = decimal.Parse(startGoldPerSecStr);

		if(currCost < 1) {
			currCost = startCurrCost;
		}

        if (DataController.GetInstance().GetTCash()>= currCost) {
			isPurchased = true;
			DataController.GetInstance().SubTCash(currCost);

			level++;

			// Uses the offline fields and SaveItemButtonMountains in place of the per-second path.
			UpdateItemMountains();
			UpdateUIMountains();

            DataController.GetInstance().SaveItemButtonMountains(this);
            SoundManager.GetInstance().ClickPlay(); 

            if(PlayerPrefs.GetInt(itemName + "_level") > 0) {
                GameObject objTool = GameObject.Find("Canvas").transform.Find(itemName).gameObject;

                if(objTool.activeSelf == false) {
                    objTool.SetActive(true);   
                    SoundManager.GetInstance().MtsSound();    
                } else { } 
                
                // M6 reaching level 3 shows the ending button and page, then returns before the ad
                // check.
                if(itemName == "M6" && level >= 3) {
                    this.GetComponent<ClickManager>().EndingBtnShow();
                    this.GetComponent<ClickManager>().EndingPageShow();
                    
                    SoundManager.GetInstance().MultiCoinPlay(); 

                    return;
                }
            }

			if(level % levelMultiple == 0) {
                this.GetComponent<ClickManager>().AdsWinOpen2();
                SoundManager.GetInstance().JellyBeeSound();
			}
		} else {
            string strMsg = (DataController.langCode == "Korean") ? "돈이 부족합니다!!\n 꿀을 더 모아 판매해보세요~ ^^" : "You needs more Money!!\n Let's collect Honey!! ^^";
            MsgTextController.GetInstance().CreateMsgText(strMsg);
            SoundManager.GetInstance().FailSound(); 
        }        
    }

	public void UpdateItemHive()
	{
		// Math.Round on decimal rounds half to even. With a start of 10 the yield is round(0 +
		// 10.25) = 10 at level 1, then round(10 + 10.50625) = 21 at level 2.
		goldPerSec = Math.Round(goldPerSec + startGoldPerSec * (decimal)Mathf.Pow(upgradePow, level));

		currCost = Math.Round(startCurrCost * (decimal)Mathf.Pow(costPow, level));
		
		// Adds the item's whole running yield, not only this level's gain, so the click rate grows
		// by 10 and then by 21 in that example. The total is saved as a string.
		DataController.GetInstance().m_goldPerClick += goldPerSec;

        PlayerPrefs.SetString("GoldPerClick", DataController.GetInstance().m_goldPerClick.ToString());
        
        SoundManager.GetInstance().ClickPlay(); 
	}

	public void UpdateItemTools()
	{
		// Same formula and click-rate update as UpdateItemHive.
		goldPerSec = Math.Round(goldPerSec + startGoldPerSec * (decimal)Mathf.Pow(upgradePow, level));

		currCost = Math.Round(startCurrCost * (decimal)Mathf.Pow(costPow, level));
		
		DataController.GetInstance().m_goldPerClick += goldPerSec;
        PlayerPrefs.SetString("GoldPerClick", DataController.GetInstance().m_goldPerClick.ToString());

        SoundManager.GetInstance().ClickPlay(); 
	}

	public void UpdateItem()
	{
		goldPerSec = Math.Round(goldPerSec + startGoldPerSec * (decimal)Mathf.Pow(upgradePow, level));

		currCost = Math.Round(startCurrCost * (decimal)Mathf.Pow(costPow, level));
		
		// Same formula as UpdateItemHive, but the running yield is added to totalGoldPerSec and
		// saved under "TotalGoldPerSec".
		DataController.GetInstance().totalGoldPerSec += goldPerSec;
        PlayerPrefs.SetString("TotalGoldPerSec", DataController.GetInstance().totalGoldPerSec.ToString());
        SoundManager.GetInstance().ClickPlay(); 
	}

    public void UpdateUI()
    {
       // At level 3 with a cost of 12345 and a yield of 21 the label reads "LEVEL : 3", "cost : 1a
       // 2345$", "ADD : +21g" on three lines.
       string x = GetThousandCommaText2(currCost);
       string y = GetThousandCommaText2(goldPerSec);

        string displayText_0 = (DataController.langCode == "Korean") ? "\n비용 : " : "\ncost : ";
        string displayText_1 = (DataController.langCode == "Korean") ? "$\n꿀 : +" : "$\nADD : +";

        itemDisplayer.text = "LEVEL : " + level + displayText_0 + x + displayText_1 + y + "g"; 
    }

	public void UpdateItemMountains()
	{
		// Same growth as the other kinds, applied to goldPerSecOff and added in full to
		// totalGoldPerSecOff.
		goldPerSecOff = Math.Round(goldPerSecOff + startGoldPerSec * (decimal)Mathf.Pow(upgradePow, level));

		currCost = Math.Round(startCurrCost * (decimal)Mathf.Pow(costPow, level));
		
		DataController.GetInstance().totalGoldPerSecOff += goldPerSecOff;
        PlayerPrefs.SetString("TotalGoldPerSecOff", DataController.GetInstance().totalGoldPerSecOff.ToString());
        SoundManager.GetInstance().ClickPlay(); 
	}

    public void UpdateUIMountains()
    {
       string x = GetThousandCommaText2(currCost);
       // Shows the offline yield where UpdateUI shows the per-second one.
       string y = GetThousandCommaText2(goldPerSecOff);

        string displayText_0 = (DataController.langCode == "Korean") ? "\n비용 : " : "\ncost : ";
        string displayText_1 = (DataController.langCode == "Korean") ? "$\nSec(OFF) : +" : "$\nSec(Off) : +";

        itemDisplayer.text = "LEVEL : " + level + displayText_0 + x + displayText_1 + y + " g"; 
    }
    /// <summary>
    /// Groups the whole part into blocks of four digits, each followed by a letter from a to f that
    /// marks how many blocks sit to its right. "#" placeholders fill from the right and round off
    /// any fraction.
    /// </summary>
    public string GetThousandCommaText2(decimal data) {
        string displayText_2 = (DataController.langCode == "Korean") ? "a" : "a";
        string displayText_3 = (DataController.langCode == "Korean") ? "b" : "b";
        string displayText_4 = (DataController.langCode == "Korean") ? "c" : "c";
        string displayText_5 = (DataController.langCode == "Korean") ? "d" : "d";
        string displayText_6 = (DataController.langCode == "Korean") ? "e" : "e";
        string displayText_7 = (DataController.langCode == "Korean") ? "f" : "f";
        string a;
        
        // Exactly 9999 fails both of the first two tests and falls to the plain format, which also
        // prints it as "9999".
        if (data<9999) {
            a= string.Format("{0:####}", data);
        }else if (data>9999 && data<=99999999) {
            // For 123456789 the third range gives "####b ####a ####", which prints "1b 2345a
            // 6789".
            a= string.Format("{0:####"+displayText_2+" ####}", data);
        }else if (data>99999999 && data<=999999999999) {
            a= string.Format("{0:####"+displayText_3+" ####"+displayText_2+" ####}", data);
        }else if (data>999999999999 &&  data<=9999999999999999) {
            a= string.Format("{0:####"+displayText_4+" ####"+displayText_3+" ####"+displayText_2+" ####}", data);
        }else if (data>9999999999999999 &&  data<= 99999999999999999999.99M) {
            a= string.Format("{0:####"+displayText_5+" ####"+displayText_4+" ####"+displayText_3+" ####"+displayText_2+" ####}", data);
        }else if (data>99999999999999999999.99M && data<=999999999999999999999999.00M) {
            a= string.Format("{0:####"+displayText_6+" ####"+displayText_5+" ####"+displayText_4+" ####"+displayText_3+" ####"+displayText_2+" ####}", data);
        }else if (data>999999999999999999999999.00M &&  data<= 9999999999999999999999999999M) {
            // Above 28 digits, up to decimal's maximum, the final branch prints the plain number
            // with no letters.
            a= string.Format("{0:####"+displayText_7+" ####"+displayText_6+" ####"+displayText_5+" ####"+displayText_4+" ####"+displayText_3+" ####"+displayText_2+" ####}", data);
        }else{
            a= string.Format("{0:####}", data);
        }

        // "{0:####}" prints nothing for 0, so the empty result is shown as "0".
        if(a==string.Empty)a="0";

        return a;
    }

    /// <summary>
    /// A coroutine that pays goldPerSec once a second, indefinitely, whenever isPurchased is true.
    /// </summary>
    IEnumerator AddGoldLoop()
    {
        while (true) {
			if(isPurchased) {
				DataController.GetInstance().AddGold(goldPerSec);
			}

			yield return new WaitForSeconds(1.0f);
		}
    }
}
