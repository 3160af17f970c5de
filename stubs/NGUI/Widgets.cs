// Stand-in for the NGUI widget library: widgets, sprites, labels, sliders and stretching.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int width = 100;
    public int height = 100;
    public int depth;
}

public class UIBasicSprite : UIWidget
{
    public enum Type { Simple, Filled }
    public enum FillDirection { Radial360 }

    public Type type;
    public FillDirection fillDirection;
    public bool invert;
    public float fillAmount = 1f;
}

public class UIAtlas : MonoBehaviour { }

public class UISprite : UIBasicSprite
{
    public UIAtlas atlas;
    public string spriteName;
}

public class UILabel : UIWidget
{
    public string text = string.Empty;
}

public class UITexture : UIWidget
{
    public Texture2D mainTexture;
}

public class UISlider : MonoBehaviour
{
    public float value;
}

public class UIStretch : MonoBehaviour
{
    public Vector2 relativeSize = new Vector2(1f, 1f);
}

public class UIButtonScale : MonoBehaviour { }
