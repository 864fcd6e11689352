// Stand-in for NGUI: UIRect, UIWidget, UILabel, UISprite, UISpriteAnimation, UITexture, UIPanel, UIAtlas and UIRoot.
using UnityEngine;

/// <summary>
/// Widgets only hold values here; nothing is drawn, laid out or clipped.
/// </summary>
public class UIRect : MonoBehaviour
{
    public UIRect parent
    {
        get
        {
            for (Transform t = transform.parent; t != null; t = t.parent)
            {
                UIRect r = t.GetComponent<UIRect>();
                if (r != null)
                {
                    return r;
                }
            }
            return null;
        }
    }
}

public class UIWidget : UIRect
{
    public int depth { get; set; }

    public float alpha { get; set; } = 1f;

    public Color color { get; set; } = Color.white;

    public int width { get; set; } = 100;

    public int height { get; set; } = 100;

    /// <summary>
    /// Empty here; NGUI resizes the widget to its sprite's or texture's native size.
    /// </summary>
    public void MakePixelPerfect()
    {
    }
}

public class UILabel : UIWidget
{
    public string text { get; set; } = "";

    public NGUIText.Alignment alignment { get; set; }

    public string GetUrlAtPosition(Vector3 worldPos)
    {
        return null;
    }
}

public class UISprite : UIWidget
{
    public string spriteName { get; set; } = "";

    public UIAtlas atlas { get; set; }
}

public class UITexture : UIWidget
{
    public Texture mainTexture { get; set; }
}

public class UIPanel : UIRect
{
    public int depth { get; set; }

    public Vector2 clipOffset { get; set; }

    public Vector4 baseClipRegion { get; set; }

    public string sortingLayerName { get; set; } = "";
}

public class UIAtlas : MonoBehaviour
{
}

public class UISpriteAnimation : MonoBehaviour
{
    public string namePrefix { get; set; } = "";
}

public class UIRoot : MonoBehaviour
{
    public static System.Collections.Generic.List<UIRoot> list = new System.Collections.Generic.List<UIRoot>();

    private void Awake()
    {
        list.Add(this);
    }

    private void OnDestroy()
    {
        list.Remove(this);
    }
}
