/*
 * Checks the rules that the jobs rest on, through the same GameTest helpers: the four-digit
 * grouping of the HUD, the daily ad count, offline caps, mountain yields, unlock refusals, level
 * caps, boost refusals, jelly timing, ad limits and Korean text. Several tests quit and start
 * again within one test, clearing the saves between runs, so each phase starts from its own saved
 * values.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>The rules that the jobs rest on: unlocks, caps, refusals, offline caps, ad limits and bounds.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void HudGroupsDigitsInFoursAtTheBounds()
    {
        // A bare UIManager on a new object is enough to test the grouping: 123456789 splits from
        // the right into 1, 2345, 6789.
        UIManager hud = new GameObject("Hud").AddComponent<UIManager>();
        Assert.Equal("0", hud.GetThousandCommaText(0));
        Assert.Equal("9999", hud.GetThousandCommaText(9999));
        Assert.Equal("1a 0000", hud.GetThousandCommaText(10000));
        Assert.Equal("1b 2345a 6789", hud.GetThousandCommaText(123456789));
    }

    [Fact]
    public void TheSameDayKeepsTheAdCount()
    {
        // A check date of today keeps the saved count of 5.
        PlayerPrefs.SetString("CheckDate", DateTime.Now.ToString("yyyy-MM-dd"));
        PlayerPrefs.SetInt("AdsCount", 5);
        Start();
        Assert.Equal(5, PlayerPrefs.GetInt("AdsCount"));
    }

    [Fact]
    public void OfflineHoneyIsCappedAt24HoursOr72HoursWithAMountain()
    {
        // 25 h away with the Hive Box pays only 24 h at 10 a second; 73 h with M1 pays 72 h at 10
        // + 102; 100 s with M1 alone pays 10200, shown as 1a 0200.
        StartAway(TimeSpan.FromHours(25), "HiveBox_level");
        Assert.Equal(10m * 24 * 3600, Saved("Gold"));
        StartAway(TimeSpan.FromHours(73), "HiveBox_level", "M1_level");
        Assert.Equal((10m + 102m) * 72 * 3600, Saved("Gold"));
        StartAway(TimeSpan.FromSeconds(100), "M1_level");
        Assert.Equal(102m * 100, Saved("Gold"));
        Assert.Equal("During your rest time, \n*Wooden Hive : +1a 0200g \n Honey Achived!! ^^", Message());
    }

    /// <summary>A saved game with 500 per tap and a mountain rate of 102 a second, left that long ago.</summary>
    void StartAway(TimeSpan away, params string[] owned)
    {
        // Quitting first lets the old run save, then DeleteAll wipes that save before the new one
        // is written.
        Application.Quit();
        PlayerPrefs.DeleteAll();
        foreach (string level in owned) PlayerPrefs.SetInt(level, 1);
        PlayerPrefs.SetString("GoldPerClick", "500");
        PlayerPrefs.SetString("TotalGoldPerSecOff", "102");
        PlayerPrefs.SetString("Time", (DateTime.Now - away).ToBinary().ToString());
        Start();
    }

    [Fact]
    public void AMountainBoughtAfterARestartBuildsOnItsSavedYield()
    {
        PlayerPrefs.SetInt("F5_level", 1);
        PlayerPrefs.SetString("Cash", "10000000000");
        Start();
        // The first M1 gives 102 a second; after a restart a second M1 must add 207 on top of the
        // saved yield, 309 in all.
        Click("MountainShop", "BuyM1");
        Restart();
        Click("MountainShop", "BuyM1");
        Assert.Equal(102m + 207m, Saved("TotalGoldPerSecOff"));
        Assert.Equal(207m, Saved("M1_goldPerSecOff"));
    }

    [Fact]
    public void EachItemIsRefusedUntilItsUnlock()
    {
        // Hive level 19 is one short of the Hive Box; every item then is refused for its own
        // missing unlock and the cash stays untouched.
        PlayerPrefs.SetInt("Hive_level", 19);
        PlayerPrefs.SetString("Cash", "10000000000");
        Start();
        Click("HiveShop", "BuyHiveBox");
        Assert.Equal("Hive Level is Low!!", Message());
        Click("Close", "ToolShop", "BuyT1");
        Assert.Equal("You Need Wooden a Hive!!", Message());
        Click("BuyT2");
        Assert.Equal("You Need a Brush Level 15 !!", Message());
        Click("Close", "FriendShop", "BuyF0");
        Assert.Equal("You Need Net Hat (Tools) !!", Message());
        Click("BuyF1");
        Assert.Equal("You Need a Grass Level 10 !!", Message());
        Click("Close", "MountainShop", "BuyM1");
        Assert.Equal("You need Bug Friend(Butterfly)!! ^^", Message());
        Assert.Equal(10000000000m, Saved("Cash"));
    }

    [Fact]
    public void EachItemStopsAtItsCap()
    {
        // Pairs of level key and value; T7 and F5 at 1 only meet the unlocks of F0 and M1, and the
        // other levels are the caps.
        string[] caps = { "Hive_level", "150", "HiveBox_level", "80", "T1_level", "100", "F0_level", "50", "M1_level", "3", "T7_level", "1", "F5_level", "1" };
        for (int i = 0; i < caps.Length; i += 2) PlayerPrefs.SetInt(caps[i], int.Parse(caps[i + 1]));
        PlayerPrefs.SetString("Cash", "10000000000");
        Start();
        Click("HiveShop", "BuyHive");
        Assert.Equal("WOW, Incredible!! \n Level is Max!! ^^", Message());
        Click("BuyHiveBox");
        Assert.Equal("WOW, Incredible!! \nWooden Hive Level is Max!! ^^", Message());
        Click("Close", "ToolShop", "BuyT1");
        Assert.Equal("WOW, Incredible!! \n Level is Max!! ^^", Message());
        Click("Close", "FriendShop", "BuyF0");
        Assert.Equal("WOW, Incredible!! \n Level is Max!! ^^", Message());
        Click("Close", "MountainShop", "BuyM1");
        Assert.Equal("Max Level !! ^^", Message());
        Assert.Equal(10000000000m, Saved("Cash"));
        Assert.Equal(150, PlayerPrefs.GetInt("Hive_level"));
    }

    [Fact]
    public void BoostsAreRefusedWithoutStockOrIncome()
    {
        // The first phase has no stock; the second has stock but 0 per tap, so both boosts are
        // refused with other messages and nothing is spent.
        PlayerPrefs.SetInt("RefinedHoney", 0);
        PlayerPrefs.SetInt("Jelly", 0);
        PlayerPrefs.SetString("TotalGoldPerSec", "1");
        Start();
        Click("RefineHoneyBtn");
        Assert.Equal("Pure Honey is Needed~ ^^;", Message());
        Click("RoyalBtn");
        Assert.Equal("Royal Jelly is Zero ^^;", Message());
        Application.Quit();
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetString("GoldPerClick", "0");
        Start();
        Click("RefineHoneyBtn");
        Assert.Equal("Click Honey is Zero!!", Message());
        Click("RoyalBtn");
        Assert.Equal("Click Honey is Zero!! \nLet's have some Tools~", Message());
        Assert.Equal("5", Text("PureHoney"));
        Assert.Equal("3", Text("Jelly"));
        Assert.False(Canvas("HoneyRainAim").activeSelf || Canvas("JellyRainAim").activeSelf);
    }

    [Fact]
    public void JellyComesEvery96SecondsOnceToolsSetTheSpawnTime()
    {
        // With this saved spawn time the first jelly comes between 47.5 and 48 s after Start,
        // before the 80 s of a fresh install.
        PlayerPrefs.SetFloat("JellyBeeSpawnTime", 200f);
        Start();
        Run(47.5f);
        Assert.DoesNotContain("spawn RoyalJellyImg(Clone)", log);
        Run(0.5f);
        Assert.Contains("spawn RoyalJellyImg(Clone)", log);
    }

    [Fact]
    public void AdWindowOneGivesOnePureHoneyWhenDeclinedSkippedFailedOrOverTheDailyCap()
    {
        Start();
        Run(80f);
        // Each refused, skipped or failed ad still gives one Pure Honey: 5 to 6, 7, 8 and 9;
        // skipped and failed ones leave the ad count at 0 and the Jelly at 3.
        Click("RoyalJelly", "Decline");
        Assert.Equal(6, PlayerPrefs.GetInt("RefinedHoney"));
        Run(160f);
        Advertisement.nextResult = ShowResult.Skipped;
        Click("RoyalJelly", "Watch");
        Assert.Equal(7, PlayerPrefs.GetInt("RefinedHoney"));
        Assert.Equal("Ads is skipped!!\n If it continues, send email to me, please!!", Message());
        Run(160f);
        Advertisement.nextResult = ShowResult.Failed;
        Click("RoyalJelly", "Watch");
        Assert.Equal(8, PlayerPrefs.GetInt("RefinedHoney"));
        Assert.Equal("Ads is Failed!! \n If it continues, send email to me, please!!", Message());
        Assert.Equal(0, PlayerPrefs.GetInt("AdsCount"));
        Assert.Equal("3", Text("Jelly"));
        Run(160f);
        PlayerPrefs.SetInt("AdsCount", 12);
        Click("RoyalJelly", "Watch");
        Assert.Equal(9, PlayerPrefs.GetInt("RefinedHoney"));
        Assert.StartsWith("Excess Ads daily view count!!", Message());
        // Only the skipped and failed runs showed a video; the over-cap click showed none.
        Assert.Equal(2, log.FindAll(line => line == "ad rewardedVideo").Count);
    }

    [Fact]
    public void AdWindowTwoGivesOnePureHoneyWhenDeclinedOrOverTheDailyCap()
    {
        PlayerPrefs.SetInt("Hive_level", 14);
        PlayerPrefs.SetString("Cash", "100");
        Start();
        // Declining window two gives one Pure Honey; in the second phase, over the daily cap,
        // Watch2 gives one from the fresh 5 without showing an ad or counting it.
        Click("HiveShop", "BuyHive", "Decline2");
        Assert.Equal(6, PlayerPrefs.GetInt("RefinedHoney"));
        Application.Quit();
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Hive_level", 14);
        PlayerPrefs.SetString("Cash", "100");
        PlayerPrefs.SetString("CheckDate", DateTime.Now.ToString("yyyy-MM-dd"));
        PlayerPrefs.SetInt("AdsCount", 12);
        Start();
        Click("HiveShop", "BuyHive", "Watch2");
        Assert.Equal(6, PlayerPrefs.GetInt("RefinedHoney"));
        Assert.Equal(12, PlayerPrefs.GetInt("AdsCount"));
        Assert.StartsWith("Excess Ads daily view count!!", Message());
        Assert.DoesNotContain("ad rewardedVideo", log);
    }

    [Fact]
    public void AKoreanSystemShowsKoreanTexts()
    {
        // A Korean UI culture picks the Korean help page and texts for cash, rates and messages.
        CultureInfo.CurrentUICulture = CultureInfo.GetCultureInfo("ko-KR");
        Start();
        Assert.True(Canvas("HelpPage").activeSelf);
        Assert.False(Canvas("HelpPageEng").activeSelf);
        Assert.Equal(new[] { "0원", "+1g/클릭", "+0g/초" }, new[] { Text("Cash"), Text("PerTap"), Text("PerSec") });
        Click("Sell");
        Assert.Equal("수집된 꿀이 없습니다. ^^;", Message());
    }
}
