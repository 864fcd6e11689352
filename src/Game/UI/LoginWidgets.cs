/*
 * Holds the login screen's small widgets and the server-title settings they read. Each
 * ComponentBase binds its parts in Awake by fixed index into its AttributeList, so the prefab's
 * label, sprite, object and button lists must keep that order. Property setters such as ServerName
 * and Selected write straight into bound objects, so they need Awake to have run. Close buttons
 * only hide their own object, except on the notice board, which also fires an event.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

// the login screen's chosen server: name label and state icon
public class SelectedServerInfo : ComponentBase
{
    public int IndexNumber;
    public string ServerIP;
    public Tab_fwqlist m_ServerList;
    public UISprite m_stateIcon;
    UILabel m_NameLabel;
    string m_ServerName;

    /// <summary>
    /// The setter writes the label too, so it needs m_NameLabel bound in Awake; the getter only
    /// returns the stored string.
    /// </summary>
    public string ServerName
    {
        get { return m_ServerName; }
        set
        {
            m_ServerName = value;
            m_NameLabel.text = value;
        }
    }

    public override void Awake()
    {
        AttributeList attr = GetAttrList();
        m_NameLabel = attr.m_lstLabel[0];
        m_stateIcon = attr.m_lstSprite[0];
    }
}

// a server title picture: a texture from the CDN or a sprite of a preloaded atlas
public class SvrTitle
{
    /// <summary>
    /// The values start at 1, so a default TitleType of 0 matches none of the three checks below
    /// and shows no title.
    /// </summary>
    public enum TitleType
    {
        CDNTex = 1,
        Atlas = 2,
        AtlasAni = 3,
    }

    public TitleType Type;
    /// <summary>
    /// Pargma2 is the sprite name that UpdateSvrTitle shows for atlas and animated-atlas titles.
    /// </summary>
    public string Pargma1;
    public string Pargma2;

    public bool IsCDNTex()
    {
        return Type == TitleType.CDNTex;
    }

    public bool IsAtlas()
    {
        return Type == TitleType.Atlas;
    }

    public bool IsAtlasAni()
    {
        return Type == TitleType.AtlasAni;
    }
}

// one line of the server list: a server, or a role the account owns on a server
public class ServerItemProperty : ComponentBase
{
    public int IndexNumber;
    public string ServerIP;
    public bool IsOwnedAccountPage;
    public Tab_fwqlist m_ServerList;
    public OwnedAccountData m_ownedAccountData;
    public UISprite m_flag;
    public UISprite m_faceIconSprite;
    public UISprite m_dianFengIcon;
    public UILabel m_roleNameLabel;
    public UILabel m_roleLevelLabel;
    public GameObject m_NewSignSprite;
    public GameObject m_TuijianSprite;
    public GameObject m_roleInfoContainer;
    public GameObject m_faceContainer;
    UILabel m_NameLabel;
    UILabel m_OpenTimeLabel;
    UILabel m_NameInPlayerInfoLabel;
    GameObject m_SelectedMark;
    GameObject m_TitleRoot;
    UITexture m_TitleTexture;
    UISprite m_TitleSprite;
    string m_ServerName;
    bool m_bSelected;

    /// <summary>
    /// Writes both name labels, so the name is right whichever one SetServerNameInPlayerInfo shows.
    /// </summary>
    public string ServerName
    {
        get { return m_ServerName; }
        set
        {
            m_ServerName = value;
            m_NameLabel.text = value;
            m_NameInPlayerInfoLabel.text = value;
        }
    }

    /// <summary>
    /// The mark follows the flag on every set, even when the value does not change.
    /// </summary>
    public bool Selected
    {
        get { return m_bSelected; }
        set
        {
            m_bSelected = value;
            m_SelectedMark.SetActive(value);
        }
    }

    /// <summary>
    /// Indexes are fixed: labels 0–4, sprites 0–3, objects 0–5 and texture 0 must all exist in the
    /// prefab's AttributeList, or binding fails.
    /// </summary>
    public override void Awake()
    {
        AttributeList attr = GetAttrList();
        m_NameLabel = attr.m_lstLabel[0];
        m_OpenTimeLabel = attr.m_lstLabel[1];
        m_roleNameLabel = attr.m_lstLabel[2];
        m_roleLevelLabel = attr.m_lstLabel[3];
        m_NameInPlayerInfoLabel = attr.m_lstLabel[4];
        m_flag = attr.m_lstSprite[0];
        m_faceIconSprite = attr.m_lstSprite[1];
        m_dianFengIcon = attr.m_lstSprite[2];
        m_TitleSprite = attr.m_lstSprite[3];
        m_SelectedMark = attr.m_lstGameObj[0];
        m_NewSignSprite = attr.m_lstGameObj[1];
        m_TuijianSprite = attr.m_lstGameObj[2];
        m_roleInfoContainer = attr.m_lstGameObj[3];
        m_faceContainer = attr.m_lstGameObj[4];
        m_TitleRoot = attr.m_lstGameObj[5];
        m_TitleTexture = attr.m_lstTexture[0];
    }

    /// <summary>
    /// Shows exactly one of the two name labels: the normal one, or the one used in the role-info
    /// layout.
    /// </summary>
    public void SetServerNameInPlayerInfo(bool bInPlayerInfo)
    {
        m_NameLabel.gameObject.SetActive(!bInPlayerInfo);
        m_NameInPlayerInfoLabel.gameObject.SetActive(bInPlayerInfo);
    }

    public void SetOpenTime(string openTime)
    {
        m_OpenTimeLabel.text = openTime;
        m_OpenTimeLabel.gameObject.SetActive(true);
    }

    public void HideOpenTime()
    {
        m_OpenTimeLabel.gameObject.SetActive(false);
    }

    public void HideSvrTitle()
    {
        m_TitleRoot.SetActive(false);
    }

    /// <summary>
    /// The title is hidden first, so it stays hidden when its source is not ready: a CDN title with
    /// no texture, or an atlas title whose task is missing or unfinished. For example, an Atlas
    /// title with a finished task shows the sprite named Pargma2 and hides the texture.
    /// </summary>
    public void UpdateSvrTitle(SvrTitle title, Texture tex, PreloadRsTask atlasTask)
    {
        HideSvrTitle();
        if (title.IsCDNTex() && tex != null)
        {
            m_TitleTexture.mainTexture = tex;
            m_TitleTexture.gameObject.SetActive(true);
            m_TitleSprite.gameObject.SetActive(false);
            m_TitleRoot.SetActive(true);
        }
        else if ((title.IsAtlas() || title.IsAtlasAni()) && atlasTask != null && atlasTask.Finished)
        {
            m_TitleSprite.spriteName = title.Pargma2;
            m_TitleSprite.gameObject.SetActive(true);
            m_TitleTexture.gameObject.SetActive(false);
            m_TitleRoot.SetActive(true);
        }
    }
}

// the login screen's tip box: shown while a tip is up
public class MessageTips : ComponentBase
{
    /// <summary>
    /// Passing true also finds labels on inactive objects. A label on the box's own object is
    /// skipped, so the box itself stays visible.
    /// </summary>
    public void HideAllLabel()
    {
        foreach (UILabel label in gameObject.GetComponentsInChildren<UILabel>(true))
        {
            if (label.gameObject != gameObject)
            {
                label.gameObject.SetActive(false);
            }
        }
    }
}

// the notice board: the notices of Tab_gonggao; closing it tells the login screen
public class PlacardUI : ComponentBase
{
    /// <summary>
    /// Joins every Tab_gonggao row as title, newline, content, with a blank line between notices;
    /// with no rows the label is empty.
    /// </summary>
    public override void Awake()
    {
        AttributeList attr = GetAttrList();
        List<string> notices = new List<string>();
        foreach (Tab_gonggao notice in DataInstance<Tab_gonggao>.Instance.ListData)
        {
            notices.Add(notice.Title + "\n" + notice.Content);
        }
        attr.m_lstLabel[0].text = string.Join("\n\n", notices.ToArray());
        attr.m_lstUIButton[0].onClick.Add(new EventDelegate(OnCloseClick));
    }

    /// <summary>
    /// The board is hidden before the event fires, so listeners already see it inactive.
    /// </summary>
    void OnCloseClick()
    {
        gameObject.SetActive(false);
        CEventManager.Instance.FireEvent(EEventType.Event_OnClosePlacardUI);
    }
}

// the age rating tip
public class AgeMsgTip : ComponentBase
{
    public override void Awake()
    {
        GetAttrList().m_lstUIButton[0].onClick.Add(new EventDelegate(OnCloseClick));
    }

    void OnCloseClick()
    {
        Show(false);
    }

    public void Show(bool bShow)
    {
        gameObject.SetActive(bShow);
    }
}

// the agreement text window: one title object a content type, the agreement's lines in the content label
public class UserProlicyUI : ComponentBase
{
    UILabel m_Content;

    public override void Awake()
    {
        AttributeList attr = GetAttrList();
        m_Content = attr.m_lstLabel[0];
        attr.m_lstUIButton[0].onClick.Add(new EventDelegate(OnCloseClick));
    }

    void OnCloseClick()
    {
        Show(false);
    }

    /// <summary>
    /// Only the object whose index equals contentType is turned on, so an out-of-range type hides
    /// them all. string.Join needs a non-null agreement array.
    /// </summary>
    public void Init(int contentType, string[] agreement)
    {
        AttributeList attr = GetAttrList();
        for (int i = 0; i < attr.m_lstGameObj.Count; ++i)
        {
            attr.m_lstGameObj[i].SetActive(i == contentType);
        }
        m_Content.text = string.Join("\n", agreement);
    }

    public void Show(bool bShow)
    {
        gameObject.SetActive(bShow);
    }
}
