using UnityEngine;
	
/// <summary>
/// A falling card effect. Each instance gets a random start position, delay, fall time and
/// animation speed, and its tween drops from y 650 to y -650.
/// </summary>
public class Trump : MonoBehaviour
{
	private float fXPos;          //!< x位置
	private float fDelayTime;     //!< 遅延時間
	private float fPlayTime;      //!< 再生時間
	private int iFrameRate;
	private MyLibrary.MyDataType.ObjTrumpType S_ObjTrump;
									// オブジェクトデータ構造体
									//
									// 構造体 ......
									// GameObject goObj;     オブジェクト
									// UISprite   uisObj;    UISprite
									// UISpriteAnimation uisaObj; UISpriteAnimation
									// TweenPosition    twpObj;   位置トゥイーンパラメータ
									// TweenAlpha twaObj;   透明度トゥイーンパラメータ

	/* ------------------------------------------------------
	 * 初期化
	 * ------------------------------------------------------
	*/
	void Awake()
	{
		/*
		 * オブジェクト設定
		*/
		S_ObjTrump.goObj   = this.gameObject;
		S_ObjTrump.uisObj  = S_ObjTrump.goObj.GetComponent<UISprite>();
		S_ObjTrump.uisaObj = S_ObjTrump.goObj.GetComponent<UISpriteAnimation>();
		S_ObjTrump.twpObj  = S_ObjTrump.goObj.GetComponent<TweenPosition>();
		S_ObjTrump.twaObj  = S_ObjTrump.goObj.GetComponent<TweenAlpha>();

		/*
		 * 紙吹雪データ設定
		*/
		setTrumpData();

	} // End of function Awake()
	/* ------------------------------------------------------
	 * 変数初期化 (コンポーネント取得 他) 完
	 * ------------------------------------------------------
	*/

	/* ------------------------------------------------------
	 * 紙吹雪データセット
	 * ------------------------------------------------------
	*/
	public void setTrumpData()
	{
		/*
		 * 位置 / 遅延時間 / 再生時間
		*/
		fXPos      = Random.Range(-320, 320);
		// The int overload excludes the maximum, so delay is a whole number from 0 to 9 seconds,
		// and fXPos is a whole number from -320 to 319.
		fDelayTime = Random.Range(0, 10);
		// The float overload includes both ends, so fall time is from 9 to 15 seconds.
		fPlayTime  = Random.Range(9.0f, 15.0f);

		/*
		 * フレームレート
		*/
		iFrameRate = Random.Range(10, 20);

		/*
		 * 現在位置 設定
		*/
		transform.localPosition = new Vector3( fXPos, 650, 0 );

		/*
		 * 位置トゥイーン設定
		*/
		S_ObjTrump.twpObj.from     = transform.localPosition;    // 移動開始場所
		// Only y changes, so the card falls straight down the column it started in.
		S_ObjTrump.twpObj.to       = new Vector3( transform.localPosition.x, -650, 0  );              // 移動終了場所
		S_ObjTrump.twpObj.delay    = fDelayTime;    // 遅延時間
		S_ObjTrump.twpObj.duration = fPlayTime;    // 移動までにかかる時間

		/*
		 * 位置トゥイーン 実行
		*/
		S_ObjTrump.twpObj.ResetToBeginning();
		// ResetToBeginning comes first, so calling setTrumpData again restarts the fall from the
		// new start position.
		S_ObjTrump.twpObj.Play();

		/*
		 * フレームレート 設定
		*/
		S_ObjTrump.uisaObj.framesPerSecond = iFrameRate;

	} // End of function setTrumpData()
	/* ------------------------------------------------------
	 * 紙吹雪データセット 完
	 * ------------------------------------------------------
	*/

	/* ------------------------------------------------------
	 * オブジェクト初期化
	 * ------------------------------------------------------
	*/
	public void initObjTrump()
	{
		// S_ObjTrump is a struct field, so clearing its members affects only this instance.
		S_ObjTrump.goObj   = null;
		S_ObjTrump.uisObj  = null;
		S_ObjTrump.uisaObj = null;
		S_ObjTrump.twpObj  = null;
		S_ObjTrump.twaObj  = null;
		
	} // End of function initObjTrump()
	/* ------------------------------------------------------
	 * オブジェクト初期化 完
	 * ------------------------------------------------------
	*/

	/* ------------------------------------------------------
	 * オブジェクト開放
	 * ------------------------------------------------------
	*/
	void OnDestroy()
	{
		//座標
		fXPos = 0;

		//時間
		fDelayTime = 0;
		fPlayTime  = 0;

		//フレーム
		iFrameRate = 0;

		//開放
		initObjTrump();		

	} // End of function OnDestroy()
	/* ------------------------------------------------------
	 * オブジェクト開放 完
	 * ------------------------------------------------------
	*/
} // End of class Trump
