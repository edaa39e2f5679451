/*
 * Static state and helpers that shift UI objects to fit screen aspect ratios. getDiffPos takes
 * width/height in Vertical mode or height/width in Horizontal mode and compares the ToHalfAdjust
 * value with the 0.56 judge value. When they differ and the exact ratio exceeds the detail
 * threshold, it multiplies the excess by a coefficient chosen from the ratio band and E_WidthSize,
 * and stores the result in fScalableDiffPos. execAdjustPos then moves a given object by that
 * amount. Set E_Direction and E_WidthSize before getDiffPos, and run getDiffPos before
 * execAdjustPos.
 */
using UnityEngine;

namespace MyNgui
{
	public class Scalable : MonoBehaviour 
	{
		//! -----------------------------------------------------
		/*! @enum enumDirection
		 * 画面の向き
		*/
		//! -----------------------------------------------------
		public enum enumDirection 
		{
			Vertical,    // 縦
			Horizontal   // 横
		}

		//! -----------------------------------------------------
		/*! @enum enumWidthSize
		 * 解像度の横幅サイズ
		*/
		//! -----------------------------------------------------
		public enum enumWidthSize
		{
			/// <summary>
			/// Size640 and Size1080 are matched only by getScalableVerticalCoefficient, and
			/// Size1136 and Size1920 only by the horizontal one. A mismatched pair yields a
			/// coefficient of 0.
			/// </summary>
			Size640 , Size1080  // 縦
			, 
			Size1136, Size1920  // 横
		}

		//! -----------------------------------------------------
		/*! @enum static int fJudgeScaleVertical
		 * アスペクト比の判別基準
		*/
		//! -----------------------------------------------------
		public static float fJudgeScaleVertical       
			              = 0.56f;    // 縦

		/// <summary>
		/// The detail thresholds are compared with the unrounded ratio. A ratio at or below them
		/// makes getDiffPos return without setting fScalableDiffPos.
		/// </summary>
		public static float fJudgeScaleDetailVertical 
			              = 0.5633188f;
									  // 詳細データ (正確なアスペクト比を計算したもの)

		public static float fJudgeScaleHorizontal       
			              = 0.56f;    // 横

		public static float fJudgeScaleDetailHorizontal 
			              = 0.5626535f;
									  // 詳細データ (正確なアスペクト比を計算したもの)

		public static bool  bScalable;
									  // フラグ

		public static float fScalableDiffPos;
									  // 元座標とアスペクト差の差

		public static enumDirection E_Direction;
									  // 画面の向き

		public static enumWidthSize E_WidthSize;     
									  // 解像度の横幅サイズ

		//! -----------------------------------------------------
		/*! @fn getScalableVerticalCoefficient( float fSplitRatio )
		 *  アスペクト比拡張用の際の係数
		 * 
		 * 引数 fSplitRatio     : 端末のアスペクト比
		*/
		//! -----------------------------------------------------
		public static float getScalableVerticalCoefficient( float fSplitRatio )
		{
			// Bands are tested in order with inclusive bounds, and the first match returns. For
			// example, a 768x1024 portrait screen gives 0.75, which lands in 0.74 to 0.76, so
			// Size640 returns 756.23267.
			if ( 0.66f <= fSplitRatio && fSplitRatio <= 0.68f )
			{
				switch ( E_WidthSize )
				{
					case enumWidthSize.Size640:
						return 857.5318f;

					case enumWidthSize.Size1080:
						return 1451.8114f;
				}
				// Reached when E_WidthSize is one of the horizontal sizes, which makes the stored
				// offset 0.
				return 0.0f;
			}
			else if ( 0.74f <= fSplitRatio && fSplitRatio <= 0.76f )
			{
				switch ( E_WidthSize )
				{
					case enumWidthSize.Size640:
						return 756.23267f;

					case enumWidthSize.Size1080:
						return 1287.5562f;
				}
				return 0.0f;
			}
			else if ( 0.59000003f <= fSplitRatio && fSplitRatio <= 0.61f )
			{
				// Inputs from 0.59000003 to 0.59999996 match here before reaching the 0.58 band
				// below. An input of exactly 0.61 also matches here rather than in the 0.61 to
				// 0.63 band.
				switch ( E_WidthSize )
				{
					case enumWidthSize.Size640:
						return 969.88245f;

					case enumWidthSize.Size1080:
						return 1635.714f;
				}
				return 0.0f;
			}
			else if (0.61f <= fSplitRatio && fSplitRatio <= 0.63f)
			{
				switch (E_WidthSize)
				{
					case enumWidthSize.Size640:
						return 916.0003f;

					case enumWidthSize.Size1080:
						return 1553.8953f;
				}
				return 0.0f;
			}
			else if (0.58f <= fSplitRatio && fSplitRatio <= 0.59999996f)
			{
				// Only inputs from 0.58 to just under 0.59000003 reach this branch, since higher
				// ones are caught by the earlier band.
				switch (E_WidthSize)
				{
					case enumWidthSize.Size640:
						return 961.7992f;

					case enumWidthSize.Size1080:
						return 1709.0406f;
				}
				return 0.0f;
			}

			/*
			 * デフォルト値
			*/
			switch ( E_WidthSize )
			{
				// Ratios outside every band (below 0.58, between 0.63 and 0.66, between 0.68 and
				// 0.74, or above 0.76) get the same values as the 0.61 to 0.63 band.
				case enumWidthSize.Size640:
					return 916.0003f;

				case enumWidthSize.Size1080:
					return 1553.8953f;
			}
			return 0.0f;
		}
		//! -----------------------------------------------------
		/*! @fn getScalableHorizontalCoefficient( float fSplitRatio )
		 *  アスペクト比拡張用の際の係数
		 * 
		 * 引数 fSplitRatio     : 端末のアスペクト比
		*/
		//! -----------------------------------------------------
		public static float getScalableHorizontalCoefficient( float fSplitRatio )
		{			
			// Logs the ratio on every call, so the console shows which band was picked.
			Debug.Log("fSplitRatio => " + fSplitRatio );

			// Uses the same band order and overlaps as the vertical version but matches Size1136
			// and Size1920; the portrait sizes yield 0.
			if ( 0.66f <= fSplitRatio && fSplitRatio <= 0.68f )
			{
				switch ( E_WidthSize )
				{
					case enumWidthSize.Size1136:
						return 846.04645f;

					case enumWidthSize.Size1920:
						return 1448.2483f;
				}
				return 0.0f;
			}
			else if ( 0.74f <= fSplitRatio && fSplitRatio <= 0.76f )
			{
				switch ( E_WidthSize )
				{
					case enumWidthSize.Size1136:
						return 754.2636f;

					case enumWidthSize.Size1920:
						return 1289.1678f;
				}
				return 0.0f;
			}
			else if ( 0.59000003f <= fSplitRatio && fSplitRatio <= 0.61f )
			{
				switch ( E_WidthSize )
				{
					case enumWidthSize.Size1136:
						return 930.6377f;

					case enumWidthSize.Size1920:
						return 1633.3508f;
				}
				return 0.0f;
			}
			else if ( 0.61f <= fSplitRatio && fSplitRatio <= 0.63f )
			{
				switch ( E_WidthSize )
				{
					case enumWidthSize.Size1136:
						return 900.6692f;

					case enumWidthSize.Size1920:
						return 1555.8206f;
				}
				return 0.0f;
			}
			else if ( 0.58f <= fSplitRatio && fSplitRatio <= 0.59999996f )
			{
				switch ( E_WidthSize )
				{
					case enumWidthSize.Size1136:
						return 955.51385f;

					case enumWidthSize.Size1920:
						return 1668.8157f;
				}
				return 0.0f;
			}

			/*
			 * デフォルト値
			*/
			switch ( E_WidthSize )
			{
				case enumWidthSize.Size1136:
					return 900.6692f;

				case enumWidthSize.Size1920:
					return 1555.8206f;
			}
			return 0.0f;

		} // End of function getScalableHorizontalCoefficient( float fSplitRatio )


		//! -----------------------------------------------------
		/*! @fn getDiffPos()
		 * 	座標位置==調整用 getter
		*/
		//! -----------------------------------------------------
		public static void getDiffPos()
		{
			// An unset E_Direction defaults to Vertical, the enum's first member. The fields are
			// static and shared, so one call sets the offset that every later execAdjustPos uses.
			switch ( E_Direction )
			{
				/*
				 * 縦
				*/ 
				case enumDirection.Vertical:
					/*
					 * アスペクト比を取得
					*/
					float fSplitRatio 
						= (float)Screen.width / Screen.height;
					
					/*
					 * 小数点以下を抜き出して小数点 第３位で四捨五入
					 * 判別基準 と 小数点以下を抜き出したものが一致した場合は、
					 * 計算式を一切通らないように設計する
					 * 
					 * ここでアスペクト比は小数点第３位で笑
					 * さよならしているので、正確なアスペクト比が必要な場合は
					 * 必ず fSplitRatio を使おう！！！
					 * さよならして処理をしていないアスペクト比 = 正確なアスペクト比
					*/
					float fJudgeSplitRatio 
						= (float)MyLibrary.MyMethod.ToHalfAdjust( fSplitRatio, 2 ); 

					/*
					 * 端末のアスペクト比が 0.56f だった場合は、
					 * 全ての処理を打ち切るように設計する
					*/
					if ( fJudgeSplitRatio != fJudgeScaleVertical )
					{
						/*
						 * 判別基準との差分を出す
						*/
						float fDiffScale;

						// Only screens wider than the detail threshold are adjusted; narrower ones
						// return early, and fScalableDiffPos keeps its previous value, which
						// starts at 0. For example, 768x1024 gives 0.75, which is not 0.56. The
						// excess is 0.75 - 0.5633188 = 0.1866812, and with Size640 the offset is
						// 0.1866812 * 756.23267 ≈ 141.17.
						if ( fJudgeScaleDetailVertical < fSplitRatio )
						{
							fDiffScale = fSplitRatio - fJudgeScaleDetailVertical; 
						}
						else
						{
							// Did not ajust

							return;
						}
						
						/*
						 * 解像度横幅サイズを基に、アスペクト比拡張に利用する係数を取得
						*/
						float fCoefficient 
							= getScalableVerticalCoefficient( fJudgeSplitRatio );

						/*
						 * 差 と 係数 を乗算して座標の差異分を取得
						*/
						fScalableDiffPos = fDiffScale * fCoefficient;
					} 

				break;

				/*
				 * 横
				*/ 
				case enumDirection.Horizontal:
					/*
					 * アスペクト比を取得
					*/
					float fSplitRatioH 
						= (float)Screen.height / Screen.width;					

					/*
					 * 小数点以下を抜き出して小数点 第３位で四捨五入
					 * 判別基準 と 小数点以下を抜き出したものが一致した場合は、
					 * 計算式を一切通らないように設計する
					*/
					float fJudgeSplitRatioH 
						= (float)MyLibrary.MyMethod.ToHalfAdjust( fSplitRatioH, 2 ); 

					/*
					 * 端末のアスペクト比が 0.56f だった場合は、
					 * 全ての処理を打ち切るように設計する
					*/
					if ( fJudgeSplitRatioH != fJudgeScaleHorizontal )
					{
						/*
						 * 判別基準との差分を出す
						*/
						float fDiffScale;

						// Height is divided by width, so a 1024x768 landscape screen gives 0.75.
						// The excess 0.75 - 0.5626535 = 0.1873465, times 754.2636 for Size1136,
						// gives about 141.31.
						if ( fJudgeScaleDetailHorizontal < fSplitRatioH )
						{
							fDiffScale = fSplitRatioH - fJudgeScaleDetailHorizontal; 
						}
						else
						{
							// Did not adjust

							return;
						}

						
						/*
						 * 解像度横幅サイズを基に、アスペクト比拡張に利用する係数を取得
						*/
						float fCoefficientH 
							= getScalableHorizontalCoefficient( fJudgeSplitRatioH );

						/*
						 * 差 と 係数 を乗算して座標の差異分を取得
						*/
						fScalableDiffPos = fDiffScale * fCoefficientH;
					} 

				break;

			} // End of switch ( E_Direction )
			
		} // End of function getDiffPos()


		//! -----------------------------------------------------
		/*! @fn execAdjustPos( GameObject goObj, string strAdjustType )
		 * 	座標設定
		 * 
		 * 引数 goObj          : 連携元 (座標変更対象オブジェクト)
		 * 引数 strAdjustType  : 調整内容 (上端？/下端？/左端？/右端？/左方向？/右方向？)
		*/
		//! -----------------------------------------------------
		public static void execAdjustPos( GameObject goObj, string strAdjustType )
		{
			/*
			 * 調整内容
			*/
			switch ( strAdjustType )
			{
				/*
				 * Panel 上端調整用
				*/
				case "Top":
					// Each case offsets the current position, so calling it twice on one object
					// shifts it twice. z is set to 0 in every case, and an unknown strAdjustType
					// leaves the object unmoved. For example, y 400 with an offset of 141.17
					// becomes 258.83 under Top.
					goObj.transform.localPosition = new Vector3( 
							goObj.transform.localPosition.x,
						   (goObj.transform.localPosition.y - fScalableDiffPos),
							0
						);

				break;

				/*
				 * Panel 下端調整用
				*/
				case "Under":
					goObj.transform.localPosition = new Vector3( 
							goObj.transform.localPosition.x,
						   (goObj.transform.localPosition.y + fScalableDiffPos),
							0
						);

				break;
				
				/*
				 * Panel/Other 左端調整用 or Panel/Other 左方向調整用
				*/
				case "Left":
					// Left adds the offset to x and Right subtracts it, mirroring Under and Top on
					// y.
					goObj.transform.localPosition = new Vector3( 
						   (goObj.transform.localPosition.x + fScalableDiffPos),
							goObj.transform.localPosition.y,
							0
						);

				break;

				/*
				 * Panel/Other 右端調整用 or Panel/Other 右方向調整用
				*/
				case "Right":
					goObj.transform.localPosition = new Vector3( 
						   (goObj.transform.localPosition.x - fScalableDiffPos),
							goObj.transform.localPosition.y,
							0
						);

				break;

			} // Switch ( strAdjustType )
		} // End of function execAdjustPos( GameObject goObj, string strAdjustType )
	} // End of class Scalable
} // End of namespace MyNgui
