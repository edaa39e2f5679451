using UnityEngine;
using System.Collections.Generic;
using MyLibrary;

/// <summary>
/// The Manager's game state: the header and popups that the scripts reach through it, the food
/// list, the money label and the sounds, and the two methods that buttons send by name
/// (setItemUse and setFoodEat).
/// </summary>
public class GameMng : MonoBehaviour {

	//============================================
	// Unity変数
	//============================================
	public bool bEndingEnd;
	public int iFoodAppearNum;						// 出現する食べ物の数
	public int iMaxHelpNum;
	public int iMaxItemBuyNum;
	public int iHaveMaxItem;
	public int iItemPrice;
	public GameObject goWallTop;
	public GameObject goWallDown;
	public MyDataType.ObjHeaderType S_Header;
	public MyDataType.ObjPopUpHelp S_Help;
	public MyDataType.ObjPopUpItemAndShop S_ItemAndShop;
	public MyDataType.ObjPopUpItemBuyEnd S_ItemBuyEnd;

	public List<MyDataType.ObjFoodType> listFoodAppear = new List<MyDataType.ObjFoodType>();

	private PPMng gcPP;
	private AudioSource asSound;

	//============================================
	// コンストラクタ
	//============================================
	void Awake () {
		gcPP    = GetComponent<PPMng>();
		asSound = GetComponent<AudioSource>();

		// Keeps the screen's shift in Scalable's statics, which execAdjustPos reads when the food
		// is placed.
		MyNgui.Scalable.getDiffPos();
	}

	void Start () {
		updateMoneytext();

		// The food is numbered from 0 and placed under the main panel, shifted up for the screen.
		GameObject goMainPanel = GameObject.FindGameObjectWithTag("MainPanel");
		for(int i = 0; i < iFoodAppearNum; i++) {
			MyMethod.addListLastFood(ref listFoodAppear, i, 0, "Prefabs/Food");
			MyMethod.setParrent(ref listFoodAppear, ref goMainPanel, Vector3.one, Vector3.zero, "Under");
		}
	}

	//=====================================================
	// コールバック系
	//=====================================================
	// Sent by a food's button with its iNum; a number that is not in the list does nothing.
	public void setFoodEat(string[] strArrArg) {
		int iListNum = MyMethod.getFoodTargetNum(ref listFoodAppear, int.Parse(strArrArg[0]));
		if(9999 == iListNum) return;

		listFoodAppear[iListNum].foodscriptObj.setTapStart();
	}

	// Sent by the item button: uses one carried item and shows the new count on the Use tab.
	public void setItemUse() {
		if(0 < gcPP.iHaveItem) {
			gcPP.setPPHaveItem(gcPP.iHaveItem - 1);
			S_ItemAndShop.goObj.SendMessage("ctrlPopUpItemTab", new string[] { "Use" });
		}
	}

	// true opens the purchase-end popup with the number just bought and closes the buy panel;
	// false closes the popup.
	public void ctrlItemBuyEnd(bool bOpen) {
		if(bOpen) {
			S_ItemBuyEnd.uilBuyNumTxt.text = S_ItemAndShop.uilBuyNumTxt.text;
			S_ItemBuyEnd.goObj.SetActive(true);
			S_ItemAndShop.goShopBuy.SetActive(false);
			S_ItemAndShop.goItemBuy.SetActive(false);
		}
		else {
			S_ItemBuyEnd.goObj.SetActive(false);
		}
	}

	//=====================================================
	// 所持金 / SE
	//=====================================================
	public void updateMoneytext() {
		S_Header.S_Status.uilMoneyText.text = gcPP.iHaveMoney.ToString();
	}

	public void updateHaveMoney(int iMoney) {
		gcPP.setPPHaveMoney(iMoney);
		updateMoneytext();
	}

	public void setOneShot(string strName) {
		asSound.PlayOneShot(Resources.Load("Sounds/" + strName) as AudioClip);
	}

	// Money.getMoney has already added the coin, so only the label is refreshed.
	public void getCoinSound() {
		setOneShot("coin");
		updateMoneytext();
	}
}
