/*
 * Turns an NGUI OnClick message into a SendMessage call. It finds the target GameObject from
 * BtnTarget, then calls the method named by strFuncName on it. strArrArg is passed as one string[]
 * argument only when it has elements. When bWait is set, the scOnClick coroutine makes the call
 * after fWaitSecond (0.5 s). MyMethod.setBmExec and addListLastFood fill these public fields at
 * runtime.
 */
using UnityEngine;
using System.Collections;
using MyLibrary;

public class BtnMng : MonoBehaviour {

    /// <summary>
    /// When true, the click only starts the delayed coroutine, so the method runs about half a
    /// second after the tap.
    /// </summary>
    public bool bWait;
    public MyDataType.EnumBtnTarget BtnTarget;
    public string strTOName;

    public string strFuncName;

    GameObject goTarget;

    float fWaitSecond = 0.5f;

    public string[] strArrArg = new string[0];

    void OnClick()
    {
        if (string.Empty == strFuncName)
        {
            return;
        }

        switch (BtnTarget)
        {

            case MyDataType.EnumBtnTarget.Manager:
                goTarget = GameObject.FindGameObjectWithTag("Manager");
                break;

            case MyDataType.EnumBtnTarget.MainPanel:
                goTarget = GameObject.FindGameObjectWithTag("MainPanel");
                break;

            case MyDataType.EnumBtnTarget.Other:
                goTarget = GameObject.Find(strTOName);
                break;

            case MyDataType.EnumBtnTarget.Self:
                goTarget = gameObject;
                break;

            case MyDataType.EnumBtnTarget.Parrent:
                goTarget = gameObject.transform.parent.gameObject;
                break;
            default:
                // nothing.
                break;
            }
        // goTarget is a field, so if BtnTarget matches no case it keeps the object from the
        // previous click. A tag or name lookup that finds nothing yields null and ends the click
        // here.
        if(null == goTarget) return;

        if (bWait)
        {
        StartCoroutine("scOnClick");
        }

        else
        {
        if (0 < strArrArg.Length)
        {
	        goTarget.SendMessage(strFuncName, strArrArg);
        }
        else
        {
	        goTarget.SendMessage(strFuncName);
        }
        }
    }

    /// <summary>
    /// Reads goTarget and the arguments when it resumes, not when it started. A second click during
    /// the wait can change which object gets the message, and each click starts its own delayed
    /// call.
    /// </summary>
    IEnumerator scOnClick()
    {
        yield return new WaitForSeconds(fWaitSecond);
        if (0 < strArrArg.Length)
        {
            goTarget.SendMessage(strFuncName, strArrArg);
        }
        else
        {
            goTarget.SendMessage(strFuncName);
        }
    }
}
