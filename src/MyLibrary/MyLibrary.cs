/*
 * Shared helpers for the game. MyDataType holds structs that cache the Unity and NGUI components
 * of one screen element, plus enums for button targets and character states. MyMethod offers
 * static helpers for rounding, tween timing, reparenting, instantiation, button wiring and a list
 * of food entries. addListLastFood builds a food entry from a prefab and wires its button to send
 * setFoodEat with the food number to the Manager-tagged object; getFoodTargetNum later finds that
 * entry by number. Because the structs are value types, list helpers copy an element, change it
 * and write it back. MyDebug declares no members.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MyLibrary
{
    //////////////////
    //   mylibrary  //
    //////////////////

    // ##reference
    // cs file theme.
    // MyMethod
    // MyDataType
    // MyDebug
    public class MyDataType : MonoBehaviour
    {
        /// <summary>
        /// Caches a character's root object, tween, image sprite and collider, and the eat and
        /// speech-bubble objects, so code can reach them without repeated GetComponent calls.
        /// </summary>
        public struct ObjCharaType
        {
            public CharaCtrl CharaScript;
            public GameObject goObj;
            public TweenPosition twpObj;
            public GameObject goObjImgChara;
            public BoxCollider bcObjImgChara;
            public TweenPosition twpObjImgChara;
            public UISprite uisObjImgChara;
            public UISpriteAnimation uisaObjImgChara;
            public GameObject goObjImgEat;
            public GameObject goObjImgSerif;
            public UISprite uisObjImgSerif;

            /// <summary>
            /// Every GameObject slot gets goInit and both tween slots get twpInit. iInit, uilInit,
            /// twsInit, twaInit, bmInit and foodscriptInit are not stored, so callers assign the
            /// real parts field by field.
            /// </summary>
            public ObjCharaType(CharaCtrl scriptinit = null, int iInit = 0, GameObject goInit = null, BoxCollider bcInit = null,
                    UIWidget uiwInit = null, UISprite uisInit = null, UISpriteAnimation uisaInit = null, UILabel uilInit = null, TweenPosition twpInit = null, TweenScale twsInit = null,
                    TweenAlpha twaInit = null,
                    BtnMng bmInit = null, Food foodscriptInit = null)
            {
                CharaScript = scriptinit;
                goObj = goInit;
                twpObj = twpInit;

                goObjImgChara = goInit;
                bcObjImgChara = bcInit;
                twpObjImgChara = twpInit;
                uisObjImgChara = uisInit;
                uisaObjImgChara = uisaInit;

                goObjImgEat = goInit;

                goObjImgSerif = goInit;
                uisObjImgSerif = uisInit;
            }
        }
        /// <summary>
        /// One spawned food item. iNum identifies it in the list and is also the text argument its
        /// button sends; iFoodType holds its kind.
        /// </summary>
        public struct ObjFoodType
        {
            public int iNum;
            public int iFoodType;
            public GameObject goObj;
            public BtnMng bmObj;
            public BoxCollider bcObj;
            public UIWidget uiwObj;
            public UISprite uisObj;
            public UISpriteAnimation uisaObj;
            public TweenPosition twpObj;
            public TweenScale twsObj;
            public Food foodscriptObj;

            /// <summary>
            /// The single iInit seeds both iNum and iFoodType, and each component slot takes the
            /// parameter of its own type. uilInit and twaInit are not stored.
            /// </summary>
            public ObjFoodType(int iInit = 0, GameObject goInit = null, BoxCollider bcInit = null, UIWidget uiwInit = null,
                    UISprite uisInit = null, UISpriteAnimation uisaInit = null, UILabel uilInit = null, TweenPosition twpInit = null,
                    TweenScale twsInit = null, TweenAlpha twaInit = null,
                    BtnMng bmInit = null, Food foodscriptInit = null)
            {
                iNum = iInit;
                iFoodType = iInit;
                goObj = goInit;
                bmObj = bmInit;
                bcObj = bcInit;
                uiwObj = uiwInit;
                uisObj = uisInit;
                uisaObj = uisaInit;
                twpObj = twpInit;
                twsObj = twsInit;
                foodscriptObj = foodscriptInit;
            }
        }
        /// <summary>
        /// Gallery popup references: root, left and right controls, and the page-number object. The
        /// constructor points all four at goInit.
        /// </summary>
        public struct ObjPopUpGallery
        {
            public GameObject goObj;
            public GameObject goObjLeft;
            public GameObject goObjRight;
            public GameObject goObjPageNum;
            public ObjPopUpGallery(GameObject goInit = null)
            {
                goObj = goInit;
                goObjLeft = goInit;
                goObjRight = goInit;
                goObjPageNum = goInit;
            }
        }
        /// <summary>
        /// One gallery page with four detail objects; the constructor sets every slot to goInit.
        /// </summary>
        public struct ObjPopUpGalleryPage
        {
            public GameObject goObj;
            public GameObject goObjDetail1;
            public GameObject goObjDetail2;
            public GameObject goObjDetail3;
            public GameObject goObjDetail4;
            public ObjPopUpGalleryPage(GameObject goInit = null)
            {
                goObj = goInit;
                goObjDetail1 = goInit;
                goObjDetail2 = goInit;
                goObjDetail3 = goInit;
                goObjDetail4 = goInit;
            }
        }
        /// <summary>
        /// Detail view background with its close and voice objects, all set to goInit by the
        /// constructor.
        /// </summary>
        public struct ObjPopUpGalleryDetailBg
        {
            public GameObject goObj;
            public GameObject goClose;
            public GameObject goVoice;
            public ObjPopUpGalleryDetailBg(GameObject goInit = null)
            {
                goObj = goInit;
                goClose = goInit;
                goVoice = goInit;
            }
        }
        /// <summary>
        /// Detail view character and speech objects, all set to goInit by the constructor.
        /// </summary>
        public struct ObjPopUpGalleryDetailChara
        {
            public GameObject goObj;
            public GameObject goChara;
            public GameObject goSerif;
            public ObjPopUpGalleryDetailChara(GameObject goInit = null)
            {
                goObj = goInit;
                goChara = goInit;
                goSerif = goInit;
            }
        }
        /// <summary>
        /// Settings popup parts, covering the settings, sound, staff and staff-back objects. The
        /// constructor sets each of them to goInit.
        /// </summary>
        public struct ObjPopUpSetting
        {
            public GameObject goObj;
            public GameObject goObjSetting;
            public GameObject goObjSettingSound;
            public GameObject goObjSettingStaff;
            public GameObject goObjStaff;
            public GameObject goObjStaffBack;
            public ObjPopUpSetting(GameObject goInit = null)
            {
                goObj = goInit;
                goObjSetting = goInit;
                goObjSettingSound= goInit;
                goObjSettingStaff = goInit;
                goObjStaff = goInit;
                goObjStaffBack = goInit;
            }
        }
        /// <summary>
        /// Help popup with its contents sprite and a next button that has a BtnMng and a
        /// TweenScale.
        /// </summary>
        public struct ObjPopUpHelp
        {
            public GameObject goObj;
            public GameObject goContents;
            public UISprite uisContents;
            public GameObject goNext;
            public BtnMng bmNext;
            public TweenScale twsNext;
            public ObjPopUpHelp(GameObject goInit = null, UISprite uisInit = null, BtnMng bmInit = null, TweenScale twsInit = null)
            {
                goObj = goInit;
                goContents = goInit;
                uisContents = uisInit;
                goNext = goInit;
                bmNext = bmInit;
                twsNext = twsInit;
            }
        }
        /// <summary>
        /// Caches every part of the item and shop popup: cancel, item, use, shop, shop detail and
        /// buy-confirm controls, plus their labels for buy count, money and items held.
        /// </summary>
        public struct ObjPopUpItemAndShop
        {
            public GameObject goObj;
            public GameObject goCancel;
            public BtnMng bmCancel;
            public GameObject goItem;
            public BtnMng bmItem;
            public UISprite uisItem;
            public BoxCollider bcItem;
            public GameObject goItemBuy;
            public GameObject goUse;
            public BtnMng bmUse;
            public BoxCollider bcUse;
            public UIWidget uiwUse;
            public UIWidget uiwUseItemHave;
            public UILabel uilUseHaveNumTxt;
            public UIWidget uiwUseHaveNumTxt;
            public GameObject goShop;
            public BoxCollider bcShop;
            public BtnMng bmShop;
            public UIWidget uiwShop;
            public GameObject goShopDetail;
            public BtnMng bmShopDetail;
            public BoxCollider bcShopDetail;
            public UIWidget uiwShopDetail;
            public GameObject goShopBuy;
            public BtnMng bmShopBuyCancel;
            public BtnMng bmShopBuyOk;
            public BoxCollider bcShopBuyOk;
            public UISprite uisShopBuyOk;
            public UILabel uilBuyNumTxt;
            public UILabel uilHaveMoneyTxt;
            public UILabel uilHaveItemTxt;
            public BtnMng bmShopBuyNumUp;
            public BtnMng bmShopBuyNumDown;
            /// <summary>
            /// Each slot takes the parameter of its own type. uiwUseItemHave is a UIWidget yet
            /// receives uisInit, which compiles because NGUI's UISprite derives from UIWidget.
            /// </summary>
            public ObjPopUpItemAndShop(GameObject goInit = null, UISprite uisInit = null, BtnMng bmInit = null, BoxCollider bcInit = null,
                    UILabel uilInit = null, UIWidget uiwInit = null)
            {
                goObj = goInit;
                goCancel = goInit;
                bmCancel = bmInit;
                goItem = goInit;
                bmItem = bmInit;
                uisItem = uisInit;
                bcItem = bcInit;
                goItemBuy = goInit;
                goUse = goInit;
                bmUse = bmInit;
                bcUse = bcInit;
                uiwUse = uiwInit;
                uiwUseItemHave = uisInit;
                uilUseHaveNumTxt = uilInit;
                uiwUseHaveNumTxt = uiwInit;
                goShop = goInit;
                bcShop = bcInit;
                bmShop = bmInit;
                uiwShop = uiwInit;
                goShopDetail = goInit;
                bmShopDetail = bmInit;
                bcShopDetail = bcInit;
                uiwShopDetail = uiwInit;
                goShopBuy = goInit;
                bmShopBuyCancel = bmInit;
                bmShopBuyOk = bmInit;
                bcShopBuyOk = bcInit;
                uisShopBuyOk = uisInit;
                uilBuyNumTxt = uilInit;
                uilHaveMoneyTxt = uilInit;
                uilHaveItemTxt = uilInit;
                bmShopBuyNumUp = bmInit;
                bmShopBuyNumDown = bmInit;
            }
        }
        public struct ObjPopUpItemBuyEnd
        {
            public GameObject goObj;
            public UILabel uilBuyNumTxt;
            /// <summary>
            /// Only goInit and uilInit are stored; the other parameters are accepted but not used.
            /// </summary>
            public ObjPopUpItemBuyEnd(GameObject goInit = null, UISprite uisInit = null, BtnMng bmInit = null, BoxCollider bcInit = null,
                    UILabel uilInit = null, UIWidget uiwInit = null)
            {
                goObj = goInit;
                uilBuyNumTxt = uilInit;
            }
        }
        /// <summary>
        /// Ending screen parts: yes, no, next and reset objects, the start text and the epilogue.
        /// The constructor sets all seven to goInit.
        /// </summary>
        public struct ObjEnding
        {
            public GameObject goObj;
            public GameObject goObjYes;
            public GameObject goObjNo;
            public GameObject goObjNext;
            public GameObject goObjReset;
            public GameObject goEndStartText;
            public GameObject goEpilogue;
            public ObjEnding(GameObject goInit = null)
            {
                goObj = goInit;
                goObjYes = goInit;
                goObjNo = goInit;
                goObjNext = goInit;
                goEndStartText = goInit;
                goEpilogue = goInit;
                goObjReset = goInit;
            }
        }
        /// <summary>
        /// Confirmation dialog with yes and no objects, all set to goInit by the constructor.
        /// </summary>
        public struct ObjReset
        {
            public GameObject goObj;
            public GameObject goObjYes;
            public GameObject goObjNo;
            public ObjReset(GameObject goInit = null)
            {
                goObj = goInit;
                goObjYes = goInit;
                goObjNo = goInit;
            }
        }
        /// <summary>
        /// Numeric bounds and offsets for placing characters, plus a level-up position. It has no
        /// constructor, so new values start at zero until assigned.
        /// </summary>
        public struct CharaPosDataType
        {
            public float fXposMin;
            public float fXposMax;
            public float fYposMin;
            public float fYposMax;
            public float fXPosEatDiff;
            public float fYPosEatDiff;
            public float fYPosPivotDiff;
            public float fYPosDepth;
            public Vector3 v3LvUpPos;
        }
        /// <summary>
        /// Chooses how BtnMng.OnClick finds its target. Manager and MainPanel look up by tag, Other
        /// looks up by the name in strTOName, Self uses the button's own object, and Parrent uses
        /// its transform parent. Manager is value 0, so it is what an unset BtnMng field holds.
        /// </summary>
        public enum EnumBtnTarget
        {
            Manager,
            MainPanel,
            Other,
            Self,
            Parrent
        }
        public enum EnumCharaState
        {
            Idol,
            Idoling,
            Move,
            MoveEat,
            Eat,
            Serif,
            LvUp
        }
        /// <summary>
        /// One header button: the object, its BtnMng and its TweenScale.
        /// </summary>
        public struct ObjHeaderBtn
        {
            public GameObject goObj;
            public BtnMng bmObj;
            public TweenScale twsObj;
        }
        /// <summary>
        /// Header status display: experience sprite and text, level sprite and money label.
        /// </summary>
        public struct ObjHeaderStatus
        {
            public GameObject goObj;
            public GameObject goExp;
            public UISprite uisExp;
            public GameObject goExpText;
            public UILabel uilExpText;
            public GameObject goLv;
            public UISprite uisLv;
            public GameObject goMoneyText;
            public UILabel uilMoneyText;
        }
        /// <summary>
        /// Groups the header root with its four buttons and the status block, nested as value-type
        /// structs.
        /// </summary>
        public struct ObjHeaderType
        {
            public GameObject goObj;
            public ObjHeaderBtn S_Gallery;
            public ObjHeaderBtn S_Help;
            public ObjHeaderBtn S_Item;
            public ObjHeaderBtn S_Setting;
            public ObjHeaderStatus S_Status;
        }
        /// <summary>
        /// Sprite, animation, position tween and alpha tween cached for one animated object.
        /// </summary>
        public struct ObjTrumpType
        {
            public GameObject goObj;
            public UISprite uisObj;
            public UISpriteAnimation uisaObj;
            public TweenPosition twpObj;
            public TweenAlpha twaObj;
        }
    }

    public class MyMethod : MonoBehaviour
    {
        /// <summary>
        /// Rounds half away from zero to iDigits decimals. It scales by 10^iDigits, then floors
        /// x+0.5 for positive values or ceils x-0.5 otherwise, and scales back. For 1.25 with 1
        /// digit: 12.5 gives floor(13.0) = 13, so 1.3. For -1.25: -13.0 ceils to -13, so -1.3.
        /// Negative iDigits rounds to tens and above.
        /// </summary>
        public static double ToHalfAdjust(double dValue, int iDigits)
        {
            double dCoef = System.Math.Pow(10, iDigits);

            return dValue > 0 ? System.Math.Floor((dValue * dCoef) + 0.5) / dCoef :
                    System.Math.Ceiling((dValue * dCoef) - 0.5) / dCoef; 
        }

        //void
        public static void setLocalScale(ref GameObject goObj, Vector3 v3Scale)
        {
            goObj.transform.localScale = v3Scale;
        }
        public static void setLocalPosition(ref GameObject goObj, Vector3 v3Pos)
        {
            goObj.transform.localPosition = v3Pos;
        }
        /// <summary>
        /// Writes localRotation, so under a rotated parent the object keeps v3Rotate relative to it.
        /// </summary>
        public static void setLocalRotate(ref GameObject goObj, Vector3 v3Rotate)
        {
            goObj.transform.localRotation = Quaternion.Euler(v3Rotate);
        }
        /// <summary>
        /// Returns a duration proportional to the Manhattan distance: |dx| + |dy| is rounded to a
        /// whole number, then multiplied by fBaseTime. Moving from (0,10) to (3,6) with a base of
        /// 0.01 gives 3 + 4 = 7, so 0.07. Mathf.RoundToInt sends .5 to the even neighbour, so a
        /// distance of 2.5 counts as 2. Zero distance gives zero time.
        /// </summary>
        public static float getTwpDurationTime(float fXStartPos, float fXEndPos, float fYStartPos, float fYEndPos, float fBaseTime)
        {
            float fRange = 0.0f;

            if (fYStartPos < fYEndPos)
            {
                fRange += (fYEndPos - fYStartPos);
            }
            else
            {
                fRange += (fYStartPos - fYEndPos);
            }
            if (fXStartPos < fXEndPos)
            {
                fRange += (fXEndPos - fXStartPos);
            }
            else
            {
                fRange += (fXStartPos - fXEndPos);
            }

            fRange = Mathf.RoundToInt(fRange);

            return (fRange * fBaseTime);
        }
        /// <summary>
        /// An explicit null would otherwise reach execAdjustPos; the default value only applies
        /// when the argument is left out, so null is replaced by "Under" here.
        /// </summary>
        public static void setParrent(ref GameObject goChild, ref GameObject goParrent, Vector3 v3Scale, Vector3 v3Pos, string strAdjustType = "Under")
        {
            if (null == strAdjustType)
            {
                strAdjustType = "Under";
            }
            setParrentExec(ref goChild, ref goParrent, v3Scale, v3Pos, strAdjustType);
        }
        public static void setParrent(ref GameObject goChild, ref GameObject goParrent, string strAdjustType = "Under")
        {
            if (null == strAdjustType)
            {
                strAdjustType = "Under";
            }

            // localPosition is read before reparenting, so the child keeps the same local numbers
            // under its new parent, while its scale is reset to one.
            setParrentExec(ref goChild, ref goParrent, Vector3.one, goChild.transform.localPosition, strAdjustType);
        }
        /// <summary>
        /// Acts only on the last list entry, so it must follow the Add that created it. An empty
        /// list makes the index -1 and throws ArgumentOutOfRangeException. The struct is a copy,
        /// but goObj refers to the same GameObject, so the reparenting reaches the real object.
        /// </summary>
        public static void setParrent(ref List<MyDataType.ObjFoodType> refList, ref GameObject goParrent,
                Vector3 v3Scale, Vector3 v3Pos, string strAdjustType = "Under")
        {
            MyDataType.ObjFoodType refObj = refList[refList.Count - 1];
            if (null == strAdjustType)
            {
                strAdjustType = "Under";
            }
            setParrentExec(ref refObj.goObj, ref goParrent, v3Scale, v3Pos, strAdjustType);
        }
        /// <summary>
        /// Order matters here. Assigning transform.parent keeps the world pose, so it changes the
        /// local values. The two setters then overwrite scale and position in the new parent's
        /// space, and execAdjustPos runs last so it sees the final local values.
        /// </summary>
        public static void setParrentExec(ref GameObject goChild, ref GameObject goParrent,
                Vector3 v3Scale, Vector3 v3Pos, string strAdjustType)
        {
            goChild.transform.parent = goParrent.transform;
            setLocalScale(ref goChild, v3Scale);
            setLocalPosition(ref goChild, v3Pos);

            MyNgui.Scalable.execAdjustPos(goChild, strAdjustType);
        }
        public static GameObject setInstantiate(ref GameObject goPrefab)
        {
            return Instantiate(goPrefab) as GameObject;
        }
        /// <summary>
        /// Loads the asset from a Resources folder path. If the path finds nothing, Load returns
        /// null and Instantiate throws. If the asset is not a GameObject, the cast yields null.
        /// </summary>
        public static GameObject setInstantiate(string strPrefabPath)
        {
            return Instantiate(Resources.Load(strPrefabPath)) as GameObject;
        }
        /// <summary>
        /// By default the click goes to the MainPanel-tagged object, keeps the button's existing
        /// arguments, and runs without delay.
        /// </summary>
        public static void setBm(ref GameObject goTarget, string strFuncName,
                MyDataType.EnumBtnTarget BtnTarget = MyDataType.EnumBtnTarget.MainPanel,
                string[] strArrArg = null, bool bWait = false)
        {
            setBmExec(ref goTarget, ref strFuncName, ref BtnTarget, ref strArrArg, ref bWait);
        }
        /// <summary>
        /// A null function name leaves the button untouched, and a null strArrArg keeps the
        /// button's current arguments rather than clearing them. The closing resets write through
        /// ref. Via setBm they only clear setBm's own copies; a direct call also nulls the caller's
        /// strFuncName and strArrArg and sets its bWait to false.
        /// </summary>
        public static void setBmExec(ref GameObject goTarget, ref string strFuncName,
                ref MyDataType.EnumBtnTarget BtnTarget, ref string[] strArrArg, ref bool bWait)
        {
            if (null == strFuncName)
            {
                return;
            }
            BtnMng bmTarget = goTarget.GetComponent<BtnMng>();
            bmTarget.strFuncName = strFuncName;
            bmTarget.BtnTarget = BtnTarget;
            if (null != strArrArg)
            {
            bmTarget.strArrArg = strArrArg;
            }
            bmTarget.bWait = bWait;
            bmTarget = null;
            strFuncName = null;
            strArrArg = null;
            bWait = false;
        }
        /// <summary>
        /// Destroys every active object with the tag found at call time. Destroy takes effect at
        /// the end of the frame, so the objects still exist for the rest of this frame. An
        /// undefined tag makes FindGameObjectsWithTag throw.
        /// </summary>
        public static void setDestroyTag(string strArg)
        {
            GameObject[] goArr = GameObject.FindGameObjectsWithTag(strArg);
            foreach (GameObject go in goArr)
            {
                Destroy(go);
            }
        }
        public static void addListLastFood(ref List<MyDataType.ObjFoodType> refList, int iNum, int iFoodType, string strPrefabPath)
        {
            // The List indexer returns a copy of the struct. The entry is filled as a local copy
            // and stored back by the final assignment; without that write-back the list would keep
            // an empty entry.
            refList.Add(new MyDataType.ObjFoodType());
            MyDataType.ObjFoodType refObj = refList[refList.Count - 1];
            refObj.goObj = MyMethod.setInstantiate(strPrefabPath);
            refObj.iNum = iNum;
            refObj.iFoodType = iFoodType;
            // The prefab must carry BtnMng and Food, because both are used below without a null
            // check.
            refObj.bcObj = refObj.goObj.GetComponent<BoxCollider>();
            refObj.uiwObj = refObj.goObj.GetComponent<UIWidget>();
            refObj.uisObj = refObj.goObj.GetComponent<UISprite>();
            refObj.uisaObj = refObj.goObj.GetComponent<UISpriteAnimation>();
            refObj.twpObj = refObj.goObj.GetComponent<TweenPosition>();
            refObj.twsObj = refObj.goObj.GetComponent<TweenScale>();
            refObj.foodscriptObj = refObj.goObj.GetComponent<Food>();
            refObj.bmObj = refObj.goObj.GetComponent<BtnMng>();
            // A tap on this food sends setFoodEat to the Manager-tagged object, with iNum as its
            // only string argument. iNum is also stored in Food, so both sides refer to the same
            // number.
            refObj.bmObj.BtnTarget = MyDataType.EnumBtnTarget.Manager;
            refObj.bmObj.strFuncName = "setFoodEat";
            refObj.bmObj.strArrArg = new string[1] { iNum.ToString() };
            refObj.foodscriptObj.iFoodNum = iNum;
            refList[refList.Count - 1] = refObj;
        }
        /// <summary>
        /// Linear search that returns the index of the first entry whose iNum matches. With entries
        /// numbered 5 and 7, asking for 7 returns 1. When there is no match it returns 9999, so
        /// callers have to check the result before using it as an index.
        /// </summary>
        public static int getFoodTargetNum(ref List<MyDataType.ObjFoodType> refList, int iNum)
        {
            for (int i = 0; i < refList.Count; i++)
            {
                if (iNum == refList[i].iNum)
                {
                    return i;
                }
            }
            return 9999;
        }
    }
    public class MyDebug : MonoBehaviour
    {
    }
}
