/*
 * Drives the example scene through SceneTest's tap, hit and wait commands and checks what a user
 * would see: labels, window depths, collider and tween switches, log lines and what PlayerPrefs
 * keeps. xUnit makes a new instance for each test, so each test starts on a newly built scene
 * after its first frame. Time moves on through the commands, through ExampleScene.frame, or
 * through Player.Play, which rounds seconds × 60 to whole frames, so 12.2 s is 732 frames. saved()
 * reads a new PPMng, so it shows what was stored, while gcPP shows what the running manager holds.
 */
using MyLibrary;
using MyNgui;
using UnityEngine;
using Xunit;

/// <summary>One test for each thing the game does.</summary>
public class FeatureTests : SceneTest
{
    [Fact]
    public void ButtonSendsItsMessageToTheObjectNamed()
    {
        // The Shop button reaches the popup by the name it carries; the shop window comes up to
        // depth 3 and its own collider is switched off.
        run("tap Shop");
        Assert.Equal(3, gcGame.S_ItemAndShop.uiwShop.depth);
        Assert.False(gcGame.S_ItemAndShop.bcShop.enabled);
    }

    [Fact]
    public void SharePaysStoresTheLevelAndOpensTheUrl()
    {
        // Each service pays 100, so two shares leave 200 on the label and in storage, raise each
        // service's level to 1 and log one OpenURL line per service.
        string strLog = run("tap LineShare", "tap TwitterShare");
        Assert.Equal("200", text("MoneyText"));
        Assert.Equal(200, saved().iHaveMoney);
        Assert.Equal(1, gcPP.getLineLv());
        Assert.Equal(1, gcPP.getTwitterLv());
        Assert.Contains("OpenURL line://msg/text/share", strLog);
        Assert.Contains("OpenURL twitter://post?message=share", strLog);
    }

    [Fact]
    public void DebugResetClearsTheSavedDataOnlyInDebug()
    {
        run("tap LineShare");
        // With bDebug off, the reset button changes nothing, and DebugInit keeps the 100 from the
        // share.
        gcApp.bDebug = false;
        run("tap DebugReset");
        gcApp.DebugInit();
        Assert.Equal(100, saved().iHaveMoney);

        // With bDebug on, the reset zeroes money and level in the manager and in storage, and
        // DebugInit clears again whatever the next share stored.
        gcApp.bDebug = true;
        run("tap DebugReset");
        Assert.Equal(0, gcPP.iHaveMoney);
        Assert.Equal(0, gcPP.getLineLv());
        Assert.Equal(0, saved().iHaveMoney);
        run("tap LineShare");
        gcApp.DebugInit();
        Assert.Equal(0, saved().iHaveMoney);
    }

    [Fact]
    public void FoodIsSpawnedUnderTheMainPanelAndMovesOnToItsNextPoint()
    {
        // The scene starts with two foods; food i carries number i, hangs under MainPanel, and its
        // button passes i as a string.
        Assert.Equal(2, gcGame.listFoodAppear.Count);
        for (int i = 0; i < 2; i++)
        {
            MyDataType.ObjFoodType S = gcGame.listFoodAppear[i];
            Assert.Equal(i, S.iNum);
            Assert.Equal(i, S.foodscriptObj.iFoodNum);
            Assert.Same(GameObject.Find("MainPanel").transform, S.goObj.transform.parent);
            Assert.Equal(new string[] { i.ToString() }, S.bmObj.strArrArg);
        }
        // After a frame, food 0's position tween runs; up to 1000 frames are played until it picks
        // a new target, and the new leg starts from the old target, so the moves chain without a
        // jump.
        ExampleScene.frame();
        TweenPosition twp = gcGame.listFoodAppear[0].twpObj;
        Vector3 v3To = twp.to;
        Assert.True(twp.enabled);
        for (int i = 0; i < 1000 && twp.to.x == v3To.x; i++) ExampleScene.frame();
        Assert.Equal(v3To.x, twp.from.x);
        Assert.Equal(v3To.y, twp.from.y);
    }

    [Fact]
    public void TappedFoodPlaysScalesAndMovesAgain()
    {
        ExampleScene.frame();
        MyDataType.ObjFoodType S = gcGame.listFoodAppear[0];
        // Instantiate appends "(Clone)", so both foods share this name; the checks on S show the
        // tap reaches food 0, whose collider and move tween stay off while it eats.
        Assert.Contains("Food(Clone) plays eat", run("tap Food(Clone)"));
        Assert.False(S.bcObj.enabled);
        Assert.False(S.twpObj.enabled);
        // At 0.3 s the food is scaled above 1; by 0.6 s it is back at 1, tappable and moving, and
        // its scale tween is off.
        run("wait 0.3");
        Assert.True(1f < S.goObj.transform.localScale.x);
        run("wait 0.3");
        Assert.Equal(1f, S.goObj.transform.localScale.x);
        Assert.True(S.bcObj.enabled);
        Assert.True(S.twpObj.enabled);
        Assert.False(S.twsObj.enabled);
    }

    [Fact]
    public void HelpTurnsToTheNextPageAfterItsWait()
    {
        // The page is still help1 at 0.5 s and help2 at 0.6 s, so the turn falls in between; Next
        // then carries 2 and its scale is back at 1.
        run("tap Next", "wait 0.5");
        Assert.Equal("help1", gcGame.S_Help.uisContents.spriteName);
        run("wait 0.1");
        Assert.Equal("help2", gcGame.S_Help.uisContents.spriteName);
        Assert.Equal(new string[] { "2" }, gcGame.S_Help.bmNext.strArrArg);
        Assert.Equal(1f, gcGame.S_Help.goNext.transform.localScale.x);
    }

    [Fact]
    public void TabsSwapTheirDepthsAndLockTheItemWhileNoneIsCarried()
    {
        MyDataType.ObjPopUpItemAndShop S = gcGame.S_ItemAndShop;
        // Opening Shop puts the shop windows at 3 and 4 and sinks the use windows to -3 through
        // -5; the use tab becomes tappable and the item button does not.
        run("tap Shop");
        Assert.Equal(new int[] { -3, -4, -5, 3, 4 }, new int[] { S.uiwUse.depth, S.uiwUseItemHave.depth,
                S.uiwUseHaveNumTxt.depth, S.uiwShop.depth, S.uiwShopDetail.depth });
        Assert.True(S.bcUse.enabled);
        Assert.False(S.bcItem.enabled);
        Assert.Equal(255, S.uisItem.color.r);

        // The buy panel opens with a count of 0, so OK shows button_ok_3 with its collider off.
        run("tap ShopDetail");
        Assert.True(S.goShopBuy.activeSelf);
        Assert.False(S.goItem.activeSelf);
        Assert.False(S.goCancel.activeSelf);
        Assert.Equal("button_ok_3", S.uisShopBuyOk.spriteName);
        Assert.False(S.bcShopBuyOk.enabled);

        // On Use with nothing carried, the item sprite dims to red 127 and stays untappable.
        run("tap Use");
        Assert.Equal(3, S.uiwUse.depth);
        Assert.False(S.goShopBuy.activeSelf);
        Assert.True(S.goItem.activeSelf);
        Assert.Equal(127, S.uisItem.color.r);
        Assert.False(S.bcItem.enabled);
    }

    [Fact]
    public void BuyCountStaysWithinTheMoney()
    {
        openBuy(1);
        Assert.Equal("1", text("BuyNum"));
        Assert.Equal("100", text("HaveMoney"));
        Assert.Equal("button_ok_2", gcGame.S_ItemAndShop.uisShopBuyOk.spriteName);
        Assert.True(gcGame.S_ItemAndShop.bcShopBuyOk.enabled);
        // From 1, three NumUp taps stop at 3 with 100 money; the purchase below pays 60 for 2, or
        // 30 each, so 3 costs 90 and 4 would cost 120.
        run("tap NumUp", "tap NumUp", "tap NumUp");
        Assert.Equal("3", text("BuyNum"));
        run("tap NumDown");
        Assert.Equal("2", text("BuyNum"));
    }

    [Fact]
    public void PurchasePaysAddsTheItemsAndShowsItsEnd()
    {
        openBuy(2);
        Assert.Contains("Manager plays LevelUp", run("tap ShopBuyOk"));
        Assert.Equal("40", text("MoneyText"));
        Assert.Equal(40, saved().iHaveMoney);
        Assert.Equal(2, saved().iHaveItem);
        Assert.Equal("2", text("BuyEndNum"));
        Assert.False(gcGame.S_ItemAndShop.goShopBuy.activeSelf);
    }

    [Fact]
    public void ItemButtonUsesOneAndTheUseTabShowsTheCount()
    {
        openBuy(2);
        // After buying 2, each Item tap uses one: going from 2 to 1 keeps the button live, and
        // going from 1 to 0 dims it to 127 and turns its collider off.
        run("tap ShopBuyOk", "tap Use", "tap Item");
        Assert.Equal("1", text("UseHaveNum"));
        Assert.Equal(1, saved().iHaveItem);
        Assert.True(gcGame.S_ItemAndShop.bcItem.enabled);
        run("tap Item");
        Assert.Equal("0", text("UseHaveNum"));
        Assert.Equal(127, gcGame.S_ItemAndShop.uisItem.color.r);
        Assert.False(gcGame.S_ItemAndShop.bcItem.enabled);
    }

    [Fact]
    public void CoinKicksOffAWallIsCollectedAndExpires()
    {
        // A wall hit plays coin_fall and kicks the coin sideways; AddForce adds the force straight
        // to velocity, so |x| falls in 0.3..0.5 and y stays 0.
        Assert.Contains("Coin1 plays coin_fall", run("hit Coin1 WallDown"));
        Rigidbody rb = GameObject.Find("Coin1").GetComponent<Rigidbody>();
        Vector3 v3Kick = rb.velocity;
        Assert.InRange(System.Math.Abs(v3Kick.x), 0.3f, 0.5f);
        Assert.Equal(0f, v3Kick.y);
        // A hit on another coin leaves the velocity unchanged.
        run("hit Coin1 Coin2");
        Assert.Equal(v3Kick.x, rb.velocity.x);

        string strLog = run("tap Coin1");
        Assert.Contains("Coin1 plays coin", strLog);
        Assert.Contains("Manager plays coin", strLog);
        Assert.Equal("1", text("MoneyText"));
        Assert.Equal(1, saved().iHaveMoney);
        Assert.Null(GameObject.Find("Coin1"));

        // An untapped coin is still there after 12.2 s and gone 12 frames later, so it expires
        // between 12.2 s and 12.4 s after the first frame.
        Player.Play(12.2f);
        Assert.NotNull(GameObject.Find("Coin2"));
        Player.Play(0.2f);
        Assert.Null(GameObject.Find("Coin2"));
    }

    [Fact]
    public void ConfettiFallsFromItsStartAndStartsAgain()
    {
        // A piece falls straight from y 650 to -650 at an x in -320..319, after a whole-second
        // delay of 0..9, over 9..15 s, animating at 10..19 frames a second.
        GameObject go = GameObject.Find("Trump1");
        TweenPosition twp = go.GetComponent<TweenPosition>();
        Assert.Equal(650f, twp.from.y);
        Assert.Equal(-650f, twp.to.y);
        Assert.Equal(twp.from.x, twp.to.x);
        Assert.InRange(twp.from.x, -320f, 319f);
        Assert.Equal(System.Math.Floor(twp.delay), twp.delay);
        Assert.InRange(twp.delay, 0f, 9f);
        Assert.InRange(twp.duration, 9f, 15f);
        Assert.InRange(go.GetComponent<UISpriteAnimation>().framesPerSecond, 10, 19);

        // 0.2 s before the fall ends, the piece is below the middle; 0.1 s past the end, it is
        // above 600 again with the tween still on, so the fall restarts from the top.
        Player.Play(twp.delay + twp.duration - 0.2f);
        Assert.True(go.transform.localPosition.y < 0f);
        Player.Play(0.3f);
        Assert.True(600f < go.transform.localPosition.y);
        Assert.True(twp.enabled);
    }

    [Fact]
    public void ScreenShiftIsFoundAtStartAndAppliedToThePlacedFood()
    {
        // 640/960 ≈ 0.6667, less 0.5633188, is about 0.1033, and times 857.5318 that is about
        // 88.62; placed food 1 sits at that y.
        float fShift = (640f / 960f - 0.5633188f) * 857.5318f;
        Assert.Equal(fShift, Scalable.fScalableDiffPos, 3);
        Assert.Equal(fShift, gcGame.listFoodAppear[1].goObj.transform.localPosition.y, 3);
    }

    [Fact]
    public void LibraryCallsDoWhatTheirCommentsSay()
    {
        // A half rounds away from zero, so 1.25 becomes 1.3; a leg of 30 by 40 is 70 units, and 70
        // × 0.01 gives 0.7 s.
        Assert.Equal(1.3, MyMethod.ToHalfAdjust(1.25, 1));
        Assert.Equal(0.7f, MyMethod.getTwpDurationTime(0f, 30f, 0f, 40f, 0.01f), 5);

        GameObject goFood = MyMethod.setInstantiate("Prefabs/Food");
        Assert.Equal("Food(Clone)", goFood.name);
        GameObject goPanel = GameObject.Find("Panel4(Zm)");
        goFood.transform.localPosition = new Vector3(10f, 20f, 5f);
        goFood.transform.localScale = new Vector3(2f, 2f, 2f);
        // With "Left", the food goes under the panel, gets the screen shift added to x, and has z
        // set to 0 and scale reset to 1.
        MyMethod.setParrent(ref goFood, ref goPanel, "Left");
        Assert.Same(goPanel.transform, goFood.transform.parent);
        Assert.Equal(10f + Scalable.fScalableDiffPos, goFood.transform.localPosition.x, 3);
        Assert.Equal(0f, goFood.transform.localPosition.z);
        Assert.Equal(1f, goFood.transform.localScale.x);

        MyMethod.setBm(ref goFood, "setItemUse", MyDataType.EnumBtnTarget.Manager, null, true);
        BtnMng bm = goFood.GetComponent<BtnMng>();
        Assert.Equal("setItemUse", bm.strFuncName);
        Assert.Equal(MyDataType.EnumBtnTarget.Manager, bm.BtnTarget);
        Assert.True(bm.bWait);

        // The added food gets number 7 and type 3; number 7 maps to list index 2, and its button
        // calls setFoodEat.
        MyMethod.addListLastFood(ref gcGame.listFoodAppear, 7, 3, "Prefabs/Food");
        Assert.Equal(2, MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear, 7));
        Assert.Equal(3, gcGame.listFoodAppear[2].iFoodType);
        Assert.Equal("setFoodEat", gcGame.listFoodAppear[2].bmObj.strFuncName);

        // Destroy only queues a removal that falls due at the end of a played frame, so WallTop is
        // still found until the next frame.
        MyMethod.setDestroyTag("Wall");
        Assert.NotNull(GameObject.Find("WallTop"));
        ExampleScene.frame();
        Assert.Empty(GameObject.FindGameObjectsWithTag("Wall"));
    }
}
