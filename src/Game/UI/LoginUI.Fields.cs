/*
 * Holds the login screen's state: UI references, the server and owned-role lists, caches of
 * server-title textures and atlas preload tasks keyed by string, click-time values and the policy
 * texts. InitPrivacyAndPolicy fills the policy texts.
 */
using System;
using System.Collections.Generic;
using Shark;
using UnityEngine;

// the login screen's fields, bound in Awake, and its policy texts
public partial class LoginUI : ComponentBase
{
    const float NEXT_PRESS_TIME_DELAY = 5f;
    const string SERVERHTTP = "127.0.0.1";

    GameObject m_loginMount;
    GameObject m_serverMount;
    UIGrid m_CommonServerGrid;
    UIGrid m_RecommendServerGrid;
    UIGrid m_serverListGrid;
    UIGrid m_TuijianGrid;
    GameObject m_serverListItemObj;
    GameObject m_CommonServerBtn;
    UIScrollView m_BtnScrolView;
    UIScrollView m_CommonScrolView;
    UIScrollView m_RecommendScrolView;
    UIScrollView m_TuiJianScrolView;
    GameObject m_CommonServerPanel;
    GameObject m_RecommendServerPanel;
    GameObject m_TuiJianPanel;
    SelectedServerInfo m_selectedServerObj;
    GameObject m_afterYYBSDKLoginPanel;
    UILabel EngineVersionLabel;
    UILabel ProductVersionLabel;
    MessageTips m_MessageTips;
    GameObject m_SelectAccountBtn;
    GameObject m_ResPlaCard;
    GameObject m_ClickSprite;
    GameObject m_FirstPanel;
    GameObject m_SecondPanel;
    GameObject m_Agreementlabel;
    GameObject m_UserCenterBtn;
    GameObject m_fengmianModel;
    GameObject m_TipLabelGo;
    UILabel m_TipLabel;
    Transform m_TopRight;
    GameObject itemRoot01;
    GameObject itemRoot02;
    GameObject itemRoot03;
    GameObject itemRoot04;
    UIButton m_EnterBtn;
    UILabel m_lblAccount;
    GameObject logoObj;
    VideoPlayerControl videoPlayerControl;

    GameObject m_GOPlacard;
    PlacardUI m_PlacardComponentBase;
    GameObject m_RecommendBtn;
    GameObject m_TuiJianBtn;
    ServerItemProperty m_selectedServerItemProperty;
    AgeMsgTip mAgeMsgTip;
    UserProlicyUI mUserProlicyUI;

    List<Tab_fwqlist> m_lstServer = new List<Tab_fwqlist>();
    List<OwnedAccountData> m_lstOwnedAccount = new List<OwnedAccountData>();

    // the state icon of a server, by Tab_fwqlist.ServerState: new, smooth, busy, maintenance (also shown before the server opens)
    string[] m_ServerState = new string[] { "fwq_xin", "fwq_liuchang", "fwq_huobao", "fwq_weihu" };

    /// <summary>
    /// Server title settings are keyed by an int id. The texture and atlas-task caches below are
    /// keyed by string, and their values are the kinds that ServerItemProperty.UpdateSvrTitle
    /// takes.
    /// </summary>
    Dictionary<int, SvrTitle> m_SvrTitleCfg = new Dictionary<int, SvrTitle>();
    Dictionary<string, Texture> m_TexDict = new Dictionary<string, Texture>();
    Dictionary<string, PreloadRsTask> m_AtlasDict = new Dictionary<string, PreloadRsTask>();

    bool IsShowSvrLst;
    bool IsInGetSvrLst;
    int iCount;
    float fLastClickTime;
    float fLastClickTime2;
    DateTime beginShowTime;
    double showTime = 5;

    /// <summary>
    /// These policy strings are null until something assigns them; InitPrivacyAndPolicy is where
    /// the platform section gets its text.
    /// </summary>
    string UserPolicy;
    string PrivacyPolicy;
    string PrivacyPolicyIOS;
    string LenovoPrivacyPolicy;
    string realPrivacyPolicy;
    string[] m_GameAgreement;
    string[] m_GameAgreement2;

    void InitPrivacyAndPolicy()
    {
        // The common setup runs first and the platform section is assigned after it, so if
        // CommonPolicy also set that field, the value below is the one kept.
        CommonPolicy();
        // The text uses NGUI markup: [url=...] makes a clickable link and [u] underlines it, with
        // \r\n line breaks between paragraphs.
        LenovoPrivacyPolicy = "十、联想游戏平台\r\n\r\n本游戏通过联想游戏平台提供登录与支付服务，联想将依照其[url=https://hd.lenovomm.com/activity01/privacy/index.html][u]《联想隐私政策》[/u][/url]收集和使用您的相关信息。\r\n";
    }
}
