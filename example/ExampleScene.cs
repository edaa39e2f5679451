// The host's part, as the Unity player and the saved scene do it: builds the scene as the editor
// would have saved it (objects, tags, components, inspector values, prefabs and blank sound clips in
// Resources), and delivers NGUI's taps and physics contacts. The tests use it too.
using System.Globalization;
using System.Reflection;
using UnityEngine;
using MyLibrary;

/// <summary>
/// Each public method works on the scene that Player holds: build fills it, tap and hit deliver
/// input by SendMessage, frame and wait move time on, show prints it, and run reads one typed line
/// into one of these.
/// </summary>
public static class ExampleScene
{
    /// <summary>Empties the engine and builds the scene; its first frame is not played yet.</summary>
    public static void build()
    {
        // This comes before any object is made, because each new GameObject adds itself to
        // Player.Scene as it is built.
        Player.Clear();
        // The size is set before GameMng is added below, because AddComponent runs Awake at once,
        // and GameMng.Awake keeps the screen's shift for placing the food.
        Screen.width  = 640;
        Screen.height = 960;
        // GameMng.setOneShot loads "Sounds/" + name, so a clip is needed for each name it plays.
        // Load gives null for an unplaced name, and PlayOneShot then logs "no clip".
        foreach (string strName in new string[] { "coin", "coin_fall", "LevelUp" })
        {
            Resources.Place("Sounds/" + strName, new AudioClip(strName));
        }
        // A GameObject placed in Resources leaves the scene, so Food is only a prefab that
        // GameMng.Start loads from "Prefabs/Food".
        Resources.Place("Prefabs/Food", makeFood());

        GameObject goMng = new GameObject("Manager") { tag = "Manager" };
        // PPMng and AudioSource are added before GameMng because GameMng.Awake looks both up with
        // GetComponent. Added later, they would be null there.
        goMng.AddComponent<AudioSource>();
        goMng.AddComponent<PPMng>();
        GameMng gcGame = goMng.AddComponent<GameMng>();
        AppMng gcApp = goMng.AddComponent<AppMng>();
        gcApp.bDebug = true;
        setField(gcApp, "AndroidLineUrl", "line://msg/text/share");
        setField(gcApp, "AndroidTwitterUrl", "twitter://post?message=share");
        // These values are set after Awake has run but before Start. Start reads iFoodAppearNum,
        // so with 2 it makes food numbered 0 and 1.
        gcGame.iFoodAppearNum = 2;
        gcGame.iMaxHelpNum    = 3;
        gcGame.iMaxItemBuyNum = 9;
        gcGame.iHaveMaxItem   = 9;
        gcGame.iItemPrice     = 30;

        // GameMng.Start finds this panel by the MainPanel tag and puts the food under it.
        GameObject goMain = new GameObject("MainPanel") { tag = "MainPanel" };
        gcGame.goWallTop  = addWall("WallTop", goMain, 400f);
        gcGame.goWallDown = addWall("WallDown", goMain, -480f);

        // The header's money label and the share and debug buttons.
        gcGame.S_Header.goObj = add("Header", null);
        gcGame.S_Header.S_Status.uilMoneyText = addLabel("MoneyText", gcGame.S_Header.goObj, 10);
        // This is the label's own GameObject, kept beside the label.
        gcGame.S_Header.S_Status.goMoneyText  = gcGame.S_Header.S_Status.uilMoneyText.gameObject;
        addButton("LineShare", gcGame.S_Header.goObj, MyDataType.EnumBtnTarget.Manager, "callLineResult");
        addButton("TwitterShare", gcGame.S_Header.goObj, MyDataType.EnumBtnTarget.Manager, "callTwitterResult");
        addButton("DebugReset", gcGame.S_Header.goObj, MyDataType.EnumBtnTarget.Manager, "DebugSet");

        // The item and shop popup, open on its Use tab with nothing carried.
        GameObject goPanel = add("Panel4(Zm)", null);
        // S refers to gcGame.S_ItemAndShop itself, so each assignment below lands in GameMng's
        // field and not in a copy.
        ref MyDataType.ObjPopUpItemAndShop S = ref gcGame.S_ItemAndShop;
        S.goObj    = goPanel;
        S.bmCancel = addButton("Cancel", goPanel, MyDataType.EnumBtnTarget.Manager, "");
        S.goCancel = S.bmCancel.gameObject;
        S.bmItem   = addButton("Item", goPanel, MyDataType.EnumBtnTarget.Manager, "");
        S.goItem   = S.bmItem.gameObject;
        S.uisItem  = S.goItem.GetComponent<UISprite>();
        // The Item button starts grey with its collider off. A tap on it is therefore only logged
        // by tap, which fits having nothing carried.
        S.uisItem.color = new Color32(127, 127, 127, 255);
        S.bcItem   = S.goItem.GetComponent<BoxCollider>();
        S.bcItem.enabled = false;
        S.goItemBuy = add("ItemBuy", goPanel);
        // ItemBuy starts hidden. find looks only at active objects, so it cannot be tapped or hit
        // until a script shows it.
        S.goItemBuy.SetActive(false);
        // Use is the open tab: its collider is off so it cannot be tapped again, and depth 3 puts
        // it in front of Shop (-3) and ShopDetail (-4).
        S.bmUse  = addButton("Use", goPanel, MyDataType.EnumBtnTarget.Other, "ctrlPopUpItemTab", "Use");
        S.goUse  = S.bmUse.gameObject;
        S.bcUse  = S.goUse.GetComponent<BoxCollider>();
        S.bcUse.enabled = false;
        S.uiwUse = S.goUse.GetComponent<UISprite>();
        S.uiwUse.depth = 3;
        S.uiwUseItemHave = addSprite("UseItemHave", S.goUse, 4);
        S.uilUseHaveNumTxt = addLabel("UseHaveNum", S.goUse, 5);
        // The same label is kept a second time as a UIWidget.
        S.uiwUseHaveNumTxt = S.uilUseHaveNumTxt;
        S.bmShop  = addButton("Shop", goPanel, MyDataType.EnumBtnTarget.Other, "ctrlPopUpItemTab", "Shop");
        S.goShop  = S.bmShop.gameObject;
        S.bcShop  = S.goShop.GetComponent<BoxCollider>();
        S.uiwShop = S.goShop.GetComponent<UISprite>();
        S.uiwShop.depth = -3;
        S.bmShopDetail  = addButton("ShopDetail", goPanel, MyDataType.EnumBtnTarget.Other, "ctrlPopUpItemTab", "ShopBuy");
        S.goShopDetail  = S.bmShopDetail.gameObject;
        S.bcShopDetail  = S.goShopDetail.GetComponent<BoxCollider>();
        S.uiwShopDetail = S.goShopDetail.GetComponent<UISprite>();
        S.uiwShopDetail.depth = -4;
        S.goShopBuy = add("ShopBuy", goPanel);
        S.goShopBuy.SetActive(false);
        // Cancel in the buy panel sends ctrlPopUpItemTab with "Shop", the same as the Shop tab.
        S.bmShopBuyCancel = addButton("ShopBuyCancel", S.goShopBuy, MyDataType.EnumBtnTarget.Other, "ctrlPopUpItemTab", "Shop");
        S.bmShopBuyOk  = addButton("ShopBuyOk", S.goShopBuy, MyDataType.EnumBtnTarget.Other, "execItemBuy");
        S.bcShopBuyOk  = S.bmShopBuyOk.GetComponent<BoxCollider>();
        // The OK button starts with its collider off, so a tap on ShopBuyOk does nothing until a
        // script turns the collider on.
        S.bcShopBuyOk.enabled = false;
        S.uisShopBuyOk = S.bmShopBuyOk.GetComponent<UISprite>();
        S.uisShopBuyOk.spriteName = "button_ok_3";
        S.uilBuyNumTxt    = addLabel("BuyNum", S.goShopBuy, 1);
        S.uilHaveMoneyTxt = addLabel("HaveMoney", S.goShopBuy, 1);
        S.uilHaveItemTxt  = addLabel("HaveItem", S.goShopBuy, 1);
        // The two buttons share setItemBuyNum and differ only by the argument "UP" or "DOWN".
        S.bmShopBuyNumUp   = addButton("NumUp", S.goShopBuy, MyDataType.EnumBtnTarget.Other, "setItemBuyNum", "UP");
        S.bmShopBuyNumDown = addButton("NumDown", S.goShopBuy, MyDataType.EnumBtnTarget.Other, "setItemBuyNum", "DOWN");

        gcGame.S_ItemBuyEnd.goObj = add("ItemBuyEnd", null);
        gcGame.S_ItemBuyEnd.goObj.SetActive(false);
        // GameMng.ctrlItemBuyEnd(true) copies BuyNum's text into this label before it shows the
        // popup.
        gcGame.S_ItemBuyEnd.uilBuyNumTxt = addLabel("BuyEndNum", gcGame.S_ItemBuyEnd.goObj, 1);

        // The help popup on its first page; its Next button shrinks a little when pressed.
        gcGame.S_Help.goObj = add("Help", null);
        gcGame.S_Help.uisContents = addSprite("HelpContents", gcGame.S_Help.goObj, 1);
        gcGame.S_Help.uisContents.spriteName = "help1";
        gcGame.S_Help.goContents = gcGame.S_Help.uisContents.gameObject;
        gcGame.S_Help.bmNext  = addButton("Next", gcGame.S_Help.goObj, MyDataType.EnumBtnTarget.Other, "setHelpNext", "1");
        gcGame.S_Help.goNext  = gcGame.S_Help.bmNext.gameObject;
        // from keeps TweenScale's default of one, so once a script plays it the button goes from
        // full size to 0.8 in 0.3 seconds.
        gcGame.S_Help.twsNext = gcGame.S_Help.goNext.AddComponent<TweenScale>();
        gcGame.S_Help.twsNext.to = new Vector3(0.8f, 0.8f, 1f);
        gcGame.S_Help.twsNext.duration = 0.3f;
        gcGame.S_Help.twsNext.enabled  = false;

        // GameMng.setItemUse sends ctrlPopUpItemTab to S_ItemAndShop.goObj, which is this panel,
        // so a script here has to receive it.
        goPanel.AddComponent<ItemShop>();
        goPanel.AddComponent<Help>();

        for (int i = 1; i <= 3; i++)
        {
            BtnMng bmCoin = addButton("Coin" + i, goMain, MyDataType.EnumBtnTarget.Self, "getMoney");
            // For i = 1, 2 and 3 the coins stand at x -150, 0 and 150, all at y 300.
            bmCoin.transform.localPosition = new Vector3(-300f + 150f * i, 300f, 0f);
            bmCoin.gameObject.AddComponent<Rigidbody>();
            bmCoin.gameObject.AddComponent<AudioSource>();
            bmCoin.gameObject.AddComponent<Money>();

            // Trumps have no parent, so they stay active whatever the main panel does. At the end
            // of its TweenPosition each one is sent setTrumpData.
            GameObject goTrump = add("Trump" + i, null);
            goTrump.AddComponent<UISprite>().spriteName = "trump" + i;
            goTrump.AddComponent<UISpriteAnimation>();
            addTween<TweenPosition>(goTrump, "setTrumpData");
            addTween<TweenAlpha>(goTrump);
            goTrump.AddComponent<Trump>();
        }
    }

    /// <summary>The food prefab: it wanders between the walls and shrinks back after a tap.</summary>
    static GameObject makeFood()
    {
        GameObject go = new GameObject("Food");
        go.AddComponent<UISprite>().spriteName = "food";
        go.AddComponent<UISpriteAnimation>();
        go.AddComponent<BoxCollider>();
        // An empty function name, as the item popup's Cancel and Item buttons have.
        go.AddComponent<BtnMng>().strFuncName = "";
        addTween<TweenPosition>(go, "stopMove");
        // UITweener sends the finish names in list order, so endTapScale reaches the food before
        // setTapReset. The scale grows to 1.3 over 0.5 seconds.
        TweenScale tws = addTween<TweenScale>(go, "endTapScale", "setTapReset");
        tws.to = new Vector3(1.3f, 1.3f, 1f);
        tws.duration = 0.5f;
        // The clip is set on the source directly. Nothing named "eat" is placed in Resources.
        go.AddComponent<AudioSource>().clip = new AudioClip("eat");
        Food food = go.AddComponent<Food>();
        // These are private fields. With a screen 640 wide, ±280 keeps the food 40 units inside
        // each edge.
        setField(food, "fXPosMin", -280f);
        setField(food, "fXPosMax", 280f);
        return go;
    }

    /// <summary>
    /// A null parent leaves the object at the root. A child is active only while every parent up
    /// the chain is active.
    /// </summary>
    static GameObject add(string strName, GameObject goParent)
    {
        GameObject go = new GameObject(strName);
        if (null != goParent) go.transform.parent = goParent.transform;
        return go;
    }

    static GameObject addWall(string strName, GameObject goParent, float fY)
    {
        GameObject go = add(strName, goParent);
        // Each wall gets the Wall tag, a BoxCollider and a y position on the main panel.
        go.tag = "Wall";
        go.transform.localPosition = new Vector3(0f, fY, 0f);
        go.AddComponent<BoxCollider>();
        return go;
    }

    static UISprite addSprite(string strName, GameObject goParent, int iDepth)
    {
        UISprite uis = add(strName, goParent).AddComponent<UISprite>();
        uis.depth = iDepth;
        return uis;
    }

    static UILabel addLabel(string strName, GameObject goParent, int iDepth)
    {
        UILabel uil = add(strName, goParent).AddComponent<UILabel>();
        // Labels start as "0" until a script writes them, as GameMng.Start does for the money.
        uil.text  = "0";
        uil.depth = iDepth;
        return uil;
    }

    static BtnMng addButton(string strName, GameObject goParent, MyDataType.EnumBtnTarget target,
            string strFuncName, params string[] strArrArg)
    {
        GameObject go = add(strName, goParent);
        // The sprite name is the object name in lower case, so "LineShare" gets "lineshare".
        go.AddComponent<UISprite>().spriteName = strName.ToLowerInvariant();
        go.AddComponent<BoxCollider>();
        BtnMng bm = go.AddComponent<BtnMng>();
        bm.BtnTarget   = target;
        bm.strFuncName = strFuncName;
        // With no extra arguments, params gives an empty array, not null.
        bm.strArrArg   = strArrArg;
        return bm;
    }

    /// <summary>Scripts start these tweens, so they are placed switched off.</summary>
    static T addTween<T>(GameObject go, params string[] strArrFinished) where T : UITweener, new()
    {
        T tw = go.AddComponent<T>();
        // The scene adds each name in strArrFinished to onFinished. At the end of a Once tween,
        // each name is sent to this GameObject, so some script on it has to receive it, or
        // GameObject.send logs an error.
        tw.enabled = false;
        tw.onFinished.AddRange(strArrFinished);
        return tw;
    }

    /// <summary>Sets a private [SerializeField] value, as Unity's loader does.</summary>
    static void setField(object obj, string strName, object value)
    {
        // Only instance fields that are not public are searched, and private ones declared on a
        // base class are not found. With a wrong name GetField returns null, and SetValue then
        // throws NullReferenceException.
        obj.GetType().GetField(strName, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(obj, value);
    }

    static GameObject find(string strName)
    {
        GameObject go = GameObject.Find(strName);
        // Inactive objects count as missing, so naming a hidden popup throws here. run then prints
        // the error.
        if (null == go) throw new System.ArgumentException("no active object is named " + strName);
        return go;
    }

    /// <summary>NGUI's click: OnClick to the active object of that name, if its collider is on.</summary>
    public static void tap(string strName)
    {
        GameObject go = find(strName);
        Collider col = go.GetComponent<Collider>();
        // A missing or disabled collider makes the tap do nothing, as NGUI ignores disabled
        // colliders.
        if (null == col || !col.enabled)
        {
            Debug.Log(strName + " has no collider on; the tap does nothing");
            return;
        }
        // OnClick goes to every MonoBehaviour on the object, and the stub logs an error if none of
        // them has it.
        go.SendMessage("OnClick");
    }

    /// <summary>A physics contact: OnCollisionEnter on one object with the other.</summary>
    public static void hit(string strName, string strOther)
    {
        // Both names must be active objects, or find throws before any message is sent. Only the
        // first object receives the contact.
        find(strName).SendMessage("OnCollisionEnter", new Collision(find(strOther)));
    }

    public static void frame()
    {
        // One frame moves time on by Time.deltaTime, while wait moves it on by the given seconds.
        Player.Play(Time.deltaTime);
    }

    /// <summary>Prints each active object with what NGUI would draw of it.</summary>
    public static void show()
    {
        foreach (GameObject go in Player.Scene)
        {
            if (!go.activeInHierarchy) continue;
            // Vector3 prints with two decimals, for example "pos(-150.00, 300.00, 0.00)".
            string strLine = go.name + " pos" + go.transform.localPosition + " scale" + go.transform.localScale;
            UILabel uil = go.GetComponent<UILabel>();
            if (null != uil) strLine += " text \"" + uil.text + "\"";
            UISprite uis = go.GetComponent<UISprite>();
            if (null != uis) strLine += " sprite " + uis.spriteName;
            // UISprite and UILabel both derive from UIWidget, so depth and color are printed for
            // either.
            UIWidget uiw = go.GetComponent<UIWidget>();
            if (null != uiw) strLine += " depth " + uiw.depth + " color " + uiw.color;
            Collider col = go.GetComponent<Collider>();
            if (null != col) strLine += " collider " + (col.enabled ? "on" : "off");
            Debug.Log(strLine);
        }
    }

    /// <summary>Runs one typed command, then plays one frame. A mistyped line or an exception is
    /// printed, and play goes on.</summary>
    public static void run(string strLine)
    {
        // Empty entries are dropped, so extra spaces between words still give the same parts.
        string[] strArr = strLine.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
        try
        {
            // The key is the verb and the count of words, so "tap Coin1" becomes "tap 2". "tap"
            // alone becomes "tap 1" and reaches default, and an empty line becomes "".
            switch (0 == strArr.Length ? "" : strArr[0] + " " + strArr.Length)
            {
                case "tap 2":  tap(strArr[1]); break;
                case "hit 3":  hit(strArr[1], strArr[2]); break;
                // With the invariant culture, "0.5" parses as half a second whatever the machine's
                // culture is. Text that is not a number throws FormatException, which is caught
                // below.
                case "wait 2": Player.Play(float.Parse(strArr[1], CultureInfo.InvariantCulture)); break;
                case "show 1": show(); break;
                default: Debug.Log("not a command: \"" + strLine + "\" (tap NAME, hit NAME OTHER, wait SECONDS, show)"); break;
            }
        }
        catch (System.Exception e)
        {
            // This prints, for example, "ArgumentException: no active object is named Coin9".
            Debug.Log(e.GetType().Name + ": " + e.Message);
        }
        // Every line plays one frame, even a mistyped one or one that failed.
        frame();
    }
}
