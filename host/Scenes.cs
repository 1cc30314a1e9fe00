// The host's stand-in for what the Unity editor would hold: the game's two scenes, its prefabs and its
// sounds, built in code with blank placeholders for the art. The start costs and yields of the items
// are the host's own choice, as a scene's inspector values are.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds every scene, prefab and sound in code. Program calls Register before Engine.Start, so
/// every asset exists before any scene is built.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Each name becomes an asset at the path "Sounds/" + name: an AudioClip whose name is that
    /// same string.
    /// </summary>
    static readonly string[] sounds = { "WaterDrop", "Tools", "Bugs", "Mountains", "Fail", "WinClose", "JellyBee", "Add", "WaterDropSEQ", "Coin01", "Coin02", "Click" };

    /// <summary>Registers scene 0 (Loading), scene 1 (the game), the prefabs and the sounds.</summary>
    public static void Register()
    {
        // Scene 0 is one root object with a Loading script. Engine.Start(0) builds it, and
        // LoadScene awakens it once building has ended.
        Engine.RegisterScene(0, () => new GameObject("Loading").AddComponent<Loading>());
        Engine.RegisterScene(1, BuildGame);
        foreach (string sound in sounds)
        {
            // RegisterAsset calls the builder at once while buildingAsset is set. Each clip
            // therefore gets the current loop name, and no asset joins Engine.objects or receives
            // messages.
            Engine.RegisterAsset("Sounds/" + sound, () => new AudioClip { name = sound });
        }
        // These prefabs are built outside any scene. Instantiate copies them with CopyTree, which
        // creates ordinary scene objects, so only the copies show and get messages.
        Engine.RegisterAsset("Prefabs/PopUpTextParent", () => PopUpText("PopUpTextParent"));
        Engine.RegisterAsset("Prefabs/PopUpTextParent2", () => PopUpText("PopUpTextParent2"));
        Engine.RegisterAsset("Prefabs/AdsWin", () => AdsWin("AdsWin", false));
        Engine.RegisterAsset("Prefabs/AdsWinEng", () => AdsWin("AdsWinEng", false));
        Engine.RegisterAsset("Prefabs/AdsWin2", () => AdsWin("AdsWin2", true));
        Engine.RegisterAsset("Prefabs/AdsWin2Eng", () => AdsWin("AdsWin2Eng", true));
        Engine.RegisterAsset("Prefabs/RoyalJellyImg", () =>
        {
            GameObject jelly = new GameObject("RoyalJellyImg");
            // The RoyalJelly button's listener is bound to the ClickManager on this prefab root.
            Btn("RoyalJelly", jelly.transform, jelly.AddComponent<ClickManager>().AdsWinOpen);
            return jelly;
        });
    }

    /// <summary>
    /// Runs inside LoadScene while Engine.building is true. AddComponent, SetParent and SetActive
    /// therefore neither wake components nor log here. Objects built hidden stay unawakened until
    /// something shows them.
    /// </summary>
    static void BuildGame()
    {
        GameObject manager = new GameObject("GameManager");
        DataController data = manager.AddComponent<DataController>();
        ClickManager clicks = manager.AddComponent<ClickManager>();
        manager.AddComponent<FriendsDisplay>();
        SoundOnOff sound = manager.AddComponent<SoundOnOff>();
        manager.AddComponent<EventSystem>();
        // The SoundManager's AS field gets the AudioSource on the same GameObject.
        manager.AddComponent<SoundManager>().AS = manager.AddComponent<AudioSource>();

        // Canvas is a root object, so LoadScene's Awaken reaches every shown object below it by
        // recursion.
        Transform canvas = new GameObject("Canvas").transform;
        UIManager hud = canvas.gameObject.AddComponent<UIManager>();
        hud.goldDisplayer = Obj("Gold", canvas).AddComponent<Text>();
        hud.cashDisplayer = Obj("Cash", canvas).AddComponent<Text>();
        hud.jellyDisplayer = Obj("Jelly", canvas).AddComponent<Text>();
        hud.refinedHoneyDisplayer = Obj("PureHoney", canvas).AddComponent<Text>();
        hud.goldPerClickDisplayer = Obj("PerTap", canvas).AddComponent<Text>();
        hud.goldPerSecDisplayer = Obj("PerSec", canvas).AddComponent<Text>();
        Transform back = Obj("BackImage", Obj("1_Top", canvas).transform).transform;
        Obj("BeeHive", back);
        Obj("HiveBox", back, false);
        GameObject msg = Obj("MsgTextObject", canvas);
        MsgTextController msgController = msg.AddComponent<MsgTextController>();
        msgController.MsgTextObject = msg;
        msgController.MsgText = msg.AddComponent<Text>();
        // The message Text starts disabled.
        msgController.MsgText.enabled = false;

        ClickButton tap = canvas.gameObject.AddComponent<ClickButton>();
        // Engine.Click matches buttons by name and lets the first shown one take the click.
        // Several buttons share a name, such as "Close" in each shop or "HelpClose" in both help
        // pages. The click goes to whichever of them is shown.
        Btn("Tap", canvas, tap.OnClick);
        Btn("Sell", canvas, data.SellHoney);
        data.RefineHoneyBtn = Btn("RefineHoneyBtn", canvas, data.RefinedHoneyPointStart);
        data.RoyalBtn = Btn("RoyalBtn", canvas, data.RoyalPointStart);
        Btn("Help", canvas, clicks.HelpPageShow);
        Btn("Reset", canvas, tap.OnClickInit2);
        // SoundOnObj starts hidden and SoundOffObj shown. Both call the same switch.
        Btn("SoundOnObj", canvas, sound.SoundOnOffSwitch).gameObject.SetActive(false);
        Btn("SoundOffObj", canvas, sound.SoundOnOffSwitch);
        Btn("Btn_Ending", canvas, clicks.EndingPageShow).gameObject.SetActive(false);

        // MainMenu must be set before the Shop calls, because Shop puts each shop's open button
        // under data.MainMenu.
        data.MainMenu = Obj("MainMenu", canvas);
        data.SubMenu1 = Shop(canvas, 1, "HiveShop", data);
        data.SubMenu2 = Shop(canvas, 2, "ToolShop", data);
        data.SubMenu3 = Shop(canvas, 3, "FriendShop", data);
        data.SubMenu4 = Shop(canvas, 4, "MountainShop", data);
        Item(data.SubMenu1, "Hive", "10", "1", item => item.PurchaseItemHive);
        Item(data.SubMenu1, "HiveBox", "500", "2", item => item.PurchaseItemHiveBox);
        string[] toolCosts = { "100", "1000", "5000", "25000", "100000", "500000", "2000000" };
        string[] toolYields = { "1", "8", "40", "200", "900", "4000", "18000" };
        // For i = 2 this builds item "T3", shown as button "BuyT3", with cost "5000" and yield
        // "40".
        for (int i = 0; i < 7; i++) Item(data.SubMenu2, "T" + (i + 1), toolCosts[i], toolYields[i], item => item.PurchaseItemTools);
        string[] friendCosts = { "5000000", "10000000", "25000000", "60000000", "150000000", "400000000" };
        string[] friendYields = { "50000", "100000", "250000", "600000", "1500000", "4000000" };
        // Friend items are numbered from F0, matching the hidden F0 to F5 objects made below.
        for (int i = 0; i < 6; i++) Item(data.SubMenu3, "F" + i, friendCosts[i], friendYields[i], item => item.PurchaseItem);
        string[] mountainCosts = { "1000000000", "3000000000", "9000000000", "27000000000", "81000000000", "243000000000" };
        string[] mountainYields = { "100", "300", "900", "2700", "8100", "24300" };
        // Each mountain cost triples the one before it. From "3000000000" upward the costs exceed
        // int's range, so they are passed as text.
        for (int i = 0; i < 6; i++) Item(data.SubMenu4, "M" + (i + 1), mountainCosts[i], mountainYields[i], item => item.PurchaseItemMountains);

        data.HoneyRainAim = Obj("HoneyRainAim", canvas, false);
        data.JellyRainAim = Obj("JellyRainAim", canvas, false);
        // Fetches the prefab that Register stored under this path.
        data.royalJellyImg = Resources.Load<GameObject>("Prefabs/RoyalJellyImg");
        for (int i = 0; i < 6; i++) Obj("F" + i, canvas, false);
        for (int i = 1; i <= 8; i++) Obj("T" + i, canvas, false);
        for (int i = 1; i <= 6; i++) Obj("M" + i, canvas, false);
        foreach (string page in new[] { "HelpPage", "HelpPageEng" })
        {
            // The close button itself is shown, but its page is hidden. Click ignores it until the
            // page is shown, because activeInHierarchy checks the parents.
            Btn("HelpClose", Obj(page, canvas, false).transform, clicks.HelpPageHide);
        }
        foreach (string page in new[] { "Img_Ending", "Img_Ending_Eng" })
        {
            Btn("EndingClose", Obj(page, canvas, false).transform, clicks.EndingPageHide);
        }
        foreach (string win in new[] { "ReviewPageWin", "ReviewPageWinEng" })
        {
            Transform window = Obj(win, canvas, false).transform;
            Btn("Review", window, data.GoReviewPage);
            Btn("ReviewClose", window, data.CloseReviewPageWin);
        }
        foreach (string win in new[] { "ExitWin", "ExitWinEng" })
        {
            Transform window = Obj(win, canvas, false).transform;
            Btn("Exit", window, data.AppExit);
            Btn("ExitCancel", window, data.AppExitCancel);
        }
    }

    /// <summary>A hidden shop page with its close button, opened by a main menu button.</summary>
    static GameObject Shop(Transform canvas, int number, string openButton, DataController data)
    {
        // Only shop numbers 1 to 4 are valid. For example, number 3 selects SubMenu3Display, and
        // any other number falls outside the array.
        Action[] open = { data.SubMenu1Display, data.SubMenu2Display, data.SubMenu3Display, data.SubMenu4Display };
        Btn(openButton, data.MainMenu.transform, open[number - 1]);
        // The shop page is named "SubMenu" + number and starts hidden.
        GameObject shop = Obj("SubMenu" + number, canvas, false);
        Btn("Close", shop.transform, data.CloseSubMenu);
        return shop;
    }

    /// <summary>A shop item: its ItemButton, ClickManager, Text and a button named Buy + item.</summary>
    static void Item(GameObject shop, string itemName, string cost, string yield, Func<ItemButton, Action> purchase)
    {
        GameObject go = Obj("Buy" + itemName, shop.transform);
        ItemButton item = go.AddComponent<ItemButton>();
        item.itemName = itemName;
        item.startCurrCostStr = cost;
        item.startGoldPerSecStr = yield;
        item.itemDisplayer = go.AddComponent<Text>();
        go.AddComponent<ClickManager>();
        // purchase picks which method of this item's own ItemButton the button calls. For example,
        // item => item.PurchaseItemTools binds to the T3 item's instance for BuyT3.
        go.AddComponent<Button>().onClick.AddListener(purchase(item));
    }

    static GameObject PopUpText(string name)
    {
        GameObject root = new GameObject(name);
        GameObject text = Obj("PopUpText", root.transform);
        Animator animator = text.AddComponent<Animator>();
        animator.clip = new AnimationClip { name = "PopUp", length = 1f };
        text.AddComponent<Text>();
        // The Animator lies inside this prefab's tree. Clone therefore points a copied reference
        // to it at the clone's own Animator, not at the prefab's.
        root.AddComponent<FloatingText>().animator = animator;
        return root;
    }

    static GameObject AdsWin(string name, bool second)
    {
        GameObject root = new GameObject(name);
        UnityAds ads = root.AddComponent<UnityAds>();
        // When second is true, the window gets Watch2 and Decline2 wired to ShowAds2 and NoAds2.
        // Otherwise it gets Watch and Decline wired to ShowAds and NoAds.
        Btn(second ? "Watch2" : "Watch", root.transform, second ? ads.ShowAds2 : ads.ShowAds);
        Btn(second ? "Decline2" : "Decline", root.transform, second ? ads.NoAds2 : ads.NoAds);
        return root;
    }

    static GameObject Obj(string name, Transform parent, bool shown = true)
    {
        GameObject go = new GameObject(name);
        // SetParent links the object into its parent's children, and Find and activeInHierarchy
        // depend on that link. The Awaken it triggers does nothing during a build or for an asset.
        go.transform.SetParent(parent, false);
        // With shown true this changes nothing, since objects start active. With false the object
        // is hidden without a log line while a scene is being built.
        go.SetActive(shown);
        return go;
    }

    static Button Btn(string name, Transform parent, Action onClick)
    {
        // Returns the Button so that callers can store it or hide its object.
        Button button = Obj(name, parent).AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }
}
