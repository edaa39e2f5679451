using UnityEngine;

/// <summary>
/// The saved data on PlayerPrefs. Awake reads the level, money and items into their fields, and
/// every setter saves at once and keeps its field in step.
/// </summary>
public class PPMng : MonoBehaviour {

	//============================================
	// 保存データ
	//============================================
	public int iNowlv;
	public int iHaveMoney;
	public int iHaveItem;

	//============================================
	// コンストラクタ
	//============================================
	void Awake () {
		iNowlv     = PlayerPrefs.GetInt("iNowlv", 1);
		iHaveMoney = PlayerPrefs.GetInt("iHaveMoney", 0);
		iHaveItem  = PlayerPrefs.GetInt("iHaveItem", 0);
	}

	//=====================================================
	// 共有 (The level of the last paid share, per service)
	//=====================================================
	public int getLineLv() {
		return PlayerPrefs.GetInt("iLineLv", 0);
	}

	public void setLineLv(int iLv) {
		PlayerPrefs.SetInt("iLineLv", iLv);
	}

	public int getTwitterLv() {
		return PlayerPrefs.GetInt("iTwitterLv", 0);
	}

	public void setTwitterLv(int iLv) {
		PlayerPrefs.SetInt("iTwitterLv", iLv);
	}

	//=====================================================
	// 所持金 / 所持アイテム
	//=====================================================
	// One coin is worth 1.
	public void setPPAddMoney() {
		setPPHaveMoney(iHaveMoney + 1);
	}

	public void setPPAddMoneyPlus(int iMoney) {
		setPPHaveMoney(iHaveMoney + iMoney);
	}

	public void setPPHaveMoney(int iMoney) {
		iHaveMoney = iMoney;
		PlayerPrefs.SetInt("iHaveMoney", iHaveMoney);
	}

	public void setPPHaveItem(int iItem) {
		iHaveItem = iItem;
		PlayerPrefs.SetInt("iHaveItem", iHaveItem);
	}

	//=====================================================
	// 全削除
	//=====================================================
	// With nothing saved, Awake reads every field back to its starting value.
	public void deleteAllPP() {
		PlayerPrefs.DeleteAll();
		Awake();
	}
}
