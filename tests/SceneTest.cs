using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on the example's scene after its first frame, and acts through its
/// commands, as a user of the example does.</summary>
public abstract class SceneTest
{
    protected GameMng gcGame;
    protected PPMng gcPP;
    protected AppMng gcApp;

    protected SceneTest()
    {
        ExampleScene.build();
        ExampleScene.frame();
        GameObject goMng = GameObject.Find("Manager");
        gcGame = goMng.GetComponent<GameMng>();
        gcPP   = goMng.GetComponent<PPMng>();
        gcApp  = goMng.GetComponent<AppMng>();
    }

    /// <summary>Runs the commands and returns what was printed meanwhile.</summary>
    protected static string run(params string[] strArrLine)
    {
        return capture(() => { foreach (string strLine in strArrLine) ExampleScene.run(strLine); });
    }

    protected static string capture(System.Action action)
    {
        TextWriter twOut = System.Console.Out;
        StringWriter sw = new StringWriter();
        System.Console.SetOut(sw);
        try { action(); }
        finally { System.Console.SetOut(twOut); }
        return sw.ToString();
    }

    protected static string text(string strName)
    {
        return GameObject.Find(strName).GetComponent<UILabel>().text;
    }

    /// <summary>A PPMng that starts now reads only what was saved.</summary>
    protected static PPMng saved()
    {
        return new GameObject("Reload").AddComponent<PPMng>();
    }

    /// <summary>Gets 100 from a share and opens the buy screen with a count of n.</summary>
    protected static void openBuy(int iNum)
    {
        run("tap LineShare", "tap Shop", "tap ShopDetail");
        for (int i = 0; i < iNum; i++) run("tap NumUp");
    }
}
