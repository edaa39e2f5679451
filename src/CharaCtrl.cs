using UnityEngine;

/// <summary>
/// The script of a character, which MyDataType.ObjCharaType holds. Nothing calls a member of it.
/// </summary>
public class CharaCtrl : MonoBehaviour {
}
