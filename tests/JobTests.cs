/*
 * Plays each job of the game from a fresh install through the GameTest helpers: saved values
 * written with PlayerPrefs before Start stand for an earlier save, Start loads scene 0 and runs
 * 0.42 s, and Click presses buttons by name with 0.04 s of frames each. Checks read the HUD texts,
 * the active state of Canvas objects, the on-screen message, saved values and the engine log lines
 * ("spawn", "destroy", "sound", "text", "url", "ad"). Timed checks count on Run rounding seconds
 * to whole 0.02 s frames, so each pair of Run calls brackets the moment a change is expected.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job, played as a player would. Saved values set before Start stand for a
/// game saved earlier.
/// </summary>
public class JobTests : GameTest
{
    [Fact]
    public void LoadingMovesToTheGameSceneAfter035Seconds()
    {
        // Run(0.34f) is 17 frames, so the game scene must not exist yet; the next 3 frames take
        // play to 0.40 s, past the 0.35 s switch.
        Engine.Start(0);
        Run(0.34f);
        Assert.Null(GameObject.Find("GameManager"));
        Run(0.06f);
        Assert.Contains("load scene 1", log);
        Assert.NotNull(GameObject.Find("GameManager"));
    }

    [Fact]
    public void ASecondStartRestoresProgressItemsImagesAndSound()
    {
        // The first run saves a hive, two taps, sound on and a mountain; Restart quits, clears the
        // static DataController fields and starts again, so everything checked after it comes back
        // from the saved file alone.
        PlayerPrefs.SetString("Cash", "2000000000");
        PlayerPrefs.SetInt("HiveBox_level", 1);
        PlayerPrefs.SetInt("T2_level", 1);
        PlayerPrefs.SetInt("F5_level", 1);
        Start();
        Click("Tap", "Tap", "SoundOffObj", "HiveShop", "BuyHive", "Close", "MountainShop", "BuyM1", "Close");
        Restart();
        Assert.Equal("2g", Text("Gold"));
        // The cash is 10 below the saved two billion, shown in four-digit groups.
        Assert.Equal("9b 9999a 9990$", Text("Cash"));
        Assert.Equal("5", Text("PureHoney"));
        Assert.Equal("3", Text("Jelly"));
        Assert.Equal("+2g/click", Text("PerTap"));
        Assert.True(Canvas("SoundOnObj").activeSelf);
        Assert.True(Canvas("1_Top/BackImage/HiveBox").activeSelf);
        Assert.False(Canvas("1_Top/BackImage/BeeHive").activeSelf);
        Assert.True(Canvas("T2").activeSelf && Canvas("F5").activeSelf && Canvas("M1").activeSelf);
        Click("HiveShop");
        // The hive shop text reads the restored level and the next cost, so the shop's own state
        // must be rebuilt from the save, not just the HUD.
        Assert.Equal("LEVEL : 1\ncost : 11$\nADD : +1g", Text("SubMenu1/BuyHive"));
        Click("Close", "MountainShop");
        Assert.Equal("LEVEL : 1\ncost : 10b 5200a 0000$\nSec(Off) : +102 g", Text("SubMenu4/BuyM1"));
    }

    [Fact]
    public void FirstRunShowsHelpAndANewDayResetsTheAdCount()
    {
        // A check date from yesterday makes the saved count of 12 ads reset to 0 and the date
        // become today; HelpPage is 1 once the first-run help has shown.
        PlayerPrefs.SetString("CheckDate", DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"));
        PlayerPrefs.SetInt("AdsCount", 12);
        Start();
        Assert.True(Canvas("HelpPageEng").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("HelpPage"));
        Assert.Equal(0, PlayerPrefs.GetInt("AdsCount"));
        Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), PlayerPrefs.GetString("CheckDate"));
    }

    [Fact]
    public void TheHiveBoxPaysHoneyForTheTimeAway()
    {
        PlayerPrefs.SetInt("HiveBox_level", 1);
        PlayerPrefs.SetString("GoldPerClick", "500");
        // One hour away with Hive Box level 1 and 500 per tap pays 36000 honey, 10 a second for
        // 3600 s, and the message groups it as 3a 6000.
        PlayerPrefs.SetString("Time", DateTime.Now.AddHours(-1).ToBinary().ToString());
        Start();
        Assert.Equal(36000m, Saved("Gold"));
        Assert.Equal("During your rest time, \n*Wooden Hive : +3a 6000g \n Honey Achived!! ^^", Message());
    }

    [Fact]
    public void ATapAddsPerTapAndTheHiveBoxBonusDoubledUnderPureHoney()
    {
        PlayerPrefs.SetString("soundStatus", "on");
        PlayerPrefs.SetInt("HiveBox_level", 5);
        PlayerPrefs.SetString("GoldPerClick", "200");
        Start();
        // 200 per tap plus a Hive Box bonus of 10 gives 210; under Pure Honey both double, 400 +
        // 20, so the total becomes 210 + 420 = 630.
        Click("Tap");
        Assert.Equal(210m, Saved("Gold"));
        Assert.Contains("text Canvas/PopUpTextParent(Clone)/PopUpText: +200\\n(Add Honey +10)", log);
        Assert.Contains("sound WaterDrop", log);
        Click("RefineHoneyBtn", "Tap");
        Assert.Equal(630m, Saved("Gold"));
        Assert.Contains("text Canvas/PopUpTextParent(Clone)/PopUpText: +400\\n(Add Honey +20)", log);
        // Four-digit groups carry the unit of their place: 400000 is 40 ten thousand.
        DataController.GetInstance().SetGoldPerClick(200000);
        // With 200000 per tap, doubled to 400000, the pop-up names the group unit in words rather
        // than with a letter.
        Click("Tap");
        Assert.Contains("text Canvas/PopUpTextParent(Clone)/PopUpText: +40ten thousand  0000\\n(Add Honey +2ten thousand  0000)", log);
    }

    [Fact]
    public void HoneyPerSecondComesEachSecondAndTheHudGroupsIt()
    {
        PlayerPrefs.SetString("TotalGoldPerSec", "5000");
        Start();
        Assert.Equal("5000g", Text("Gold"));
        // The saved rate of 5000 a second shows at once, and after 1.1 s one more second has been
        // paid: 10000, grouped as 1a 0000.
        Run(1.1f);
        Assert.Equal("1a 0000g", Text("Gold"));
        Assert.Equal("+5000g/sec", Text("PerSec"));
    }

    [Fact]
    public void SellTurnsAllHoneyIntoCash()
    {
        PlayerPrefs.SetString("Gold", "5");
        Start();
        // Selling five honey gives five cash; a second sell with nothing left is refused with a
        // message and leaves the saved cash at 5.
        Click("Sell");
        Assert.Equal("5$", Text("Cash"));
        Assert.Equal("0g", Text("Gold"));
        Click("Sell");
        Assert.Equal("No Honey!! \nClick!! Click!! ^^", Message());
        Assert.Equal(5m, Saved("Cash"));
    }

    [Fact]
    public void BuyingTheHiveSpendsCashAndRaisesPerTap()
    {
        PlayerPrefs.SetString("Cash", "15");
        Start();
        // Cash 15 minus the first hive cost leaves 5, so that cost is 10; the shop then shows the
        // next cost of 11, which 5 cannot pay.
        Click("HiveShop", "BuyHive");
        Assert.Equal("5$", Text("Cash"));
        Assert.Equal("+2g/click", Text("PerTap"));
        Assert.Equal("LEVEL : 1\ncost : 11$\nADD : +1g", Text("SubMenu1/BuyHive"));
        Click("BuyHive");
        Assert.Equal("You needs more Money!!\n Let's collect Honey!! ^^", Message());
        Assert.Equal(1, PlayerPrefs.GetInt("Hive_level"));
    }

    [Fact]
    public void TheHiveBoxReplacesTheBeeHiveAndOpensAdWindowTwo()
    {
        // Hive level 20 is enough to buy the Hive Box, which costs 500 of the 1000 cash and swaps
        // the hive picture.
        PlayerPrefs.SetInt("Hive_level", 20);
        PlayerPrefs.SetString("Cash", "1000");
        Start();
        Click("HiveShop", "BuyHiveBox");
        Assert.Equal(500m, Saved("Cash"));
        Assert.True(Canvas("1_Top/BackImage/HiveBox").activeSelf);
        Assert.False(Canvas("1_Top/BackImage/BeeHive").activeSelf);
        Assert.Contains("spawn AdsWin2Eng(Clone)", log);
    }

    [Fact]
    public void ToolsRaisePerSecondAndT7BringsT8AndFasterJelly()
    {
        PlayerPrefs.SetString("soundStatus", "on");
        PlayerPrefs.SetInt("HiveBox_level", 1);
        PlayerPrefs.SetInt("T6_level", 15);
        PlayerPrefs.SetString("Cash", "2000100");
        // Cash 2000100 pays exactly for T1 and T7, leaving 0; the saved T6 level of 15 is what
        // lets T7 be bought.
        Start();
        Click("ToolShop", "BuyT1");
        Assert.True(Canvas("T1").activeSelf);
        Assert.Contains("sound Tools", log);
        Assert.Equal("+1g/sec", Text("PerSec"));
        // JellyBeeSpawnTime is absent until T7 is bought, then saved.
        Assert.False(PlayerPrefs.HasKey("JellyBeeSpawnTime"));
        Click("BuyT7");
        Assert.True(Canvas("T7").activeSelf && Canvas("T8").activeSelf);
        Assert.True(PlayerPrefs.HasKey("JellyBeeSpawnTime"));
        Assert.Equal(0m, Saved("Cash"));
    }

    [Fact]
    public void BugFriendsFollowTheToolChain()
    {
        // With T7 owned, F0 can be bought and raises honey a second to 51250.
        PlayerPrefs.SetInt("T7_level", 1);
        PlayerPrefs.SetString("Cash", "5000000");
        Start();
        Click("FriendShop", "BuyF0");
        Assert.True(Canvas("F0").activeSelf);
        Assert.Equal("+5a 1250g/sec", Text("PerSec"));
        Assert.Equal(1, PlayerPrefs.GetInt("F0_level"));
    }

    [Fact]
    public void MountainsRaiseTheOfflineRateAndM6ShowsTheEnding()
    {
        // F5 owned unlocks M1, which sets the offline rate to 102; M6 saved at level 2 goes to 3
        // and opens the ending page and its button.
        PlayerPrefs.SetInt("F5_level", 1);
        PlayerPrefs.SetInt("M6_level", 2);
        PlayerPrefs.SetString("Cash", "244000000000");
        Start();
        Click("MountainShop", "BuyM1");
        Assert.True(Canvas("M1").activeSelf);
        Assert.Equal(102m, Saved("TotalGoldPerSecOff"));
        Click("BuyM6");
        Assert.True(Canvas("Img_Ending_Eng").activeSelf);
        Assert.True(Canvas("Btn_Ending").activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("M6_level"));
    }

    [Fact]
    public void PureHoneyBoostsFor15SecondsWithTheBoostButtonsOff()
    {
        PlayerPrefs.SetString("TotalGoldPerSec", "1");
        Start();
        // Pure Honey falls from 5 to 4 and, while the boost runs, a Royal Jelly click spends
        // nothing: Jelly stays at 3.
        Click("RefineHoneyBtn");
        Assert.Equal(4, PlayerPrefs.GetInt("RefinedHoney"));
        Assert.True(Canvas("HoneyRainAim").activeSelf);
        Click("RoyalBtn");
        Assert.Equal("3", Text("Jelly"));
        Run(1f);
        Assert.Equal("Hurry Up!! Bee Honey!!\nLet's Get Double Honey!!(x2) \n Click!! Click!! Click!!", Message());
        // Each timed message is shown once, for its own time: the 5 s one from 4.5 s to 7 s.
        Run(4.9f);
        // About 5.98 s after the boost began; the next Run reaches about 7.28 s, when no message
        // shows.
        Assert.Equal("Passed 5sec", Message());
        Run(1.3f);
        Assert.Null(Message());
        // At about 15.1 s the boost is over and both boost buttons work again.
        Run(7.8f);
        Assert.False(Canvas("HoneyRainAim").activeSelf);
        Assert.True(Canvas("RoyalBtn").GetComponent<Button>().enabled && Canvas("RefineHoneyBtn").GetComponent<Button>().enabled);
    }

    [Fact]
    public void RoyalJellySpeedsUpIncomeFor15Seconds()
    {
        PlayerPrefs.SetString("TotalGoldPerSec", "1");
        Start();
        // Jelly falls from 3 to 2; with a base rate of 1 a second, more than 50 honey in 5 s shows
        // the speed-up.
        Click("RoyalBtn");
        Assert.Equal("2", Text("Jelly"));
        Assert.True(Canvas("JellyRainAim").activeSelf);
        Run(5f);
        Assert.True(Saved("Gold") > 50m);
        Run(11f);
        Assert.False(Canvas("JellyRainAim").activeSelf);
        decimal gold = Saved("Gold");
        Run(2f);
        // After about 16 s the boost is off, so two more seconds add exactly 2 at the base rate.
        Assert.Equal(gold + 2m, Saved("Gold"));
    }

    [Fact]
    public void RoyalJellyAppearsAfter80SecondsAndOpensAdWindowOne()
    {
        Start();
        // The first Royal Jelly must not appear by 79.5 s after Start and must by 80 s.
        Run(79.5f);
        Assert.DoesNotContain("spawn RoyalJellyImg(Clone)", log);
        Run(0.5f);
        Assert.Contains("spawn RoyalJellyImg(Clone)", log);
        Click("RoyalJelly");
        Assert.Contains("spawn AdsWinEng(Clone)", log);
        // The jelly image is destroyed one frame after its click, not in the same frame.
        Run(0.02f);
        Assert.Contains("destroy RoyalJellyImg(Clone)", log);
        // 160 more seconds bring exactly one more jelly, two spawns in all.
        Run(160f);
        Assert.Equal(2, log.FindAll(line => line == "spawn RoyalJellyImg(Clone)").Count);
    }

    [Fact]
    public void WatchingAdOneGivesPureHoneyAndJellyAndCounts()
    {
        Start();
        Run(80f);
        // Watching the first ad window's video takes Pure Honey from 5 to 7 and Jelly from 3 to 4,
        // and counts one ad.
        Click("RoyalJelly", "Watch");
        Assert.Contains("ad rewardedVideo", log);
        Assert.Equal(7, PlayerPrefs.GetInt("RefinedHoney"));
        Assert.Equal(4, PlayerPrefs.GetInt("Jelly"));
        Assert.Equal(1, PlayerPrefs.GetInt("AdsCount"));
        Assert.Equal("Pure Honey +2\n & Royal Jelly +1\n are Achieved!!", Message());
        Run(0.02f);
        Assert.Contains("destroy AdsWinEng(Clone)", log);
    }

    [Fact]
    public void WatchingAdTwoGivesThreePureHoneyAndCounts()
    {
        PlayerPrefs.SetInt("Hive_level", 14);
        PlayerPrefs.SetString("Cash", "100");
        Start();
        // Buying the hive from level 14 opens the second ad window; watching it takes Pure Honey
        // from 5 to 8.
        Click("HiveShop", "BuyHive", "Watch2");
        Assert.Equal(8, PlayerPrefs.GetInt("RefinedHoney"));
        Assert.Equal(1, PlayerPrefs.GetInt("AdsCount"));
        Assert.Equal("Pure Honey +3 are Achieved!!", Message());
    }

    [Fact]
    public void ShopMenusOpenAndClose()
    {
        Start();
        string[] shops = { "HiveShop", "ToolShop", "FriendShop", "MountainShop" };
        for (int i = 0; i < 4; i++)
        {
            // SubMenu numbers follow the shop order, so shops[i] opens SubMenu i + 1.
            Click(shops[i]);
            Assert.True(Canvas("SubMenu" + (i + 1)).activeSelf);
            Assert.False(Canvas("MainMenu").activeSelf);
            Click("Close");
            Assert.False(Canvas("SubMenu" + (i + 1)).activeSelf);
            Assert.True(Canvas("MainMenu").activeSelf);
        }
    }

    [Fact]
    public void HelpPageOpensAndCloses()
    {
        Start();
        // On a fresh install the help page is already open when play starts.
        Click("HelpClose");
        Assert.False(Canvas("HelpPageEng").activeSelf);
        Click("Help");
        Assert.True(Canvas("HelpPageEng").activeSelf);
    }

    [Fact]
    public void TheEndingButtonStaysAndOpensTheEndingPage()
    {
        // A saved Ending flag keeps the ending button on screen from the start.
        PlayerPrefs.SetInt("Ending", 1);
        Start();
        Assert.True(Canvas("Btn_Ending").activeSelf);
        Click("Btn_Ending");
        Assert.True(Canvas("Img_Ending_Eng").activeSelf);
        Click("EndingClose");
        Assert.False(Canvas("Img_Ending_Eng").activeSelf);
    }

    [Fact]
    public void SoundSwitchesOnAndOffAndEffectsPlayOnlyWhenOn()
    {
        Start();
        // Sound starts off, so the first tap plays nothing; after switching on one tap plays, and
        // after switching off again the count stays at one.
        Click("Tap");
        Assert.DoesNotContain("sound WaterDrop", log);
        Click("SoundOffObj", "Tap");
        Assert.True(Canvas("SoundOnObj").activeSelf);
        Assert.Equal("on", PlayerPrefs.GetString("soundStatus"));
        Assert.Single(log.FindAll(line => line == "sound WaterDrop"));
        Click("SoundOnObj", "Tap");
        Assert.True(Canvas("SoundOffObj").activeSelf);
        Assert.Single(log.FindAll(line => line == "sound WaterDrop"));
    }

    [Fact]
    public void TheReviewWindowClosesOrGoesToTheStoreForARreward()
    {
        PlayerPrefs.SetInt("HiveBox_level", 1);
        PlayerPrefs.SetInt("T4_level", 3);
        PlayerPrefs.SetString("Cash", "1000");
        Start();
        // Buying T1 with T4 at level 3 shows the review window; Review opens the store link and
        // gives 3 Jelly and 3 Pure Honey, 3 to 6 and 5 to 8, and saves Review as 1.
        Click("ToolShop", "BuyT1");
        Assert.True(Canvas("ReviewPageWinEng").activeSelf);
        Click("ReviewClose");
        Assert.False(Canvas("ReviewPageWinEng").activeSelf);
        Click("BuyT1", "Review");
        Assert.False(Canvas("ReviewPageWinEng").activeSelf);
        Assert.Contains(log, line => line.StartsWith("url market://details?id="));
        Assert.Equal(6, PlayerPrefs.GetInt("Jelly"));
        Assert.Equal(8, PlayerPrefs.GetInt("RefinedHoney"));
        Assert.Equal(1, PlayerPrefs.GetInt("Review"));
    }

    [Fact]
    public void TheBackKeyOpensTheExitWindowAndExitSavesTheTime()
    {
        Start();
        // The key counts in the frame after it is pressed, so one frame is run before the check.
        Engine.PressKey(KeyCode.Escape);
        Run(0.02f);
        Assert.True(Canvas("ExitWinEng").activeSelf);
        Click("ExitCancel");
        Assert.False(Canvas("ExitWinEng").activeSelf);
        Engine.PressKey(KeyCode.Escape);
        // The time is set a day back before Exit so the check sees a fresh stamp written on exit,
        // within 5 s of now.
        PlayerPrefs.SetString("Time", DateTime.Now.AddDays(-1).ToBinary().ToString());
        Click("Exit");
        Assert.True(Engine.HasQuit);
        Assert.True(DateTime.Now - DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("Time"))) < TimeSpan.FromSeconds(5));
    }

    [Fact]
    public void ResetWipesEverySaveAndStartsAgain()
    {
        PlayerPrefs.SetString("Gold", "50");
        PlayerPrefs.SetInt("HelpPage", 1);
        Start();
        Click("Reset");
        Assert.False(PlayerPrefs.HasKey("Gold"));
        // The first log line is skipped so only a later scene 0 load counts.
        Assert.Contains("load scene 0", log.GetRange(1, log.Count - 1));
        Run(0.42f);
        Assert.Equal("0g", Text("Gold"));
        Assert.True(Canvas("HelpPageEng").activeSelf);
    }

    [Fact]
    public void FloatingTextsAndMessagesVanishInTime()
    {
        Start();
        // A sell with no honey shows a message while the tap pop-up appears; the pop-up goes
        // between 0.9 and 1.1 s later.
        Click("Sell", "Tap");
        Run(0.9f);
        Assert.DoesNotContain("destroy PopUpTextParent(Clone)", log);
        Run(0.2f);
        Assert.Contains("destroy PopUpTextParent(Clone)", log);
        // The message is still shown after about 2.4 s and gone by 2.5 s, when the hide line is
        // logged.
        Run(1.3f);
        Assert.NotNull(Message());
        Run(0.1f);
        Assert.Null(Message());
        Assert.Contains("hide Canvas/MsgTextObject", log);
    }
}
