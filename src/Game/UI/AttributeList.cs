using System.Collections.Generic;
using UnityEngine;

// the prefab's bound objects, in the order the screen's code indexes them
public class AttributeList : MonoBehaviour
{
    public List<GameObject> m_lstGameObj = new List<GameObject>();
    public List<UILabel> m_lstLabel = new List<UILabel>();
    public List<UIButton> m_lstUIButton = new List<UIButton>();
    public List<UISprite> m_lstSprite = new List<UISprite>();
    public List<UITexture> m_lstTexture = new List<UITexture>();
}
