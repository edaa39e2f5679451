/*
 * Moves one food sprite to random points in the play area and handles its tap reaction. Every
 * method looks up this food's entry in the manager's listFoodAppear by iFoodNum through
 * getFoodTargetNum, then drives that entry's tweens, sprite and components. Update starts a new
 * move whenever bMove is false, so stopMove queues the next one. setTapStart and setTapReset are a
 * pair that swap the movement tween for the scale tween and back.
 */
using UnityEngine;

public class Food : MonoBehaviour {
	
	//============================================
	// Unity変数
	//============================================
	private GameObject goManager;					// Managerゲームオブジェクト
	private GameMng gcGame;
	private PPMng gcPP;
	/// <summary>
	/// Index into listFoodAppear. It is looked up again before each use rather than trusted from an
	/// earlier frame.
	/// </summary>
	private int iListNum;
	private bool bMovingFlg;
	
	[SerializeField]
	float fXPosMin;
	[SerializeField]
	float fXPosMax;
	/// <summary>
	/// Not serialized. These are recomputed from the wall objects each time a target is picked.
	/// </summary>
	float fYPosMin;
	float fYPosMax;

	[HideInInspector]
	public int iFoodNum;
	/// <summary>
	/// False means a new target must be chosen on the next Update.
	/// </summary>
	bool bMove;
	float fMoveSpeed = 0.005f;
	
	[HideInInspector]
	public bool bDepth = true;
	
	//============================================
	// コンストラクター
	//============================================
	void Awake () {
	}
	
	// Use this for initialization
	void Start () {
		goManager = GameObject.FindGameObjectWithTag("Manager");
		gcGame = goManager.GetComponent<GameMng>();
		gcPP = goManager.GetComponent<PPMng>();
		
		// When gcGame.bEndingEnd is already set at start, the entry's bcObj is turned off from the
		// outset.
		if(gcGame.bEndingEnd) {
			gcGame.listFoodAppear[MyLibrary.MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear, iFoodNum)].bcObj.enabled = false;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		// Runs once per move. The flag stays set until stopMove clears it.
		if(!bMove) {
			bMove = true;
			float fxTmpPos = Random.Range(fXPosMin, fXPosMax);
			// The y range keeps a 100-unit margin above the bottom wall. With the bottom wall at y
			// -300 and the top wall at 250, targets fall in [-200, 250].
			fYPosMin = gcGame.goWallDown.transform.localPosition.y + 100f;
			fYPosMax = gcGame.goWallTop.transform.localPosition.y;
			float fyTmpPos = Random.Range(fYPosMin, fYPosMax);
			
			iListNum = MyLibrary.MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear, iFoodNum);
			gcGame.listFoodAppear[iListNum].twpObj.style = UITweener.Style.Once;
			gcGame.listFoodAppear[iListNum].twpObj.from = new Vector3(gcGame.listFoodAppear[iListNum].goObj.transform.localPosition.x, 
			gcGame.listFoodAppear[iListNum].goObj.transform.localPosition.y, 0);
			gcGame.listFoodAppear[iListNum].twpObj.to = new Vector3(fxTmpPos, fyTmpPos, 0);
			
			// Moving right keeps rotation 0. Moving left, or an equal x, turns the object 180
			// degrees about Y so it faces its direction of travel.
			if(gcGame.listFoodAppear[iListNum].goObj.transform.localPosition.x < fxTmpPos) {
				gcGame.listFoodAppear[iListNum].goObj.transform.rotation = Quaternion.Euler(0, 0, 0);
			}
			else {
				gcGame.listFoodAppear[iListNum].goObj.transform.rotation = Quaternion.Euler(0, 180, 0);
			}
			// Duration comes from the start and end coordinates plus fMoveSpeed.
			gcGame.listFoodAppear[iListNum].twpObj.duration = MyLibrary.MyMethod.getTwpDurationTime(gcGame.listFoodAppear[iListNum].goObj.transform.localPosition.x, 
			fxTmpPos, gcGame.listFoodAppear[iListNum].goObj.transform.localPosition.y, fyTmpPos, fMoveSpeed);
			// Resetting before Play makes the tween start again from the new from value.
			gcGame.listFoodAppear[iListNum].twpObj.ResetToBeginning();
			gcGame.listFoodAppear[iListNum].twpObj.Play();
		}
		
		// Depth is the negated y, so lower sprites get larger depth values. For example, y -120.4
		// gives depth 120, and y 50 gives -50.
		if(bDepth) {
			iListNum = MyLibrary.MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear, iFoodNum);
			gcGame.listFoodAppear[iListNum].uisObj.depth = Mathf.RoundToInt((gcGame.listFoodAppear[iListNum].goObj.transform.localPosition.y*-1));
		}
	}

	/// <summary>
	/// The next Update then picks a fresh target from the current position.
	/// </summary>
	public void stopMove() {
		bMove = false;
	}
	
	/// <summary>
	/// Plays the clip and the scale tween, then disables movement and bcObj so the food stops and
	/// ignores further taps.
	/// </summary>
	public void setTapStart() {
		gcGame.listFoodAppear[MyLibrary.MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear, iFoodNum)].goObj.GetComponent<AudioSource>().PlayOneShot(gcGame.listFoodAppear[MyLibrary.MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear, iFoodNum)].goObj.GetComponent<AudioSource>().clip);
		gcGame.listFoodAppear[MyLibrary.MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear, iFoodNum)].twsObj.ResetToBeginning();
		gcGame.listFoodAppear[MyLibrary.MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear, iFoodNum)].twsObj.Play();
		gcGame.listFoodAppear[MyLibrary.MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear, iFoodNum)].twpObj.enabled = false;
		gcGame.listFoodAppear[MyLibrary.MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear, iFoodNum)].bcObj.enabled = false;
	}

	/// <summary>
	/// Undoes setTapStart: stops the scale tween and turns movement and bcObj back on.
	/// </summary>
	public void setTapReset() {
		gcGame.listFoodAppear[MyLibrary.MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear, iFoodNum)].twsObj.ResetToBeginning();
		gcGame.listFoodAppear[MyLibrary.MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear, iFoodNum)].twsObj.enabled = false;
		gcGame.listFoodAppear[MyLibrary.MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear, iFoodNum)].twpObj.enabled = true;
		gcGame.listFoodAppear[MyLibrary.MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear, iFoodNum)].bcObj.enabled = true;
	}
	
	/// <summary>
	/// Restores the normal scale left changed by the scale tween.
	/// </summary>
	public void endTapScale() {
		iListNum = MyLibrary.MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear, iFoodNum);
		gcGame.listFoodAppear[iListNum].goObj.transform.localScale = Vector3.one;
	}
}
