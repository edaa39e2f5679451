/*
 * Drives the item and shop popup. Awake finds the object tagged Manager, caches its AppMng,
 * GameMng and PPMng, and routes the eight buttons it configures in GameMng.S_ItemAndShop either to
 * this panel or to the manager. ctrlPopUpItemTab switches between the Use, Shop and ShopBuy views
 * by toggling GameObjects, colliders and widget depths, and setItemBuyNum steps a purchase count
 * that lives only as text in uilBuyNumTxt. execItemBuy re-checks that count (above zero, plus held
 * items within iHaveMaxItem, cost within money), plays LevelUp, calls updateHaveMoney and
 * setPPHaveItem, then ctrlItemBuyEnd(true). ShopBuy resets the text to "0"; any non-integer text
 * makes int.Parse throw.
 */
using UnityEngine;

public class ItemShop : MonoBehaviour
{
	private GameObject goMng;                       // マネージャ用GameObject
	private AppMng gcApp;                           // マネージャ用スクリプト
	private PPMng gcPP;                             // マネージャ用スクリプト
	private GameMng gcGame;                         // マネージャ用スクリプト
	/* ------------------------------------------------------
	 * ローカル変数宣言 完
	 * ------------------------------------------------------
	*/

	/* ------------------------------------------------------
	 * ローカル定数宣言 開始
	 * ------------------------------------------------------
	*/
	private string strPanelName = "Panel4(Zm)";  //!< パネル

	/* ------------------------------------------------------
	 * ローカル定数宣言 完
	 * ------------------------------------------------------
	*/
	
	/* ------------------------------------------------------
	 * 初期化
	 * ------------------------------------------------------
	*/
	void Awake()
	{
		/*
		 * ゲームオブジェクト 取得
		*/
		goMng = GameObject.FindGameObjectWithTag("Manager");

		/*
		 * スクリプトコンポーネント 取得
		*/
		gcApp  = goMng.GetComponent<AppMng>();
		// FindGameObjectWithTag returns null when no object carries the Manager tag, and these
		// GetComponent calls then throw. A missing component instead leaves its field null, so the
		// failure comes at the first use below.
		gcGame = goMng.GetComponent<GameMng>();
		gcPP   = goMng.GetComponent<PPMng>();

		/*
		 * ボタン pushTarget 設定
		*/
		gcGame.S_ItemAndShop.bmShopDetail.BtnTarget
			= MyLibrary.MyDataType.EnumBtnTarget.Other;

		// Buttons marked Other get strTOName set to the panel name. bmItem below is the one marked
		// Manager, and it is given a function name instead of a target name.
		gcGame.S_ItemAndShop.bmShopDetail.strTOName
			= strPanelName;

		gcGame.S_ItemAndShop.bmShop.BtnTarget
			= MyLibrary.MyDataType.EnumBtnTarget.Other;

		gcGame.S_ItemAndShop.bmShop.strTOName
			= strPanelName;

		gcGame.S_ItemAndShop.bmItem.BtnTarget
			= MyLibrary.MyDataType.EnumBtnTarget.Manager;

		// setItemUse is passed as a plain string, so the compiler does not check it against any
		// method name.
		gcGame.S_ItemAndShop.bmItem.strFuncName
			= "setItemUse";

		gcGame.S_ItemAndShop.bmUse.BtnTarget
			= MyLibrary.MyDataType.EnumBtnTarget.Other;

		gcGame.S_ItemAndShop.bmUse.strTOName
			= strPanelName;

		gcGame.S_ItemAndShop.bmShopBuyCancel.BtnTarget
			= MyLibrary.MyDataType.EnumBtnTarget.Other;

		gcGame.S_ItemAndShop.bmShopBuyCancel.strTOName
			= strPanelName;

		gcGame.S_ItemAndShop.bmShopBuyOk.BtnTarget
			= MyLibrary.MyDataType.EnumBtnTarget.Other;

		gcGame.S_ItemAndShop.bmShopBuyOk.strTOName
			= strPanelName;

		gcGame.S_ItemAndShop.bmShopBuyNumUp.BtnTarget
			= MyLibrary.MyDataType.EnumBtnTarget.Other;

		gcGame.S_ItemAndShop.bmShopBuyNumUp.strTOName
			= strPanelName;

		gcGame.S_ItemAndShop.bmShopBuyNumDown.BtnTarget
			= MyLibrary.MyDataType.EnumBtnTarget.Other;

		gcGame.S_ItemAndShop.bmShopBuyNumDown.strTOName
			= strPanelName;

	} // End of function Awake()
	/* ------------------------------------------------------
	 * 初期化 完
	 * ------------------------------------------------------
	*/

	/* ------------------------------------------------------
	 * ポップアップ表示切替え
	 * ------------------------------------------------------
	 * 
	 * 引数 strArrArg    : タブ名
	*/
	public void ctrlPopUpItemTab( string[] strArrArg )
	{
		// strArrArg[0] picks the view. An empty array throws IndexOutOfRangeException, and any
		// name other than Use, Shop or ShopBuy falls through the switch with no change.
		switch ( strArrArg[0] )
		{
			/* ------------------------------------------------------
			 * アイテムタブ
			 * ------------------------------------------------------
			*/
			case "Use":
				/*
				 * ショップ購入タブ閉じる
				*/
				gcGame.S_ItemAndShop.goShopBuy.SetActive( false );
				// Both purchase sub-views are hidden first, so returning from ShopBuy to a tab
				// leaves none of their objects showing.
				gcGame.S_ItemAndShop.goItemBuy.SetActive( false );

				/*
				 * コライダー切替え
				*/
				gcGame.S_ItemAndShop.bcUse.enabled  = false;
				// The collider of the tab being opened is turned off and the other tab's collider
				// on, so only the tab not in front can be clicked.
				gcGame.S_ItemAndShop.bcShop.enabled = true;

				/*
				 * アイテムタブ 文字列変更
				*/
				gcGame.S_ItemAndShop.uilUseHaveNumTxt.text
					= gcPP.iHaveItem.ToString();

				/*
				 * アイテムタブ前面表示 且つ ショップタブ背面表示
				*/
				if ( gcGame.S_ItemAndShop.uiwUse.depth < 0 )
				{
					// The sign of the depth marks which tab is in front. setPopUpItemDepth negates
					// every tab depth, so it is called only while the Use tab is negative; calling
					// it unconditionally would send an already front tab to the back.
					setPopUpItemDepth();
				}

				/*
				 * アイテム保持数判定
				*/
				if ( 0 < gcPP.iHaveItem)
				{
					// With at least one item held, the item button is clickable and drawn full
					// white. At zero it is disabled and tinted grey (127 of 255).
					gcGame.S_ItemAndShop.bcItem.enabled  = true;
					gcGame.S_ItemAndShop.uisItem.color   
						= new Color32( 255, 255, 255, 255 );
				}
				else
				{
					gcGame.S_ItemAndShop.bcItem.enabled  = false;
					gcGame.S_ItemAndShop.uisItem.color   
						= new Color32( 127, 127, 127, 255 );
				}

				/*
				 * アイテム/キャンセル
				*/
				gcGame.S_ItemAndShop.goItem.SetActive( true );
				gcGame.S_ItemAndShop.goCancel.SetActive( true );

			break;

			/* ------------------------------------------------------
			 * ショップタブ
			 * ------------------------------------------------------
			*/
			case "Shop":
				// Hides the same purchase sub-views as Use, then swaps depth only when uiwShop is
				// negative, mirroring the Use case.
				gcGame.S_ItemAndShop.goShopBuy.SetActive( false );
				gcGame.S_ItemAndShop.goItemBuy.SetActive( false );

				/*
				 * ショップタブ前面表示 且つ アイテムタブ背面表示
				*/
				if ( gcGame.S_ItemAndShop.uiwShop.depth < 0 )
				{
					setPopUpItemDepth();
				}

				/*
				 * 選択コライダー切替え
				*/
				gcGame.S_ItemAndShop.bcUse.enabled  = true;
				// bcItem is disabled here whatever the item count, so the item button shown below
				// cannot be clicked from the Shop tab even though it is drawn in full colour.
				gcGame.S_ItemAndShop.bcShop.enabled = false;
				gcGame.S_ItemAndShop.bcItem.enabled = false;


				gcGame.S_ItemAndShop.goItem.SetActive( true );
				gcGame.S_ItemAndShop.uisItem.color   
					= new Color32( 255, 255, 255, 255 );

				/*
				 * アイテム/キャンセル/ショップ詳細
				*/
				gcGame.S_ItemAndShop.goCancel.SetActive( true );
				// goShopDetail is shown in this case and hidden again by ShopBuy.
				gcGame.S_ItemAndShop.goShopDetail.SetActive( true );
	
			break;

			/* ------------------------------------------------------
			 * ショップ購入タブ
			 * ------------------------------------------------------
			*/
			case "ShopBuy":
				/*
				 * 購入数 初期値設定
				*/
				gcGame.S_ItemAndShop.uilBuyNumTxt.text = "0";

				/*
				 * アイテム/所持金
				*/
				gcGame.S_ItemAndShop.uilHaveMoneyTxt.text 
					= gcPP.iHaveMoney.ToString();

				// The money and item labels are filled from PPMng once, when the view opens;
				// setItemBuyNum does not refresh them.
				gcGame.S_ItemAndShop.uilHaveItemTxt.text
					= gcPP.iHaveItem.ToString();

				/*
				 * 決定ボタン コライダー設定
				*/
				gcGame.S_ItemAndShop.uisShopBuyOk.spriteName
					= "button_ok_3";
				// OK starts disabled with the button_ok_3 sprite because the count is 0.
				// setItemBuyNum enables it once the count rises above zero.
				gcGame.S_ItemAndShop.bcShopBuyOk.enabled  = false;

				/*
				 * 選択コライダー切替え
				*/
				gcGame.S_ItemAndShop.bcUse.enabled  = true;
				gcGame.S_ItemAndShop.bcShop.enabled = false;

				/*
				 * アイテムタブ閉じる
				*/
				gcGame.S_ItemAndShop.goItem.SetActive( false );

				/*
				 * ショップ詳細閉じる
				*/
				gcGame.S_ItemAndShop.goShopDetail.SetActive( false );

				/*
				 * アイテム購入タブ/キャンセル/ショップ購入
				*/
				gcGame.S_ItemAndShop.goItemBuy.SetActive( true );
				// Cancel is hidden while goItemBuy and goShopBuy are shown; the Use and Shop cases
				// hide those two again.
				gcGame.S_ItemAndShop.goCancel.SetActive( false );
				gcGame.S_ItemAndShop.goShopBuy.SetActive( true );

			break;


		} // End of switch ( strArrArg )
	} // End of function ctrlPopUpItemTab()
	/* ------------------------------------------------------
	 * ポップアップ表示切替え 完
	 * ------------------------------------------------------
	*/


	/* ------------------------------------------------------
	 * ポップアップ表示優先度切替え
	 * ------------------------------------------------------
	*/
	public void setPopUpItemDepth()
	{
		/*
		 * タブ
		*/
		gcGame.S_ItemAndShop.uiwUse.depth 
			= gcGame.S_ItemAndShop.uiwUse.depth * -1;

		// Each of the five widget depths is multiplied by -1, which swaps the group with positive
		// (front) depth and the group with negative (back) depth. For example, uiwUse at -2 and
		// uiwShop at 2 become 2 and -2. A depth of 0 stays 0, and the swap depends on the Use
		// widgets and Shop widgets carrying opposite signs.
		gcGame.S_ItemAndShop.uiwUseItemHave.depth 
			= gcGame.S_ItemAndShop.uiwUseItemHave.depth * -1;

		gcGame.S_ItemAndShop.uiwUseHaveNumTxt.depth 
			= gcGame.S_ItemAndShop.uiwUseHaveNumTxt.depth * -1;

		gcGame.S_ItemAndShop.uiwShop.depth 
			= gcGame.S_ItemAndShop.uiwShop.depth * -1;

		gcGame.S_ItemAndShop.uiwShopDetail.depth 
			= gcGame.S_ItemAndShop.uiwShopDetail.depth * -1;

	} // End of function setPopUpItemDepth()
	/* ------------------------------------------------------
	 * ポップアップ表示優先度切替え
	 * ------------------------------------------------------
	*/


	/* ------------------------------------------------------
	 * ショップ購入数
	 * ------------------------------------------------------
	 * 
	 * 引数 strArrArg    : ボタン名
	*/
	public void setItemBuyNum( string[] strArrArg )
	{
		// UP adds one only if held items plus the count plus one stays within
		// gcGame.iMaxItemBuyNum, and the new count times iItemPrice stays within the money held.
		// For example, with 3 items held, a count of 2 and a limit of 5, 3+2+1=6 exceeds 5, so the
		// count stays at 2. DOWN subtracts one but not below 0. Other names change nothing, yet
		// still run the OK update after the switch.
		switch ( strArrArg[0] )
		{
			/* ------------------------------------------------------
			 * 購入数 UPボタン
			 * ------------------------------------------------------
			*/
			case "UP":
				/*
				 * 設定可能数判定
				*/
				if (   gcPP.iHaveItem 
					 + int.Parse(gcGame.S_ItemAndShop.uilBuyNumTxt.text)
					 + 1
				     <= gcGame.iMaxItemBuyNum
				   )
				{
					/*
					 * 所持金 支払い判定
					*/
					if (   (  int.Parse( 
								gcGame.S_ItemAndShop.uilBuyNumTxt.text 
				              ) 
							+ 1
						   )
					     * gcGame.iItemPrice
					     <= gcPP.iHaveMoney   
				       )
					{
						/*
						 * 購入数 設定 (プラス)
						*/
						gcGame.S_ItemAndShop.uilBuyNumTxt.text
							= (  int.Parse( 
									gcGame.S_ItemAndShop.uilBuyNumTxt.text 
									) 
							   + 1
							  ).ToString();
					}
				}
			
			break;
			/* ------------------------------------------------------
			 * 購入数 UPボタン完
			 * ------------------------------------------------------
			*/

			/* ------------------------------------------------------
			 * 購入数 DOWNボタン
			 * ------------------------------------------------------
			*/
			case "DOWN":
				/*
				 * テキストデータ判定
				 * テキストデータが 1 以上の場合は、テキストデータを
				 * マイナスする
				*/
				if ( 0 < int.Parse(gcGame.S_ItemAndShop.uilBuyNumTxt.text) )
				{
					/*
					 * テキストデータ設定 (マイナス)
					*/
					gcGame.S_ItemAndShop.uilBuyNumTxt.text
						= (  int.Parse( 
								gcGame.S_ItemAndShop.uilBuyNumTxt.text 
								) 
						   - 1
						  ).ToString();
				}

			break;
			/* ------------------------------------------------------
			 * 購入数 DOWNボタン 完
			 * ------------------------------------------------------
			*/
	
		} // End of switch ( strArrArg )

		/*
		 * 購入数判定
		*/
		if ( 0 < int.Parse(gcGame.S_ItemAndShop.uilBuyNumTxt.text) )
		{
			/*
			 * 決定ボタン 設定
			*/
			gcGame.S_ItemAndShop.uisShopBuyOk.spriteName = "button_ok_2";
			// A count above zero shows button_ok_2 and enables the OK collider. The else branch
			// changes only the sprite, leaving bcShopBuyOk enabled or disabled as before.
			gcGame.S_ItemAndShop.bcShopBuyOk.enabled  = true;
		}
		else
		{
			gcGame.S_ItemAndShop.uisShopBuyOk.spriteName = "button_ok_3";
		}

	} // End of function setItemBuyNum()
	/* ------------------------------------------------------
	 * ショップ購入数 完
	 * ------------------------------------------------------
	*/


	/* ------------------------------------------------------
	 * アイテム購入実行
	 * ------------------------------------------------------
	*/
	public void execItemBuy()
	{
		/*
		 * 購入数判定
		 * 購入数が 1 以上であるかどうか
		*/
		if (    0 < int.Parse(gcGame.S_ItemAndShop.uilBuyNumTxt.text)
		     // 購入数 + 所持数 が最大所持数以内かどうか
		     && (   int.Parse(gcGame.S_ItemAndShop.uilBuyNumTxt.text)  
			       + gcPP.iHaveItem 
			       <= gcGame.iHaveMaxItem
			    )
		     // 購入数 * 値段 が 所持金 以内かどうか
		     && (   int.Parse(gcGame.S_ItemAndShop.uilBuyNumTxt.text)
			       * gcGame.iItemPrice
			       <= gcPP.iHaveMoney 
			    )
		   )
		{
			// SE
			gcGame.setOneShot( "LevelUp" );

			/*
			 * 計算後の所持金を設定
			*/
			int iCalculatedMoney
				= gcPP.iHaveMoney - (
					  int.Parse(gcGame.S_ItemAndShop.uilBuyNumTxt.text)
				    * gcGame.iItemPrice
				   );

			/*
			 * 計算後の所持アイテム数を設定
			*/
			int iCalculatedItemNum
				= gcPP.iHaveItem + (
					int.Parse(gcGame.S_ItemAndShop.uilBuyNumTxt.text) 
				   );

			/*
			 * 所持金を更新
			*/
			gcGame.updateHaveMoney( iCalculatedMoney );

			/*
			 * アイテム所持数を更新
			*/
			gcPP.setPPHaveItem( iCalculatedItemNum );

			/*
			 * 購入画面終了
			*/
			gcGame.ctrlItemBuyEnd( true );

		} // if ( ... )

	} // End of function execItemBuy()
	/* ------------------------------------------------------
	 * アイテム購入実行 完
	 * ------------------------------------------------------
	*/

	/* ------------------------------------------------------
	 * 変数 / インスタンス 解放
	 * ------------------------------------------------------
	*/
	public void releaseMemory()
	{
		strPanelName = null;

		// After this, the cached manager references are null, so any later call to the tab, count
		// or buy methods throws NullReferenceException; call it after the last of those.
		goMng = null;
		gcApp = null;
		gcPP  = null;
		gcGame = null;
		
	} // End of function releaseMemory()
	/* ------------------------------------------------------
	 * 変数 / インスタンス 解放 完
	 * ------------------------------------------------------
	*/

} // End of class ItemShop
