/*
 * Keeps the honey game's running state. Awake loads honey, cash, the per-click and per-second
 * rates and the boost item counts from PlayerPrefs. Start pays offline honey from the time saved
 * under the Time key, and FixedUpdate pays the per-second rate. Each Set, Add and Sub method
 * writes its new value to PlayerPrefs at once, so the stored keys follow the fields. The public
 * button methods start two timed boosts, refined honey and royal jelly, which FixedUpdate then
 * counts down through a shared timeSpan. Messages and sounds go through MsgTextController and
 * SoundManager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.EventSystems;

public class DataController : MonoBehaviour
{
    /// <summary>
    /// Holds Application.systemLanguage as text. Every language check compares it with "Korean" and
    /// uses the English text for any other value.
    /// </summary>
    public static string langCode;
    /// <summary>
    /// Cached by GetInstance on its first call; no other code shown here assigns it.
    /// </summary>
    private static DataController instance;
    private string projectName = "kr.dorderex.HoneyMoney";
    public static string soundStatus = "off";
    private const float inchToCm = 2.54f;
    [SerializeField] private EventSystem eventSystem;
    /// <summary>
    /// Drag distance in centimetres, which SetDragThreshold converts into EventSystem pixels.
    /// </summary>
    [SerializeField] private float dragThresholdCM = 0.5f;
    DateTime savedDate;
    public bool gameInit;
    /// <summary>
    /// Seconds between per-second payouts in FixedUpdate. It is 1.0 normally and 0.05 while royal
    /// jelly runs, which allows up to twenty payouts a second.
    /// </summary>
    float TimeLeft = 1.0f;
    /// <summary>
    /// Time.time value at or after which the next payout happens.
    /// </summary>
    float nextTime = 0.0f;
    /// <summary>
    /// Seconds elapsed in the current boost. The refined honey and royal jelly boosts both add to
    /// it and both reset it to 0 when they end.
    /// </summary>
    float timeSpan;
    /// <summary>
    /// Length in seconds of the royal jelly boost.
    /// </summary>
    float checkTime = 15f;
    /// <summary>
    /// Length in seconds of the refined honey boost.
    /// </summary>
    float checkTimeRefinedHoney = 15f;
    /// <summary>
    /// Static flag for the refined honey boost. RefinedHoneyPointStart sets it, and FixedUpdate
    /// clears it after checkTimeRefinedHoney seconds.
    /// </summary>
    public static bool RefinedHoneyStatus;
    /// <summary>
    /// Royal jelly boost flag. RoyalPointStart sets it, and FixedUpdate clears it after checkTime
    /// seconds.
    /// </summary>
    bool RoyalJelly;
    public Button RoyalBtn;
    public Button RefineHoneyBtn;
    public GameObject royalJellyImg;
    /// <summary>
    /// Count of refined honey, persisted under the RefinedHoney key.
    /// </summary>
    int RefinedHoney;
    /// <summary>
    /// Count of royal jelly, persisted under the Jelly key.
    /// </summary>
    int Jelly;
    /// <summary>
    /// Seconds between royal jelly spawns. Start shortens it to 96 when the JellyBeeSpawnTime key
    /// exists.
    /// </summary>
    float jellyReSpawnTime = 160f;
    public GameObject MainMenu, SubMenu1, SubMenu3, SubMenu2, SubMenu4;
    /// <summary>
    /// The submenu shown last, which CloseSubMenu hides. It stays null until a SubMenuNDisplay
    /// call.
    /// </summary>
    GameObject CurGameObject;
    public GameObject HoneyRainAim, JellyRainAim;

    /// <summary>
    /// Honey held, persisted as a string under Gold because PlayerPrefs has no decimal type.
    /// </summary>
    decimal m_gold;
    /// <summary>
    /// Cash earned by selling honey, persisted under the Cash key.
    /// </summary>
    decimal TCash;
    public decimal m_goldPerClick;
    /// <summary>
    /// Honey that FixedUpdate adds once every TimeLeft seconds.
    /// </summary>
    public decimal totalGoldPerSec;
    public decimal totalGoldPerSecOff;
    decimal RoyalPoint = 3.6m;
    ItemButton[] itemButtons;

    //개발자 주의!!! 만지지 말 것.
    void Awake()
    {
        // Restores saved state before this object's Start runs. Missing keys take the defaults
        // given here, so a fresh install starts with 5 refined honey, 3 jelly and 1 honey per
        // click.
        langCode = Application.systemLanguage.ToString();
        m_gold = Math.Round(decimal.Parse(PlayerPrefs.GetString("Gold", "0")));
        TCash = Math.Round(decimal.Parse(PlayerPrefs.GetString("Cash", "0")));
        RefinedHoney = PlayerPrefs.GetInt("RefinedHoney", 5);
        Jelly = PlayerPrefs.GetInt("Jelly", 3);
        m_goldPerClick = Math.Round(decimal.Parse(PlayerPrefs.GetString("GoldPerClick", "1")));
        totalGoldPerSec = Math.Round(decimal.Parse(PlayerPrefs.GetString("TotalGoldPerSec", "0")));
        // The stored per-second offline rate; Start multiplies it by elapsed seconds.
        totalGoldPerSecOff = Math.Round(decimal.Parse(PlayerPrefs.GetString("TotalGoldPerSecOff", "0")));
        // Set up in Awake, ahead of this object's Start. FloatingTextController caches its prefabs
        // and the Canvas in this call.
        FloatingTextController.Initailize();
        RoyalJellyController.Initailize();
        AdsWinController.Initailize();

    }

    /// <summary>
    /// Returns the cached instance if there is one. Otherwise it returns the first DataController
    /// found in the scene, and failing that it adds one to a new GameObject named DataController,
    /// which then runs its own Awake and loads the prefs.
    /// </summary>
    public static DataController GetInstance()
    {
        if (instance == null)
        {
            instance = FindObjectOfType<DataController>();
            if (instance == null)
            {
                GameObject container = new GameObject("DataController"); //인스턴스 생성!!! 
                instance = container.AddComponent<DataController>();
            }
        }
        return instance;
    }
    //게임실행과 동시에 작동됨
    void Start()
    {


        // Falls back to an EventSystem on this same GameObject when none is assigned in the
        // inspector.
        if (eventSystem == null)
        {
            eventSystem = GetComponent<EventSystem>();
        }
        SetDragThreshold();

        // Today's date is formatted and parsed back, so tDateTime holds midnight and compares by
        // day with the saved CheckDate.
        string date = System.DateTime.Now.ToString("yyyy-MM-dd");
        //오늘날짜
        DateTime tDateTime = DateTime.ParseExact(date, "yyyy-MM-dd", null);
        // This local hides the savedDate field; the field itself is not changed here.
        DateTime savedDate;
        //이전날짜
        if (PlayerPrefs.HasKey("CheckDate"))
        {
            string checkDate = PlayerPrefs.GetString("CheckDate");
            savedDate = DateTime.ParseExact(checkDate, "yyyy-MM-dd", null);
        }
        else
        {
            // With no saved date, yesterday is used, so the first launch counts as a new day.
            savedDate = tDateTime.AddDays(-1);
        }
        // If the saved day is earlier than today, today is stored and AdsCount is set back to 0,
        // which gives at most one reset per calendar day. An equal or later saved day leaves both
        // keys unchanged.
        int result = DateTime.Compare(savedDate, tDateTime);
        if (result < 0)//현재날짜가 저장된 날짜보다 클 경우
        {
            PlayerPrefs.SetString("CheckDate", date); //해당날짜를 저장
            PlayerPrefs.SetInt("AdsCount", 0);
        }

        // With no HelpPage key, the help page is shown. ClickManager must sit on this same
        // GameObject.
        if (!PlayerPrefs.HasKey("HelpPage"))
        {
            GetComponent<ClickManager>().HelpPageShow();
        }
        if (PlayerPrefs.HasKey("Ending"))
        {
            GetComponent<ClickManager>().EndingBtnShow();
        }

        // The JellyBeeSpawnTime key cuts the interval by 40%, from 160 to 96 seconds. The first
        // spawn comes after half an interval, which is 80 or 48 seconds.
        if (PlayerPrefs.HasKey("JellyBeeSpawnTime"))
        {
            jellyReSpawnTime = jellyReSpawnTime * 0.6f;
        }
        InvokeRepeating("SpawnJelly", (jellyReSpawnTime) * 0.5f, jellyReSpawnTime);
        // Activates purchased friends, tools and mountains from their saved levels.
        GetComponent<FriendsDisplay>().DisplayImgReload();
        // Offline honey is paid for the seconds since the saved Time key. Hives pay
        // round(m_goldPerClick × 0.02) per second, and mountains pay totalGoldPerSecOff per
        // second. The time is capped at 72 hours when a mountain is owned and at 24 hours for
        // hives alone.
        decimal hiveaddCount = 0.0m;
        decimal offMountainsCount = 0.0m;
        string comparePharase = "During your rest time, \n*Wooden Hive : +";
        string comparePharase2 = "g \n*Mountains : +";
        string comparePharase3 = "g \n Honey Achived!! ^^";
        string comparePharase4 = "쉬시는 동안, \n양봉통 +";
        string comparePharase5 = "g과 \n산 +";
        string comparePharase6 = "g의 \n꿀을 획득했습니다.";

        // Example: an m_goldPerClick of 100 gives round(2) = 2 per second, which is 2 × 3600 =
        // 7200 honey after one hour. Math.Round on a decimal rounds halves to even, so a value of
        // 25 gives 0.5 → 0 and no hive honey.
        if (PlayerPrefs.GetInt("HiveBox_level") > 0 && PlayerPrefs.GetInt("M1_level") > 0)
        {
            // 72 × 60 × 60 = 259200 seconds. Any longer absence pays as if exactly 72 hours had
            // passed.
            if (timeAfterLastPlay > 72 * 60 * 60)  //72시간까지
            {    //산효과
                offMountainsCount = offMountainsCount + totalGoldPerSecOff * (72 * 60 * 60);
                hiveaddCount = hiveaddCount + (Math.Round(m_goldPerClick * 0.02m)) * (72 * 60 * 60);
                m_gold = m_gold + hiveaddCount + offMountainsCount;
                if (langCode == "Korean")
                {
                    // The Korean and English messages join the hive and mountain totals, each
                    // grouped by GetThousandCommaText, and show them for 3 seconds.
                    MsgTextController.GetInstance().CreateMsgText(comparePharase4 + GetThousandCommaText(hiveaddCount) + comparePharase5 + GetThousandCommaText(offMountainsCount) + comparePharase6, 3.0f);
                }
                else
                {
                    MsgTextController.GetInstance().CreateMsgText(comparePharase + GetThousandCommaText(hiveaddCount) + comparePharase2 + GetThousandCommaText(offMountainsCount) + comparePharase3, 3.0f);
                }


            }
            else
            {
                offMountainsCount = offMountainsCount + totalGoldPerSecOff * timeAfterLastPlay;
                hiveaddCount = hiveaddCount + (Math.Round(m_goldPerClick * 0.02m)) * (timeAfterLastPlay);
                m_gold = m_gold + hiveaddCount + offMountainsCount;
                if (langCode == "Korean")
                {
                    MsgTextController.GetInstance().CreateMsgText(comparePharase4 + GetThousandCommaText(hiveaddCount) + comparePharase5 + GetThousandCommaText(offMountainsCount) + comparePharase6, 3.0f);
                }
                else
                {
                    MsgTextController.GetInstance().CreateMsgText(comparePharase + GetThousandCommaText(hiveaddCount) + comparePharase2 + GetThousandCommaText(offMountainsCount) + comparePharase3, 3.0f);
                }
            }
        }
        else if (PlayerPrefs.GetInt("HiveBox_level") > 0 && !PlayerPrefs.HasKey("M1_level"))
        {

            // Reached only when HiveBox_level is above 0 and the M1_level key is missing entirely;
            // a saved M1_level of 0 matches no branch. 24 × 60 × 60 = 86400 seconds is the cap
            // here.
            if (timeAfterLastPlay > 24 * 60 * 60) //24시간
            {
                hiveaddCount = hiveaddCount + (Math.Round(m_goldPerClick * 0.02m)) * (24 * 60 * 60);
                m_gold = m_gold + hiveaddCount + offMountainsCount;
                if (langCode == "Korean")
                {
                    // With only a hive, the message leaves out the mountain part and joins the
                    // hive total straight to the closing phrase.
                    MsgTextController.GetInstance().CreateMsgText(comparePharase4 + GetThousandCommaText(hiveaddCount) + comparePharase6, 3.0f);
                }
                else
                {
                    MsgTextController.GetInstance().CreateMsgText(comparePharase + GetThousandCommaText(hiveaddCount) + comparePharase3, 3.0f);
                }
            }
            else
            {
                hiveaddCount = hiveaddCount + (Math.Round(m_goldPerClick * 0.02m)) * timeAfterLastPlay;
                m_gold = m_gold + hiveaddCount + offMountainsCount;
                if (langCode == "Korean")
                {
                    MsgTextController.GetInstance().CreateMsgText(comparePharase4 + GetThousandCommaText(hiveaddCount) + comparePharase6, 3.0f);
                }
                else
                {
                    MsgTextController.GetInstance().CreateMsgText(comparePharase + GetThousandCommaText(hiveaddCount) + comparePharase3, 3.0f);
                }
            }
        }
        else if (PlayerPrefs.GetInt("M1_level") > 0 && !PlayerPrefs.HasKey("HiveBox_level"))
        {
            // Matches the hive-only case for a mountain with no HiveBox_level key, so hiveaddCount
            // stays 0.
            if (timeAfterLastPlay > 72 * 60 * 60) //72시간
            {
                offMountainsCount = offMountainsCount + totalGoldPerSecOff * (72 * 60 * 60);
                m_gold = m_gold + hiveaddCount + offMountainsCount;
                if (langCode == "Korean")
                {
                    MsgTextController.GetInstance().CreateMsgText(comparePharase4 + GetThousandCommaText(offMountainsCount) + comparePharase6, 3.0f);
                }
                else
                {
                    MsgTextController.GetInstance().CreateMsgText(comparePharase + GetThousandCommaText(offMountainsCount) + comparePharase3, 3.0f);
                }
            }
            else
            {
                offMountainsCount = offMountainsCount + totalGoldPerSecOff * timeAfterLastPlay;
                m_gold = m_gold + hiveaddCount + offMountainsCount;
                if (langCode == "Korean")
                {
                    MsgTextController.GetInstance().CreateMsgText(comparePharase4 + GetThousandCommaText(offMountainsCount) + comparePharase6, 3.0f);
                }
                else
                {
                    MsgTextController.GetInstance().CreateMsgText(comparePharase + GetThousandCommaText(offMountainsCount) + comparePharase3, 3.0f);
                }
            }
        }
        else if (!PlayerPrefs.HasKey("HiveBox_level") && !PlayerPrefs.HasKey("M1_level"))
        {
        }

        // Started only after the offline payout has read the saved Time, because the first call,
        // at 0 seconds, overwrites that value with now. After that it saves every 6 seconds, so a
        // sudden stop loses at most about 6 seconds of offline time.
        InvokeRepeating("UpdateLastPlayDate", 0f, 6f);



    }

    void FixedUpdate()
    {
        // While gameInit is true, every saved key is deleted on every fixed step. The fields in
        // memory are not reset here.
        if (gameInit)
        {
            PlayerPrefs.DeleteAll();
        }

        //코루틴 처럼 동작
        if (Time.time > nextTime)
        {
            // Pays totalGoldPerSec once each TimeLeft seconds of game time. The check runs once
            // per fixed step, so a TimeLeft shorter than the step still pays at most once per
            // step.
            nextTime = Time.time + TimeLeft;
            AddGold(totalGoldPerSec);
            if (totalGoldPerSec > 0.0m)
            {
                SoundManager.GetInstance().WaterDropPlay();
            }
        }



        // Refined honey boost. Both boost buttons are disabled and the honey rain is shown until
        // timeSpan passes checkTimeRefinedHoney.
        if (RefinedHoneyStatus == true)
        {
            RefineHoneyBtn.enabled = false;
            RoyalBtn.enabled = false;
            HoneyRainAim.SetActive(true);
            float lastTimeSpan = timeSpan;
            timeSpan += Time.deltaTime;
            // FixedUpdate runs many times per second, so each message here fires only on the step
            // where the rounded time reaches its second.
            bool newSecond = Math.Round(timeSpan) != Math.Round(lastTimeSpan);
            // Example: if lastTimeSpan is 0.48 and timeSpan is 0.52, the rounded values go from 0
            // to 1. The first message then shows once, and not again on later steps that still
            // round to 1.
            if (newSecond && Math.Round(timeSpan) == 1)
            {
                if (langCode == "Korean")
                {
                    MsgTextController.GetInstance().CreateMsgText("순수꿀을 일벌에게 주어 15초 동안\n" + "2배로 꿀을 모읍니다. \n" +
                   "화면을 클릭하세요!!", 5.0f);
                }
                else
                {
                    MsgTextController.GetInstance().CreateMsgText("Hurry Up!! Bee Honey!!\nLet's Get Double Honey!!(x2) \n Click!! Click!! Click!!", 5.0f);
                }

            }
            if (newSecond && Math.Round(timeSpan) == 5)
            {
                if (langCode == "Korean")
                {
                    MsgTextController.GetInstance().CreateMsgText("5초 지났습니다.");
                }
                else
                {
                    MsgTextController.GetInstance().CreateMsgText("Passed 5sec");
                }
            }
            if (newSecond && Math.Round(timeSpan) == 10)
            {
                if (langCode == "Korean")
                {
                    MsgTextController.GetInstance().CreateMsgText("이제 5초 남았습니다. \n" +
                    "힘 내세요!!");
                }
                else
                {
                    MsgTextController.GetInstance().CreateMsgText("5 Sec Remains \nLet's Cheer Up!!");
                }
            }
            if (newSecond && Math.Round(timeSpan) == 12)
            {
                if (langCode == "Korean")
                {
                    MsgTextController.GetInstance().CreateMsgText("마지막 3초!!");
                }
                else
                {
                    MsgTextController.GetInstance().CreateMsgText("Last 3s!!");
                }
            }
            if (newSecond && Math.Round(timeSpan) == 13)
            {
                if (langCode == "Korean")
                {
                    MsgTextController.GetInstance().CreateMsgText("마지막 2초!!");
                }
                else
                {
                    MsgTextController.GetInstance().CreateMsgText("Last 2s!!");
                }
            }
            if (newSecond && Math.Round(timeSpan) == 14)
            {
                if (langCode == "Korean")
                {
                    MsgTextController.GetInstance().CreateMsgText("마지막 1초!! \n" +
                "수고하셨습니다. ^^");
                }
                else
                {
                    MsgTextController.GetInstance().CreateMsgText("Last 1s!! \nWell Done~ ^^");
                }
            }

            // The boost ends here. The flag is cleared, the buttons come back and timeSpan returns
            // to 0, so the next boost of either kind starts its count from zero.
            if (timeSpan > checkTimeRefinedHoney)
            {
                RefinedHoneyStatus = false;
                RefineHoneyBtn.enabled = true;
                RoyalBtn.enabled = true;
                timeSpan = 0.0f;
                HoneyRainAim.SetActive(false);
                SoundManager.GetInstance().AddSound();
            }
        }

        // Royal jelly boost. TimeLeft drops to 0.05 so the payout timer above fires far more
        // often. Gold is also saved and the drop sound played on every fixed step while the boost
        // runs.
        if (RoyalJelly == true)
        {
            TimeLeft = 0.05f;
            PlayerPrefs.SetString("Gold", m_gold.ToString());
            SoundManager.GetInstance().RoyalWaterDropPlay();
            RoyalBtn.enabled = false;
            RefineHoneyBtn.enabled = false;
            JellyRainAim.SetActive(true);
            timeSpan += Time.deltaTime;

            // After checkTime (15) seconds the boost ends and the payout interval returns to 1
            // second.
            if (timeSpan > checkTime)
            {
                RoyalJelly = false;
                RoyalBtn.enabled = true;
                RefineHoneyBtn.enabled = true;
                timeSpan = 0.0f;
                JellyRainAim.SetActive(false);
                TimeLeft = 1.0f;
                SoundManager.GetInstance().JellyBeeSound();
            }
        }

        // Escape opens the exit window for the current language. The window is looked up by name
        // under the Canvas object on each press.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            string win;

            if (langCode == "Korean")
            {
                win = "ExitWin";
            }
            else
            {
                win = "ExitWinEng";
            }

            GameObject exitWin = GameObject.Find("Canvas").transform.Find(win).gameObject;
            exitWin.SetActive(true);
        }

    }

    private void SetDragThreshold()
    {
        if (eventSystem != null)
        {
            // Converts centimetres to pixels: 0.5 cm × 320 dpi / 2.54 = 62.99, which the cast
            // truncates to 62. Screen.dpi is 0 when the device does not report it, and that gives
            // a threshold of 0.
            eventSystem.pixelDragThreshold = (int)(dragThresholdCM * Screen.dpi / inchToCm);
        }
    }


    public void AppExit()
    {
        Application.Quit();
    }

    /// <summary>
    /// Hides the same language-specific window that Escape opens in FixedUpdate.
    /// </summary>
    public void AppExitCancel()
    {
        string win;

        if (langCode == "Korean")
        {
            win = "ExitWin";
        }
        else
        {
            win = "ExitWinEng";
        }

        GameObject go_Content = GameObject.Find("Canvas").transform.Find(win).gameObject;
        go_Content.SetActive(false);
    }

    /// <summary>
    /// Saves the quit time so the next Start can measure the time away.
    /// </summary>
    void OnApplicationQuit()
    {
        UpdateLastPlayDate();
    }
    /// <summary>
    /// Called by InvokeRepeating from Start, once every jellyReSpawnTime seconds.
    /// </summary>
    void SpawnJelly()
    {
        RoyalJellyController.CreateJellyImg();
        SoundManager.GetInstance().JellyBeeSound();
    }


    #region SET
    /// <summary>
    /// Every write persists Gold as a decimal string. AddGold and the payouts in FixedUpdate both
    /// store through this method.
    /// </summary>
    public void SetGold(decimal newGold)
    {
        m_gold = newGold;
        PlayerPrefs.SetString("Gold", m_gold.ToString());

    }

    /// <summary>
    /// Called once per payout from FixedUpdate, so Gold is written to PlayerPrefs at that same
    /// rate.
    /// </summary>
    public void AddGold(decimal newGold)
    {
        m_gold += newGold;
        SetGold(m_gold);
    }

    public decimal GetGold()
    {
        return m_gold;
    }
    /// <summary>
    /// Subtracts a price from cash (TCash), not from honey.
    /// </summary>
    public void SubTCash(decimal newTCash)
    {
        TCash = TCash - newTCash;
        SetTCash(TCash);
    }
    /// <summary>
    /// Persists Cash as a string; SubTCash also stores through this method.
    /// </summary>
    public void SetTCash(decimal newTCash)
    {
        TCash = newTCash;
        PlayerPrefs.SetString("Cash", TCash.ToString());

    }
    public decimal GetTCash()
    {
        return TCash;
    }

    public decimal GetGoldPerClick()
    {
        return m_goldPerClick;
    }

    /// <summary>
    /// Only whole values are kept. Math.Round on a decimal rounds halves to even, so 10.5 becomes
    /// 10 and 11.5 becomes 12.
    /// </summary>
    public void SetGoldPerClick(decimal newGoldPerClick)
    {
        m_goldPerClick = Math.Round(newGoldPerClick);
        PlayerPrefs.SetString("GoldPerClick", m_goldPerClick.ToString());
    }

    /// <summary>
    /// Adds before rounding, so small increments can vanish: 10 + 0.4 = 10.4 rounds back to 10.
    /// </summary>
    public void AddGoldPerClick(decimal newGoldPerClick)
    {
        m_goldPerClick += newGoldPerClick;
        SetGoldPerClick(m_goldPerClick);
    }

    public decimal GetGoldPerSec()
    {
        return totalGoldPerSec;
    }

    /// <summary>
    /// Persists the new count and plays the add sound. A negative argument lowers the count, and
    /// nothing stops it going below 0.
    /// </summary>
    public void AddRefinedHoney(int newRefinedHoney)
    {
        RefinedHoney = RefinedHoney + newRefinedHoney;
        PlayerPrefs.SetInt("RefinedHoney", RefinedHoney);
        SoundManager.GetInstance().AddSound();
    }

    /// <summary>
    /// Works like AddRefinedHoney for jelly, but plays no sound.
    /// </summary>
    public void AddJelly(int newJelly)
    {
        Jelly = Jelly + newJelly;
        PlayerPrefs.SetInt("Jelly", Jelly);
    }

    public int GetRefinedHoney()
    {
        return RefinedHoney;
    }

    public int GetJelly()
    {
        return Jelly;
    }

    #endregion

    #region save

    /// <summary>
    /// Fills an ItemButton from the PlayerPrefs keys that start with its itemName, which are the
    /// keys SaveItemButton or SaveItemButtonMountains wrote.
    /// </summary>
    public void LoadItemButton(ItemButton itemButton)
    {
        //레벨 로드
        string itemName = itemButton.itemName;
        // Missing keys read as 0, which means not purchased. Mountains save _goldPerSecOff in place
        // of _goldPerSec, so each yield reads 0 when its key is missing.
        itemButton.level = PlayerPrefs.GetInt(itemName + "_level");
        //가격 로드
        //key, 기본값(무조건 double형) => decimal.Parse로 강제형변환
        itemButton.currCost = decimal.Parse(PlayerPrefs.GetString(itemName + "_cost", itemButton.startCurrCost.ToString()));
        //초당 금 로드
        itemButton.goldPerSec = decimal.Parse(PlayerPrefs.GetString(itemName + "_goldPerSec", "0"));
        itemButton.goldPerSecOff = decimal.Parse(PlayerPrefs.GetString(itemName + "_goldPerSecOff", "0"));
        //구매 상태(isPurchased) 로드
        if (PlayerPrefs.GetInt(itemName + "_isPurchased") == 1)
        {
            itemButton.isPurchased = true;
        }
        else
        {
            itemButton.isPurchased = false;
        }
    }

    /// <summary>
    /// Writes the level, cost, per-second yield and purchase flag under keys that start with
    /// itemName. The flag is stored as 1 or 0.
    /// </summary>
    public void SaveItemButton(ItemButton itemButton)
    {
        //레벨 세이브-반환값x
        string itemName = itemButton.itemName;
        // level = 3 /key= nailLeg_level
        PlayerPrefs.SetInt(itemName + "_level", itemButton.level);
        //가격 저장
        PlayerPrefs.SetString(itemName + "_cost", itemButton.currCost.ToString());
        //초당 금 합계 저장
        PlayerPrefs.SetString(itemName + "_goldPerSec", itemButton.goldPerSec.ToString());
        //구매 상태(isPurchased) 저장
        if (itemButton.isPurchased)
        {
            PlayerPrefs.SetInt(itemName + "_isPurchased", 1);
        }
        else
        {
            PlayerPrefs.SetInt(itemName + "_isPurchased", 0);
        }
    }


    /// <summary>
    /// Writes the same keys as SaveItemButton, except that the yield goes under _goldPerSecOff,
    /// which LoadItemButton reads into goldPerSecOff. No _goldPerSec key is written.
    /// </summary>
    public void SaveItemButtonMountains(ItemButton itemButton)
    {
        //레벨 세이브-반환값x
        string itemName = itemButton.itemName;
        // level = 3 /key= nailLeg_level
        PlayerPrefs.SetInt(itemName + "_level", itemButton.level);
        //가격 저장
        PlayerPrefs.SetString(itemName + "_cost", itemButton.currCost.ToString());
        //초당 금 합계 저장
        PlayerPrefs.SetString(itemName + "_goldPerSecOff", itemButton.goldPerSecOff.ToString());

        //구매 상태(isPurchased) 저장
        if (itemButton.isPurchased)
        {
            PlayerPrefs.SetInt(itemName + "_isPurchased", 1);
        }
        else
        {
            PlayerPrefs.SetInt(itemName + "_isPurchased", 0);
        }
    }


    #endregion

    /// <summary>
    /// Starts the refined honey boost only if clicks pay honey and at least one refined honey
    /// remains. It then spends one, saves the count and sets the flag that FixedUpdate reads. The
    /// Korean and English branches differ only in their message text.
    /// </summary>
    public void RefinedHoneyPointStart()
    {
        if (langCode == "Korean")
        {
            if (m_goldPerClick > 0m)
            {
                // A shortage only shows a message; only the zero-rate case also plays the fail
                // sound.
                if (RefinedHoney < 1)
                {
                    MsgTextController.GetInstance().CreateMsgText("순수꿀이 부족합니다. ^^;");
                }
                else
                {
                    RefinedHoneyStatus = true;
                    RefinedHoney = RefinedHoney - 1;
                    PlayerPrefs.SetInt("RefinedHoney", RefinedHoney);
                    SoundManager.GetInstance().JellyBeeSound();
                }
            }
            else
            {
                MsgTextController.GetInstance().CreateMsgText("클릭당 꿀이 0입니다.");
                SoundManager.GetInstance().FailSound();
            }
        }
        else
        {
            if (m_goldPerClick > 0m)
            {
                if (RefinedHoney < 1)
                {
                    MsgTextController.GetInstance().CreateMsgText("Pure Honey is Needed~ ^^;");
                }
                else
                {
                    RefinedHoneyStatus = true;
                    RefinedHoney = RefinedHoney - 1;
                    PlayerPrefs.SetInt("RefinedHoney", RefinedHoney);
                    SoundManager.GetInstance().JellyBeeSound();
                }
            }
            else
            {
                MsgTextController.GetInstance().CreateMsgText("Click Honey is Zero!!");
                SoundManager.GetInstance().FailSound();
            }
        }
    }

    /// <summary>
    /// Starts royal jelly only when totalGoldPerSec is above 0. The boost only speeds up the
    /// per-second payouts, so a zero rate would add nothing. When it starts, one jelly is spent and
    /// the count is saved.
    /// </summary>
    public void RoyalPointStart()
    {

        if (langCode == "Korean")
        {
            if (totalGoldPerSec > 0m)
            {
                if (Jelly < 1)
                {
                    MsgTextController.GetInstance().CreateMsgText("로얄젤리가 부족합니다. ^^;");
                }
                else
                {
                    RoyalJelly = true;
                    Jelly = Jelly - 1;
                    PlayerPrefs.SetInt("Jelly", Jelly);
                    SoundManager.GetInstance().JellyBeeSound();
                }
            }
            else
            {
                MsgTextController.GetInstance().CreateMsgText("초당 꿀이 0이에요. \n도구를 보유하세요~");
                SoundManager.GetInstance().FailSound();
            }
        }
        else
        {
            if (totalGoldPerSec > 0m)
            {
                if (Jelly < 1)
                {
                    MsgTextController.GetInstance().CreateMsgText("Royal Jelly is Zero ^^;");
                }
                else
                {
                    RoyalJelly = true;
                    Jelly = Jelly - 1;
                    PlayerPrefs.SetInt("Jelly", Jelly);
                    SoundManager.GetInstance().JellyBeeSound();
                }
            }
            else
            {
                MsgTextController.GetInstance().CreateMsgText("Click Honey is Zero!! \nLet's have some Tools~");
                SoundManager.GetInstance().FailSound();
            }
        }
    }

    /// <summary>
    /// Each SubMenuNDisplay method hides the main menu, shows its own panel and records that panel
    /// in CurGameObject for CloseSubMenu.
    /// </summary>
    public void SubMenu1Display()
    {
        MainMenu.SetActive(false);
        SubMenu1.SetActive(true);
        CurGameObject = SubMenu1;
        SoundManager.GetInstance().ClickPlay();
    }

    public void SubMenu3Display()
    {
        MainMenu.SetActive(false);
        SubMenu3.SetActive(true);
        CurGameObject = SubMenu3;
        SoundManager.GetInstance().ClickPlay();
    }

    public void SubMenu2Display()
    {
        MainMenu.SetActive(false);
        SubMenu2.SetActive(true);
        CurGameObject = SubMenu2;
        SoundManager.GetInstance().ClickPlay();
    }

    public void SubMenu4Display()
    {
        MainMenu.SetActive(false);
        SubMenu4.SetActive(true);
        CurGameObject = SubMenu4;
        SoundManager.GetInstance().ClickPlay();
    }

    /// <summary>
    /// Must follow a SubMenuNDisplay call, because CurGameObject is null until then.
    /// </summary>
    public void CloseSubMenu()
    {
        CurGameObject.SetActive(false);
        MainMenu.SetActive(true);
        SoundManager.GetInstance().ClickPlay();
    }

    /// <summary>
    /// Sells all honey for cash one to one, and an amount of 300000 or more plays the multi-coin
    /// sound. Example: 500000 honey adds 500000 cash and leaves Gold at 0, and both keys are saved.
    /// </summary>
    public void SellHoney()
    {
        if (m_gold > 0m)
        {
            TCash = TCash + m_gold;

            if (m_gold < 300000m)
            {
                SoundManager.GetInstance().SingleCoinPlay();
            }
            else
            {
                SoundManager.GetInstance().MultiCoinPlay();
            }

            m_gold = 0.0m;
            PlayerPrefs.SetString("Gold", m_gold.ToString());
            PlayerPrefs.SetString("Cash", TCash.ToString());
        }
        else

        {
            if (langCode == "Korean")
            {
                MsgTextController.GetInstance().CreateMsgText("수집된 꿀이 없습니다. ^^;");
                SoundManager.GetInstance().FailSound();
            }
            else
            {
                MsgTextController.GetInstance().CreateMsgText("No Honey!! \nClick!! Click!! ^^");
                SoundManager.GetInstance().FailSound();
            }
        }
    }

    /// <summary>
    /// Reads the last save time, which UpdateLastPlayDate stores as a DateTime.ToBinary number.
    /// With no Time key it returns now, so timeAfterLastPlay is 0 and no offline honey is paid.
    /// </summary>
    DateTime GetLastPlayDate()
    {
        if (!PlayerPrefs.HasKey("Time"))
            return DateTime.Now;

        string savedDate = PlayerPrefs.GetString("Time");
        long temp = Convert.ToInt64(savedDate);

        // Convert the old time from binary to a DataTime variable
        DateTime lastTime = DateTime.FromBinary(temp);
        return lastTime;
    }

    /// <summary>
    /// Stores now in binary form, which keeps the DateTime kind, so FromBinary restores it as local
    /// time.
    /// </summary>
    void UpdateLastPlayDate()
    {
        PlayerPrefs.SetString("Time", System.DateTime.Now.ToBinary().ToString());
    }

    /// <summary>
    /// Whole seconds since the last save, truncated by the int cast, so 90.9 seconds gives 90. The
    /// clock is read on each access, so Start's range check and its multiplication can see values a
    /// moment apart.
    /// </summary>
    public int timeAfterLastPlay
    {
        get
        {
            DateTime currnetTime = System.DateTime.Now;

            DateTime lastPlay = GetLastPlayDate();

            return (int)currnetTime.Subtract(lastPlay).TotalSeconds;
        }
    }

    /// <summary>
    /// Groups digits in blocks of four, with a unit letter before each block and higher units for
    /// larger numbers.
    /// </summary>
    string GetThousandCommaText(decimal data)
    {
        string strA;
        string strB;
        string strC;
        string strD;
        string strE;
        string strF;
        if (langCode == "Korean")
        {
            strA = "a";
            strB = "b";
            strC = "c";
            strD = "d";
            strE = "e";
            strF = "f";
        }
        else
        {
            strA = "a";
            strB = "b";
            strC = "c";
            strD = "d";
            strE = "e";
            strF = "f";
        }

        string moneyText;
        // Each # is a digit placeholder and the letters and spaces are literals, filled from the
        // right. In the second branch 12345678 gives "1234a 5678" and 123456 gives "12a 3456".
        // Fractions are rounded off, and 9999 itself falls to the last branch's plain format.
        if (data < 9999)
        {
            moneyText = string.Format("{0:####}", data);
        }
        else if (data > 9999 && data <= 99999999)
        {
            moneyText = string.Format("{0:####" + strA + " ####}", data);
        }
        else if (data > 99999999 && data <= 999999999999)
        {
            moneyText = string.Format("{0:####" + strB + " ####" + strA + " ####}", data);
        }
        else if (data > 999999999999 && data <= 9999999999999999)
        {
            moneyText = string.Format("{0:####" + strC + " ####" + strB + " ####" + strA + " ####}", data);
        }
        else if (data > 9999999999999999 && data <= 99999999999999999999.99m)
        {
            moneyText = string.Format("{0:####" + strD + " ####" + strC + " ####" + strB + " ####" + strA + " ####}", data);
        }
        else if (data > 99999999999999999999.99m && data <= 999999999999999999999999.00m)
        {
            moneyText = string.Format("{0:####" + strE + " ####" + strD + " ####" + strC + " ####" + strB + " ####" + strA + " ####}", data);
        }
        else if (data > 999999999999999999999999.00m && data <= 9999999999999999999999999999m)
        {
            moneyText = string.Format("{0:####" + strF + " ####" + strE + " ####" + strD + " ####" + strC + " ####" + strB + " ####" + strA + " ####}", data);
        }
        else
        {
            moneyText = string.Format("{0:####}", data);
        }
        // An all-# pattern formats zero as an empty string, so zero is shown as "0".
        if (moneyText == string.Empty)
        {
            moneyText = "0";
        }
        return moneyText;
    }

    /// <summary>
    /// Opens the review prompt for the current language, found by name under the Canvas.
    /// </summary>
    public void OpenReviewPageWin()
    {
        string win;

        if (langCode == "Korean")
        {
            win = "ReviewPageWin";
        }
        else
        {
            win = "ReviewPageWinEng";
        }

        GameObject go_Content = GameObject.Find("Canvas").transform.Find(win).gameObject;
        go_Content.SetActive(true);
        SoundManager.GetInstance().JellyBeeSound();
    }

    public void CloseReviewPageWin()
    {
        string win;

        if (langCode == "Korean")
        {
            win = "ReviewPageWin";
        }
        else
        {
            win = "ReviewPageWinEng";
        }

        GameObject go_Content = GameObject.Find("Canvas").transform.Find(win).gameObject;
        go_Content.SetActive(false);
        SoundManager.GetInstance().WinCloseSound();
    }

    /// <summary>
    /// Opens the app's store details page using projectName, closes the prompt and grants 3 jelly
    /// and 3 refined honey. It also sets the Review key to 1.
    /// </summary>
    public void GoReviewPage()
    {
        string phrase;

        if (langCode == "Korean")
        {
            phrase = "순수꿀 +3개와 \n로얄젤리 3개 획득!!";
        }
        else
        {
            phrase = "Pure Honey +3 \n& Royall Jelly +3 \nare Achieved!!";
        }

        Application.OpenURL("market://details?id=" + projectName);
        CloseReviewPageWin();
        GetInstance().AddJelly(3);
        GetInstance().AddRefinedHoney(3);
        // Shows both +3 rewards as one floating text, on two lines.
        FloatingTextController.CreateFloatingText2("+" + 3 + "\n+" + 3);
        MsgTextController.GetInstance().CreateMsgText(phrase);
        SoundManager.GetInstance().MultiCoinPlay();
        PlayerPrefs.SetInt("Review", 1);
    }

}
