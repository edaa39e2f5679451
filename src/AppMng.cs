/*
 * Pays a one-time 100-money bonus per level for the share actions and opens the URLs set in the
 * inspector, through the PPMng and GameMng components on the same GameObject. Awake caches both
 * components, so it must run before any other method here. When bDebug is set, DebugSet and
 * DebugInit call deleteAllPP on PPMng.
 */
using UnityEngine;
using MyLibrary;

public class AppMng : MonoBehaviour {

    public bool bDebug;
    public int iLevelMaxNum;

    [SerializeField]
    string AndroidLineUrl;
    [SerializeField]
    string AndroidTwitterUrl;
    [SerializeField]
    string iOSLineUrl;
    [SerializeField]
    string iOSTwitterUrl;

    Rect recOnGui;

    PPMng gcPP;
    GameMng gcGame;

    public void DebugSet()
    {
        if (bDebug)
        {
            gcPP.deleteAllPP();  
        }
    }
    public void DebugInit()
    {
        if (bDebug)
        {
            gcPP.deleteAllPP();  
        }
    }
    void Awake()
    {
        gcPP = GetComponent<PPMng>();
        gcGame = GetComponent<GameMng>();
    }
    void OnGUI()
    {
        GUI.TextField(recOnGui,string.Empty);
    }
    public void callLineResult()
    {
        // The bonus is paid at most once per level: the current level is stored after payment, so
        // the test fails until iNowlv rises. With stored level 2 and iNowlv 3, the player gets 100
        // money, 3 is stored, and the money text is refreshed.
        if (gcPP.getLineLv() < gcPP.iNowlv)
        {
            gcPP.setPPAddMoneyPlus(100);
            gcPP.setLineLv(gcPP.iNowlv);
            gcGame.updateMoneytext();
        }
        //Line
        Application.OpenURL(AndroidLineUrl);
    }
    public void callLine()
    {
        Application.OpenURL(AndroidLineUrl);
    }
    public void callTwitterResult()
    {
        // Same once-per-level rule as callLineResult, kept with its own stored level, so each
        // share bonus is tracked apart from the other.
        if (gcPP.getTwitterLv() < gcPP.iNowlv)
        {
            gcPP.setPPAddMoneyPlus(100);
            gcPP.setTwitterLv(gcPP.iNowlv);
            gcGame.updateMoneytext();
        }
        //Twitter
        Application.OpenURL(AndroidTwitterUrl);
    }
    public void callTwitter()
    {
        Application.OpenURL(AndroidTwitterUrl);
    }
}
