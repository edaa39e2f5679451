/*
 * Steps through numbered help pages. A tap on the next button plays its scale tween. After 0.6
 * seconds the button is restored and the contents sprite switches to the next page. The button is
 * either hidden on the last page or given the following page number as its argument.
 */
using UnityEngine;
using System.Collections;

public class Help : MonoBehaviour {
    private GameObject goMng;
    private AppMng gcApp;
    private GameMng gcGame;
    private string strPanelName = "Panel4(Zm)";

    //============================================
    // コンストラクタ
    //============================================
    void Awake () {
        goMng = GameObject.FindGameObjectWithTag("Manager");
        gcApp = goMng.GetComponent<AppMng>();
        gcGame = goMng.GetComponent<GameMng>();

        // Tells the next button which panel name to report to.
        gcGame.S_Help.bmNext.strTOName = strPanelName;
    }

    //=====================================================
    // コールバック系
    //=====================================================
    public void setHelpNext(string[] strArrArg) {
        gcGame.S_Help.twsNext.ResetToBeginning();
        gcGame.S_Help.twsNext.Play();

        // Started by name, so renaming scHelpNext breaks this call. If strArrArg[0] is not an
        // integer, int.Parse throws.
        StartCoroutine("scHelpNext", int.Parse(strArrArg[0]));
    }
    
    //=====================================================
    // その他の処理
    //=====================================================
    private IEnumerator scHelpNext(int iHelpNum) {
        yield return new WaitForSeconds(0.6f);

        gcGame.S_Help.twsNext.enabled = false;
        gcGame.S_Help.goNext.transform.localScale = Vector3.one;

        gcGame.S_Help.uisContents.spriteName = "help" + (iHelpNum+1).ToString();
        // With iMaxHelpNum 3 and iHelpNum 1, the sprite becomes "help2" and the next argument is
        // "2". The call after that shows "help3" and hides the button.
        if(gcGame.iMaxHelpNum <= iHelpNum + 1) {
            gcGame.S_Help.goNext.SetActive(false);
        }
        else {
            gcGame.S_Help.bmNext.strArrArg = new string[] { (iHelpNum + 1).ToString() };
        }
    }
    
    /// <summary>
    /// After this runs, the callbacks above would throw on the null gcGame.
    /// </summary>
    public void releaseMemory() {
        strPanelName    = null;
        goMng           = null;
        gcApp           = null;
        gcGame          = null;
    }
    
}
