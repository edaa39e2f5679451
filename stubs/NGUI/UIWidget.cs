// Stands in for NGUI's widgets: UIWidget, UISprite, UILabel and UISpriteAnimation hold their fields,
// as NGUI draws them and nothing is drawn here.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int depth;
    public Color32 color = new Color32(255, 255, 255, 255);
}

public class UISprite : UIWidget
{
    public string spriteName;
}

public class UILabel : UIWidget
{
    public string text;
}

public class UISpriteAnimation : MonoBehaviour
{
    public int framesPerSecond;
}
