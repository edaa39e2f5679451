/*
 * Pushes the example's rules to their edges: button targets and missing names, the delayed send,
 * one reward per level and service, the limits on buy count and purchase, messages the manager
 * ignores, the last help page, food movement, the bands of the screen shift, and the library's
 * rounding and lookups. An empty string from run or capture shows that the action printed nothing.
 */
using MyLibrary;
using MyNgui;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the game rests on.</summary>
public class RuleTests : SceneTest
{
    [Fact]
    public void ButtonFindsItsParentOrTheMainPanelAndSendsNothingWithoutAName()
    {
        // A new button under Panel4(Zm) with the Parrent target sends ctrlPopUpItemTab with "Shop"
        // to its parent, which opens the shop tab.
        GameObject go = new GameObject("TestButton");
        go.transform.parent = GameObject.Find("Panel4(Zm)").transform;
        go.AddComponent<BoxCollider>();
        go.AddComponent<BtnMng>();
        MyMethod.setBm(ref go, "ctrlPopUpItemTab", MyDataType.EnumBtnTarget.Parrent, new string[] { "Shop" });
        run("tap TestButton");
        Assert.Equal(3, gcGame.S_ItemAndShop.uiwShop.depth);

        // With the MainPanel target and nothing there to take setPopUpItemDepth, the tap logs that
        // there is no receiver.
        MyMethod.setBm(ref go, "setPopUpItemDepth", MyDataType.EnumBtnTarget.MainPanel);
        Assert.Contains("no receiver on MainPanel", run("tap TestButton"));

        // Cancel carries no function name, so tapping it prints nothing.
        Assert.Equal("", run("tap Cancel"));
    }

    [Fact]
    public void WaitingButtonSendsAfterHalfASecond()
    {
        GameObject go = GameObject.Find("LineShare");
        // With bWait set, the message goes 0.5 s after the tap: nothing has been paid at 0.4 s,
        // and 100 has been paid at 0.5 s.
        MyMethod.setBm(ref go, "callLineResult", MyDataType.EnumBtnTarget.Manager, null, true);
        run("tap LineShare", "wait 0.4");
        Assert.Equal("0", text("MoneyText"));
        run("wait 0.1");
        Assert.Equal("100", text("MoneyText"));
    }

    [Fact]
    public void ShareRewardIsPaidOncePerLevelAndService()
    {
        // Both taps open the URL, but only the first pays; level 2 pays once more, and Twitter,
        // not yet paid at that level, brings the total to 300.
        string strLog = run("tap LineShare", "tap LineShare");
        Assert.Equal(2, strLog.Split("OpenURL").Length - 1);
        Assert.Equal(100, gcPP.iHaveMoney);
        gcPP.iNowlv = 2;
        run("tap LineShare", "tap LineShare");
        Assert.Equal(200, gcPP.iHaveMoney);
        run("tap TwitterShare");
        Assert.Equal("300", text("MoneyText"));
    }

    [Fact]
    public void BuyCountStaysWithinTheItemLimitAndNotBelowZero()
    {
        // With 8 items held and 1000 money, the count floors at 0 and stops at 1; back at 0, OK
        // greys out and a tap buys nothing.
        gcPP.setPPHaveMoney(1000);
        gcPP.setPPHaveItem(8);
        run("tap Shop", "tap ShopDetail", "tap NumDown");
        Assert.Equal("0", text("BuyNum"));
        run("tap NumUp", "tap NumUp");
        Assert.Equal("1", text("BuyNum"));
        run("tap NumDown");
        Assert.Equal("button_ok_3", gcGame.S_ItemAndShop.uisShopBuyOk.spriteName);
        Assert.Equal("", run("tap ShopBuyOk"));
        Assert.Equal(8, gcPP.iHaveItem);
    }

    [Fact]
    public void PurchaseOverTheItemLimitOrTheMoneyIsRefused()
    {
        // Two items over a limit of 1 are refused; with the limit at 9 but only 50 money the buy
        // is refused again, storage keeps 50 and 0 items, and the panel stays open.
        openBuy(2);
        gcGame.iHaveMaxItem = 1;
        Assert.Equal("", run("tap ShopBuyOk"));
        gcGame.iHaveMaxItem = 9;
        gcPP.setPPHaveMoney(50);
        Assert.Equal("", run("tap ShopBuyOk"));
        Assert.Equal(50, saved().iHaveMoney);
        Assert.Equal(0, saved().iHaveItem);
        Assert.True(gcGame.S_ItemAndShop.goShopBuy.activeSelf);
    }

    [Fact]
    public void ManagerIgnoresAnItemUseWithNoneAndAnUnknownFood()
    {
        GameObject goMng = GameObject.Find("Manager");
        // Using an item with none held stores nothing, and food number 7, which is not in the
        // list, prints nothing and leaves food 0 tappable.
        goMng.SendMessage("setItemUse");
        Assert.Equal(0, saved().iHaveItem);
        Assert.Equal("", capture(() => goMng.SendMessage("setFoodEat", new string[] { "7" })));
        Assert.True(gcGame.listFoodAppear[0].bcObj.enabled);
    }

    [Fact]
    public void LastHelpPageHidesNext()
    {
        // A page turn takes 0.6 s, so waiting 0.7 s per page reaches help3, where Next is gone
        // from the scene.
        run("tap Next", "wait 0.7", "tap Next", "wait 0.7");
        Assert.Equal("help3", gcGame.S_Help.uisContents.spriteName);
        Assert.Null(GameObject.Find("Next"));
    }

    [Fact]
    public void FoodTargetsStayInItsAreaWithADistanceDurationFacingAndDepth()
    {
        ExampleScene.frame();
        MyDataType.ObjFoodType S = gcGame.listFoodAppear[0];
        // NaN never equals a float, so the first target is checked at once, and after that only
        // each new target is checked.
        float fToX = float.NaN;
        for (int i = 0; i < 600; i++)
        {
            if (S.twpObj.to.x != fToX)
            {
                fToX = S.twpObj.to.x;
                Vector3 v3From = S.twpObj.from, v3To = S.twpObj.to;
                Assert.InRange(v3To.x, -280f, 280f);
                Assert.InRange(v3To.y, -380f, 400f);
                // The duration is the Manhattan distance rounded, times 0.005, so a leg of 100 by
                // 50 takes 0.75 s; a leg to the right faces yaw 0, and any other faces 180.
                float fDistance = System.Math.Abs(v3To.x - v3From.x) + System.Math.Abs(v3To.y - v3From.y);
                Assert.Equal(Mathf.RoundToInt(fDistance) * 0.005f, S.twpObj.duration, 4);
                Assert.Equal(v3From.x < v3To.x ? 0f : 180f, S.goObj.transform.rotation.eulerAngles.y);
            }
            ExampleScene.frame();
            // Each frame the depth is the negated y rounded, so food at y -120 gets depth 120.
            Assert.Equal(Mathf.RoundToInt(-S.goObj.transform.localPosition.y), S.uisObj.depth);
        }
    }

    [Fact]
    public void FoodSpawnedAfterTheEndingCannotBeTapped()
    {
        // Once the ending is flagged, food 1 loses its collider after the next frame, and tapping
        // plays no eating.
        gcGame.bEndingEnd = true;
        ExampleScene.frame();
        Assert.False(gcGame.listFoodAppear[1].bcObj.enabled);
        Assert.DoesNotContain("plays eat", run("tap Food(Clone)"));
    }

    [Fact]
    public void ScreenShiftFollowsTheRatioBandAndDirection()
    {
        // finally puts the static direction and width size back, so later tests get Vertical and
        // Size640.
        try
        {
            // At 640 by 1136, about 0.56338, the shift keeps the 5 set before it.
            Scalable.fScalableDiffPos = 5f;
            Screen.width  = 640;
            Screen.height = 1136;
            Scalable.getDiffPos();
            Assert.Equal(5f, Scalable.fScalableDiffPos);

            // 600 by 1000 is 0.6: (0.6 − 0.5633188) × 969.88245 ≈ 35.58.
            Screen.width  = 600;
            Screen.height = 1000;
            Scalable.getDiffPos();
            Assert.Equal((0.6f - 0.5633188f) * 969.88245f, Scalable.fScalableDiffPos, 3);

            // Horizontal at Size1136 uses 768/1136 ≈ 0.6761: (0.6761 − 0.5626535) × 846.04645 ≈
            // 95.94; the same screen with Size640 gives 0.
            Scalable.E_Direction = Scalable.enumDirection.Horizontal;
            Scalable.E_WidthSize = Scalable.enumWidthSize.Size1136;
            Screen.width  = 1136;
            Screen.height = 768;
            Scalable.getDiffPos();
            Assert.Equal((768f / 1136f - 0.5626535f) * 846.04645f, Scalable.fScalableDiffPos, 3);

            Scalable.E_WidthSize = Scalable.enumWidthSize.Size640;
            Scalable.getDiffPos();
            Assert.Equal(0f, Scalable.fScalableDiffPos);
        }
        finally
        {
            Scalable.E_Direction = Scalable.enumDirection.Vertical;
            Scalable.E_WidthSize = Scalable.enumWidthSize.Size640;
        }
    }

    [Fact]
    public void HalvesRoundAwayFromZeroAndAnEmptyListHasNoFood()
    {
        // Halves round away from zero on both sides, and a negative digit count rounds to
        // hundreds, so 1250 becomes 1300.
        Assert.Equal(-1.3, MyMethod.ToHalfAdjust(-1.25, 1));
        Assert.Equal(0.0, MyMethod.ToHalfAdjust(0.0, 2));
        Assert.Equal(1300.0, MyMethod.ToHalfAdjust(1250.0, -2));
        // 1.25 + 1.25 = 2.5 counts as 2 here, giving 2 × 0.5: this rounding takes halves to even,
        // unlike ToHalfAdjust.
        Assert.Equal(2f * 0.5f, MyMethod.getTwpDurationTime(0f, 1.25f, 0f, 1.25f, 0.5f));
        System.Collections.Generic.List<MyDataType.ObjFoodType> listEmpty = new System.Collections.Generic.List<MyDataType.ObjFoodType>();
        // 9999 means not found, both for an empty list and for number 2 when the two foods carry 0
        // and 1.
        Assert.Equal(9999, MyMethod.getFoodTargetNum(ref listEmpty, 0));
        Assert.Equal(9999, MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear, 2));
    }
}
