/*
 * Drives the login screen from the SDK sign-in, through server choice, to the game-server
 * connection. Button handlers start an SDK login, or, once ChanConnector.s_IsLogined is true,
 * check the chosen server and request real-name data. The SDK replies arrive as events that
 * OnEnable subscribes and OnDisable removes, and they land in SDKLoginSuccess, SDKLoginFail and
 * OnRequestRealNameInfo. Those callbacks fill GameManager's LoginInfo.AccData and
 * PlayerPreferenceData, which the later connect step reads. Server panels are rebuilt from
 * m_lstServer, and opening times are compared as ten-digit YYMMDDhhmm numbers built by GetNowTime.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using LitJson;
using Shark;
using UnityEngine;
using System.Linq;

public partial class LoginUI : ComponentBase
{
    //*************************************************** OnClickSelectedServerButton

    public void OnClickSelectedServerButton()
    {
        // Before the SDK session exists this button starts the SDK login instead of showing
        // servers; after login it opens the server panel and picks which tab is active.
        IsShowSvrLst = true;
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        // The diagnostic log is built and written only in development builds or the editor.
        if (EnvUtils.IsDEVELOPMENT_BUILD() || EnvUtils.IsUnity_Editor())
        {
            LogModule.DebugLog(string.Format("### OnClickSelectedServerButton:  s_IsLogined:{0} Count::{1} childCount:{2} {3}"
                                                ,ChanConnector.s_IsLogined, m_lstOwnedAccount.Count, m_CommonServerGrid.transform.childCount, m_RecommendBtn != null));
        }

        if (ChanConnector.s_IsLogined)
        {
            UIAnimationUtil.AddPopUIAnimation(1, m_serverMount);

            // This branch depends on m_lstOwnedAccount, which UpdateAccountList replaces when the
            // owned-account event arrives.
            if (m_lstOwnedAccount.Count <= 0)
            {
                // With no owned characters, a tab is chosen only when the common-server grid
                // already has entries; an empty grid leaves the panels as they were.
                if (m_CommonServerGrid.transform.childCount > 0)
                {
                    if (m_RecommendBtn != null)
                        m_RecommendBtn.SetActive(false);
                    // 有常用服不显示推荐服
                    m_CommonServerGrid.Reposition();
                    m_BtnScrolView.ResetPosition();
                    
                    // Child 1 of the grid goes to the recommended-server tab when any server is
                    // flagged recommended; otherwise child 2 opens the common-server tab with its
                    // page range.
                    if (IsHaveRecomentServers())
                    {
                        TuiJianServerBtnOnclick(m_CommonServerGrid.transform.GetChild(1).gameObject);
                    }
                    else
                    {
                        CommomServerBtnOnClick(m_CommonServerGrid.transform.GetChild(2).gameObject);
                    }
                }
            }
            else
            {
                // 有账号, 默认显示最近登陆的那个服
                RecommendServierBtnOnClick(m_RecommendBtn);
                // After the owned-character panel is shown, its list is rebuilt from
                // m_lstOwnedAccount.
                InitRecommendServerList();
            }
        }
        else
        {
            // Not signed in yet, so the SDK login starts and no server list is shown.
            StartSDKLogin();
        }
    }


    // 是否有推荐区服
    bool IsHaveRecomentServers()
    {
        // Linear scan over m_lstServer that returns true on the first entry whose IsTuiJian equals
        // 1; an empty list returns false.
        if (m_lstServer.Count > 0)
        {
            for (int i = 0; i < m_lstServer.Count; i++)
            {
                if (m_lstServer[i].IsTuiJian == 1)
                {
                    return true;
                }
            }
        }

        return false;
    }



    /// <summary>
    /// Enter-game handler. It first applies the agreement gate, then connects to the selected game
    /// server when the SDK session exists, or starts the SDK login, whose result comes back through
    /// the GET_SDKLOGIN_SUCCESS or GET_SDKLOGIN_FAIL events wired in OnEnable.
    /// </summary>
    public void OnClickEnetrGame()
    {
        QKDot.Instance.RecordDot("SplashStop");
        PlayerPreferenceData.BackToCreateRole = 0;
        ChanConnector.CustomizedEvent("LoginUI.OnClickEnetrGame_1", "", "");

        GameManager.gameManager.SoundManager.PlaySoundEffect(22039, 1f);

        // The agreement gate applies only while the agreement label is visible; if the player has
        // not agreed, the tips root is activated if needed, a message is shown and nothing else
        // happens.
        if (m_Agreementlabel.gameObject.activeSelf)
        {
            if (PlayerPreferenceData.IsAgreeGameAgreement == false)
            {
                if (!m_MessageTips.gameObject.activeSelf)
                {
                    m_MessageTips.SetRootObjActive(true);
                }

                MessageTipManager.ShowTips(2003236);

                return;
            }
        }

        ChanConnector.CustomizedEvent("LoginUI.OnClickEnetrGame_2", "", "");

        if (ChanConnector.s_IsLogined)
        {
            // 运维公告，需求见#10881
            Tab_fwqlist serverData =
                    m_selectedServerObj.m_ServerList ??
                    m_lstServer.Find(a => a.Id == m_selectedServerObj.IndexNumber);

            // The row cached on m_selectedServerObj is preferred, with a lookup by IndexNumber as
            // fallback. A ServerStartTime of -1 means no scheduled opening, so the time check is
            // skipped.
            if (serverData != null && serverData.ServerStartTime != -1)
            {
                long nServerStartTime = serverData.ServerStartTime;//服务器开始时间
                // Both sides are YYMMDDhhmm numbers, so a plain numeric comparison orders them by
                // time. A server that is not yet open gets an OK box with its formatted opening
                // time, and the login stops.
                if (GetNowTime() < nServerStartTime)
                {
                    string strServerStartTimeMetting = GetOpenTime(nServerStartTime);
                    //消息弹框
                    string contentData =
                          StrDictionary.GetClientDictionaryString(11149, strServerStartTimeMetting);

                    // A non-empty maintenance text from GfxLogicBrige replaces the dictionary
                    // message.
                    if (!string.IsNullOrEmpty(GfxLogicBrige.Instance.TxtMaintainInfo))
                    {
                        contentData = GfxLogicBrige.Instance.TxtMaintainInfo;
                    }

                    string okData = StrDictionary.GetClientDictionaryString(1667012);//确定
                    MessageBoxLogic.OpenOKBox(contentData, null, null, NGUIText.Alignment.Center, okData);
                    return;
                }
            }

            // Five-second click guard. A click more than 5 seconds after the last accepted one
            // passes and stamps the time; a faster click shows a tip and returns.
            if (Time.time - fLastClickTime > 5f)
            {
                fLastClickTime = Time.time;
            }
            else
            {
                MessageTipManager.ShowTips(2132);
                return;
            }
            fLastClickTime = Time.time;

            // The tracking events are sent before StartGameLogin, which goes on through the
            // real-name step to the server connection.
            SdkEvent.DotShuShuTrack("app_loginStart", "");
            SdkEvent.DotShuShuTrack("app_loginServerUrl", "");
            StartGameLogin(); //真实登陆后端的请求   
        }
        else
        {
            // This repeat-press guard uses fLastClickTime2 and NEXT_PRESS_TIME_DELAY and applies
            // only on iPhone. SDKLoginSuccess and SDKLoginFail push fLastClickTime2 back, so a
            // retry is allowed as soon as the SDK answers.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                if (Time.time - fLastClickTime2 > NEXT_PRESS_TIME_DELAY)
                {
                    fLastClickTime2 = Time.time;
                }
                else
                {
                    MessageTipManager.ShowTips(2132);
                    return;
                }

                // 如果有登陆公告检测则打不开游戏。android 不用处理，因为窗口会盖住登陆按钮
                if (m_GOPlacard.activeSelf)
                {
                    return;
                }
            }

            ChanConnector.CustomizedEvent("LoginUI.OnClickEnetrGame_3", "", "");

            SdkEvent.DotShuShuTrack("SDK_LoginStart", "");
            ChanConnector.StartLogin(); //请求SDK开始登陆的请求
        }
    }

    //显示创建角色的界面
    void StartGameLogin()
    {
        // In the editor, or with a custom account, the SDK request is skipped and
        // OnRequestRealNameInfo runs at once with "0". Otherwise the SDK answers later through the
        // REQUEST_REALNAME_INFO_SUCCESS event, which OnEnable routes to the same method.
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsCustomAccout())
        {
            OnRequestRealNameInfo("0");
        }
        else
        {
            ChanConnector.RequestRealNameInfo();
        }
    }

    /// <summary>
    /// Final step before connecting. It stores the under-age value, resolves the selected server
    /// row, writes its name and world id into AccData, shows a waiting tip and opens the connection
    /// to the row's Ip and Port. Text that does not parse leaves the under-age value at 0; when no
    /// row is found, nothing else is stored and no connection starts.
    /// </summary>
    void OnRequestRealNameInfo(string underAge)
    {
         int nAge = 0;
        int.TryParse(underAge, out nAge);
        GameManager.gameManager.LoginInfo.AccData.m_nUnderAge = nAge;
        

        int nIdx = m_selectedServerObj.IndexNumber;
        Tab_fwqlist ItemData = m_selectedServerObj.m_ServerList;
        if (ItemData == null)
        {
            ItemData = m_lstServer.Find(a => a.Id == nIdx);
        }

        if (ItemData != null)
        {
            // LastServer is saved here, so a later UpdateAccountList reads this server as the last
            // choice; HaveLogin is set to true on this path, while CreateRole clears it.
            PlayerPreferenceData.LastServer = nIdx;
            GameManager.gameManager.LoginInfo.AccData.m_strServerName = ItemData.ServerName;
            GameManager.gameManager.LoginInfo.AccData.m_nServerId = ItemData.WorldId;
            GfxLogicBrige.Instance.ServerName = ItemData.ServerName;

            ShowTip(true, DataInstance<Tab_StrDictionary>.Instance.GetDataById(99999994).StrDictionary);

            Shark.NetworkSystem.Instance.ConnectServer(ItemData.Ip, ItemData.Port);

            PlayerPreferenceData.HaveLogin = true;
        }
    }


    /// <summary>
    /// sdk登陆成功后的状态及处理
    /// </summary>
    /// <param name="jsonMsg"></param>
    private void SDKLoginSuccess(string jsonMsg)
    {
        // Each field is read only when its key is present, so missing keys keep empty strings or
        // 0. Any exception, including a failed cast, jumps to the catch and skips the remaining
        // steps, such as setting s_IsLogined. The finally block still calls
        // GfxEventHandler.GetAllRMBInfoFromSDK.
        try
        {
            Debug.Log("### SDKLoginSuccess");
            JsonData jsonData = JsonMapper.ToObject(jsonMsg);
            System.Collections.IDictionary dictionary = jsonData as IDictionary;

            string token = string.Empty;
            string userId = string.Empty;
            string accessToken = string.Empty;
            string userName = string.Empty;
            string sessionId = string.Empty;
            string verifyUrl = string.Empty;
            string pf = string.Empty;
            string pfkey = string.Empty;
            int ysdkLoginType = 0;
            string ysdkUserId = string.Empty;
            string time = string.Empty;

            // Backdating fLastClickTime2 by the full delay makes the iPhone repeat-press check in
            // OnClickEnetrGame pass on the next tap.
            fLastClickTime2 = Time.time - NEXT_PRESS_TIME_DELAY;

            if (dictionary != null)
            {
                //>>-----------------------第一优先信息,微信或者手机登陆成功后马上设置 下列字段测试过程中可能取不到值
                //账户信息类信息
                if (dictionary.Contains("userId")) { userId = (string)jsonData["userId"]; PlayerPreferenceData.LastAccount = userId; }
                if (dictionary.Contains("userName")) { userName = (string)jsonData["userName"]; }
                if (dictionary.Contains("sessionId")) { sessionId = (string)jsonData["sessionId"]; }
                if (dictionary.Contains("token")) { token = (string)jsonData["token"]; }
                if (dictionary.Contains("verifyUrl")) { verifyUrl = (string)jsonData["verifyUrl"]; }


                if (dictionary.Contains("pf")) { pf = (string)jsonData["pf"]; }
                if (dictionary.Contains("pfkey")) { pfkey = (string)jsonData["pfkey"]; }
                if (dictionary.Contains("accessToken")) { accessToken = (string)jsonData["accessToken"]; }
                if (dictionary.Contains("time")) { time = (string)jsonData["time"]; }
                if (dictionary.Contains("sdkUserId")) { ysdkUserId = (string)jsonData["sdkUserId"]; }
                try
                {
                    // The login type is converted inside its own try, so a value that fails to
                    // cast or convert leaves ysdkLoginType at 0 without stopping the rest of the
                    // success handling.
                    if (dictionary.Contains("ysdkLoginType")) ysdkLoginType = Convert.ToInt32((string)jsonData["ysdkLoginType"]);   //腾讯登陆类型
                }
                catch
                {
                }
                //<<-----------------------第一优先信息

                //>>-----------------------第二优先信息
                //网络请求或数据库读取---[第二优先]
                LoginData loginData = GameManager.gameManager.LoginInfo;
                // This comparison must run before m_account is overwritten below. When a different
                // account signs in, the owned-server items are hidden and HaveLogin is cleared, so
                // the previous account's list is not shown.
                if (loginData.AccData.m_account != PlayerPreferenceData.LastAccount)
                {
                    NGUITools.HideChildren(m_RecommendServerGrid, itemRoot03, 0);
                    PlayerPreferenceData.HaveLogin = false;
                }
                // m_account comes from PlayerPreferenceData.LastAccount. That holds the userId set
                // above or, when the reply had none, the value stored earlier.
                loginData.AccData.m_account = PlayerPreferenceData.LastAccount;
                loginData.AccData.m_accountName = userName; // 账户
                loginData.AccData.m_nIdChannel = ChanConnector.GetPlatformId();
                loginData.AccData.m_strSession = sessionId;
                loginData.AccData.m_strToken = token;
                loginData.AccData.m_strVerifyUrl = verifyUrl;
                loginData.AccData.m_strChannelData = ChanConnector.getChannelData();
                loginData.AccData.m_strGameId = ChanConnector.getGameId();
                loginData.AccData.m_strGameKey = ChanConnector.getGameKey();
                loginData.AccData.m_pf = pf;
                loginData.AccData.m_pfkey = pfkey;
                loginData.AccData.ysdkLoginType = ysdkLoginType;
                loginData.AccData.m_accessToken = accessToken;
                loginData.AccData.m_time = time;
                loginData.AccData.m_sdkUserId = ysdkUserId;

                if (dictionary.Contains("oaid")) { loginData.AccData.m_strOaid = (string)jsonData["oaid"]; } // OAID
                if (dictionary.Contains("umid")) { loginData.AccData.m_strUmid = (string)jsonData["umid"]; GfxLogicBrige.Instance.UMID = loginData.AccData.m_strUmid; } // Umid
                
                //实名制数据
                if (dictionary.Contains("underAge"))
                {
                    int nAge = 0;
                    // An underAge value that does not parse leaves m_nUnderAge at 0.
                    int.TryParse((string)jsonData["underAge"], out nAge);
                    loginData.AccData.m_nUnderAge = nAge;
                }

                if (dictionary.Contains("cpd_pi"))
                {
                    string cpd_pi = (string)jsonData["cpd_pi"];
                    loginData.AccData.m_CpdPi = cpd_pi;
                }

                if (dictionary.Contains("isVisitor"))
                {
                    string strIsVisitor = (string)jsonData["isVisitor"];
                    bool isVisitor;
                    // Here isVisitor is expected as bool text such as "true". Any other text is
                    // only logged, and m_IsVisitor keeps its previous value.
                    if (bool.TryParse(strIsVisitor, out isVisitor))
                    {
                        if (isVisitor)
                        {
                            loginData.AccData.m_IsVisitor = (int)LoginData.AccountData.IsVisitor.VISITOR;
                        }
                        else
                        {
                            loginData.AccData.m_IsVisitor = (int)LoginData.AccountData.IsVisitor.IXVIVEX;
                        }
                    }
                    else
                        LogModule.ErrorLog("TryParse isVisitor Failed !! isVisitor =  " + strIsVisitor);
                }


                if (dictionary.Contains("bindType"))
                {
                    int bindType;

                    // Only the GUEST and BOUND values change IsSdkAlreadyBind; other numbers, or
                    // text that does not parse, leave the stored flag as it was.
                    if (int.TryParse((string)jsonData["bindType"], out bindType))
                    {
                        switch (bindType)
                        {
                            //bTye：0是游客，1是注册用户
                            case (int)LoginData.AccountData.BindType.GUEST:
                                PlayerPreferenceData.IsSdkAlreadyBind = false;
                                break;
                            case (int)LoginData.AccountData.BindType.BOUND:
                                PlayerPreferenceData.IsSdkAlreadyBind = true;
                                break;
                            default:
                                break;
                        }
                    }
                }
                
                //createRole主要是数数上报用
                if (PlayerPreferenceData.NewRegister == 0)
                {
                    // The flag is set before the event is sent, so the registration event goes out
                    // only on the first successful SDK login while the stored preference is 0.
                    PlayerPreferenceData.NewRegister = 1;
                    JsonData json = ChanConnector.GetJsonData();
                    json["event_type"] = "EventRegistration";
                    json["UID"] = userId == null ? "" : userId;
                    SdkEvent.Dot(json);
                }
                //<<-----------------------第二优先信息

            }

            QKDot.Instance.RecordDot("LoginSuccess");
            AccountInfo.StartGetAccount();

            //公告
            GfxLogicBrige.Instance.IsAutoGongGao();
            ShowPlacardPanel();

            // s_IsLogined flips only here, after the account data and placard handling.
            // OnClickSelectedServerButton and OnClickEnetrGame therefore switch to the server path
            // only after a fully processed success.
            ChanConnector.s_IsLogined = true;

            m_UserCenterBtn.SetActive(ChanConnector.IsIxviVexAnyChannel());

            GameStatics.DeviceActivationMonitor((int)DevOpenType.Login);

            ChanConnector.onLoginSuccess(PlayerPreferenceData.LastAccount);
            CheckIsToCreateRolePanel();
            // An activation point is recorded only when the channel id equals "1219"; SDKLoginFail
            // records the same point.
            if (ChanConnector.GetChannelId() == "1219")
            {
                Singleton<BillingManager>.Instance.OppoPrintPoint(EOppoPrintType.Type_GameActivate);
            }

            ChanConnector.CustomizedEvent("LoginUI.SDKLoginSuccessTrue", "", "");

            SdkEvent.DotShuShuTrack("SDK_LoginSuccess", "");

            SdkEvent.DotAdjustTrack("ADJUST_EVENT_TOKEN");

        }
        catch (Exception e)
        {
            Debug.LogErrorFormat("[Error]:Exception:{0}\n{1}", e.Message, e.StackTrace);
            ChanConnector.CustomizedEvent("LoginUI.SDKLoginSuccessFalse", "", "");
        }
        finally
        {
            GfxEventHandler.GetAllRMBInfoFromSDK();
        }
    }

    void ShowFirstPanel()
    {
    }


    /// <summary>
    /// SDK登陆失败
    /// </summary>
    /// <param name="jsonMsg"></param>
    private void SDKLoginFail(string jsonMsg)
    {
        // The user-center button is hidden before the try, so it stays hidden even if parsing the
        // reply throws. s_IsLogined is reset and fLastClickTime2 backdated so the player can retry
        // at once.
        m_UserCenterBtn.SetActive(false);

        try
        {
            ChanConnector.s_IsLogined = false;

            JsonData jsonData = JsonMapper.ToObject(jsonMsg);
            System.Collections.IDictionary dictionary = jsonData as IDictionary;
            string errorInfo = string.Empty;
            fLastClickTime2 = Time.time - NEXT_PRESS_TIME_DELAY;
            if (dictionary != null)
            {
                if (dictionary.Contains("errorInfo")) errorInfo = (string)jsonData["errorInfo"];
            }

            // OPPO更改为MGUA显示完成后，需要再显示一次完成游戏激活
            if (ChanConnector.GetChannelId() == "1219")
            {
                Singleton<BillingManager>.Instance.OppoPrintPoint(EOppoPrintType.Type_GameActivate);
            }
        }
        catch (Exception e)
        {
            Debug.LogErrorFormat("[Error]:Exception:{0}\n{1}", e.Message, e.StackTrace);
        }
    }

   
    /// <summary>
    /// 用户类型获取
    /// </summary>
    /// <param name="jsonMsg"></param>
    private void SDKLoginUserRealNameInfoWithUserType(string jsonMsg)
    {

        JsonData jsonData = JsonMapper.ToObject(jsonMsg);
        System.Collections.IDictionary dictionary = jsonData as IDictionary;
        LoginData loginData = GameManager.gameManager.LoginInfo;
        if (dictionary != null)
        {
            if (dictionary.Contains("cpd_pi"))
            {
                string cpd_pi = (string)jsonData["cpd_pi"];
                loginData.AccData.m_CpdPi = cpd_pi;
            }

            if (dictionary.Contains("isVisitor"))
            {
                string strIsVisitor = (string)jsonData["isVisitor"];
                // Here isVisitor arrives as the words "VISITOR" or "IXVIVEX" rather than as bool
                // text; any other word leaves m_IsVisitor unchanged.
                if(strIsVisitor == "VISITOR")
                {
                    loginData.AccData.m_IsVisitor = (int)LoginData.AccountData.IsVisitor.VISITOR;
                    return;
                }
                if(strIsVisitor == "IXVIVEX")
                {
                    loginData.AccData.m_IsVisitor = (int)LoginData.AccountData.IsVisitor.IXVIVEX;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Uses the current DateTime ticks as a fresh account string, shows it, and connects to the
    /// selected server found by IndexNumber. Unlike OnRequestRealNameInfo, it ignores the cached
    /// row and clears HaveLogin. With no matching row, only the account changes.
    /// </summary>
    public void CreateRole()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22040, 1f);
        PlayerPreferenceData.LastAccount = DateTime.Now.Ticks.ToString();
        m_lblAccount.text = PlayerPreferenceData.LastAccount;
        GameManager.gameManager.LoginInfo.AccData.m_account = PlayerPreferenceData.LastAccount;
        Tab_fwqlist ItemData;
        ItemData = m_lstServer.Find(a => a.Id == m_selectedServerObj.IndexNumber);

        if (ItemData != null)
        {
            PlayerPreferenceData.LastServer = m_selectedServerObj.IndexNumber;
            GameManager.gameManager.LoginInfo.AccData.m_strServerName = ItemData.ServerName;
            GameManager.gameManager.LoginInfo.AccData.m_nServerId = ItemData.WorldId;
            GfxLogicBrige.Instance.ServerName = ItemData.ServerName;
            Shark.NetworkSystem.Instance.ConnectServer(ItemData.Ip, ItemData.Port);
            PlayerPreferenceData.HaveLogin = false;
        }
    }

    /// <summary>
    /// Shows only the recommended-server panel, clears the highlight sprite on every tab in the
    /// common-server grid, highlights the clicked tab, then rebuilds the recommended list.
    /// </summary>
    void TuiJianServerBtnOnclick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        m_RecommendServerPanel.SetActive(false);
        m_CommonServerPanel.SetActive(false);
        m_TuiJianPanel.SetActive(true);
        // 取消所有的常用服选项灰色显示
        for (int i = 0; i < m_CommonServerGrid.transform.childCount; i++)
        {
            m_CommonServerGrid.transform.GetChild(i).transform.Find("Sprite").GetComponent<UISprite>().gameObject.SetActive(false);
        }
        // 全部服要变灰的那个选框显示灰色选中
        go.transform.Find("Sprite").GetComponent<UISprite>().gameObject.SetActive(true);

        InitTuiJianServer();
    }

    /// <summary>
    /// Hides the previous items under m_TuijianGrid first, then takes one child item for each
    /// server whose IsTuiJian is 1. Reposition and ResetPosition must follow the fill so the grid
    /// lays out the new item count and the scroll view is reset.
    /// </summary>
    void InitTuiJianServer()
    {
        NGUITools.HideChildren(m_TuijianGrid, itemRoot04, 0);
        if (m_lstServer.Count > 0)
        {
            GameObject objNewChild = null;
            ServerItemProperty serverItemProperty = null;
            for (int i = 0; i < m_lstServer.Count; i++)
            {
                if (m_lstServer[i].IsTuiJian == 1)
                {
                    objNewChild = NGUITools.GetChild(m_TuijianGrid.gameObject, itemRoot04, m_serverListItemObj);
                    serverItemProperty = CheckAndAddComp<ServerItemProperty>(objNewChild, true, null);
                    InitServerItemInfo(serverItemProperty, m_lstServer[i], m_CommonScrolView);
                }
            }
        }

        m_TuijianGrid.Reposition();
        m_TuiJianScrolView.ResetPosition();
    }

    /// <summary>
    /// Fills one list item from a table row. The flag sprite name is looked up in m_ServerState by
    /// the row's ServerState, so ServerState must be a valid index into it.
    /// </summary>
    void InitServerItemInfo(ServerItemProperty vServerItemProperty, Tab_fwqlist vTabServerList,  UIScrollView vUiScrollView)
    {
        vServerItemProperty.ServerIP = vTabServerList.Ip;
        vServerItemProperty.IsOwnedAccountPage = false;
        vServerItemProperty.IndexNumber = vTabServerList.Id;
        vServerItemProperty.m_ServerList = vTabServerList;
        vServerItemProperty.ServerName = vTabServerList.ServerName;
        vServerItemProperty.Selected = false;
        vServerItemProperty.m_flag.spriteName = m_ServerState[vTabServerList.ServerState];

        vServerItemProperty.HideOpenTime();
        // 常用服、推荐服信息
        vServerItemProperty.HideSvrTitle();
        // The opening-time label appears only for a row whose start time is set and still in the
        // future; otherwise HideOpenTime above keeps it hidden.
        if (vTabServerList.ServerStartTime != -1)
        {
            if (GetNowTime() < vTabServerList.ServerStartTime)
            {
                vServerItemProperty.SetOpenTime(GetOpenTime(vTabServerList.ServerStartTime));
            }
        }

        // The new sign and the recommended sign both follow IsTuiJian: shown for 1, hidden for any
        // other value.
        if (vTabServerList.IsTuiJian == 1)
        {
            vServerItemProperty.m_NewSignSprite.SetActive(true);
            vServerItemProperty.m_TuijianSprite.SetActive(true);
        }
        else
        {
            vServerItemProperty.m_NewSignSprite.SetActive(false);
            vServerItemProperty.m_TuijianSprite.SetActive(false);
        }

        // UIDragScrollView is added only when missing, so dragging the item scrolls its list and a
        // refilled item does not get a second one.
        if (vServerItemProperty.gameObject.GetComponent<UIDragScrollView>() == null)
        {
            vServerItemProperty.gameObject.AddComponent<UIDragScrollView>();
        }

        // The item whose IndexNumber matches the current selection is marked selected and
        // remembered in m_selectedServerItemProperty.
        if (vServerItemProperty.IndexNumber == m_selectedServerObj.IndexNumber)
        {
            vServerItemProperty.Selected = true;
            m_selectedServerItemProperty = vServerItemProperty;
        }

        // The click handler is assigned, not added, so an item filled several times still has a
        // single OnServerItemClick handler.
        UIEventListener.Get(vServerItemProperty.gameObject).onClick = OnServerItemClick;
        UpdateServerTitle(vServerItemProperty);

    }

    /// <summary>
    /// Shows only the panel of servers that hold the player's characters and highlights
    /// m_RecommendBtn, whatever object is passed in.
    /// </summary>
    public void RecommendServierBtnOnClick(GameObject obj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        m_RecommendServerPanel.SetActive(true);
        m_CommonServerPanel.SetActive(false);
        m_TuiJianPanel.SetActive(false);
        // 取消所有的常用服选项灰色显示
        for (int i = 0; i < m_CommonServerGrid.transform.childCount; i++)
        {
            m_CommonServerGrid.transform.GetChild(i).transform.Find("Sprite").GetComponent<UISprite>().gameObject.SetActive(false);
        }
        // 全部服要变灰的那个选框显示灰色选中
        m_RecommendBtn.transform.Find("Sprite").GetComponent<UISprite>().gameObject.SetActive(true);
    }

    /// <summary>
    /// The clicked tab's CommonServerBtnInfo, added if absent, supplies the Begin and End bounds
    /// handed to RefreshServerListview for this page.
    /// </summary>
    void CommomServerBtnOnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);

        m_RecommendServerPanel.SetActive(false);
        m_TuiJianPanel.SetActive(false);
        m_CommonServerPanel.SetActive(true);
        // 取消所有的常用服选项灰色显示
        CommonServerBtnInfo commonServerBtnInfo = CheckAndAddComp<CommonServerBtnInfo>(go, true, null);
        for (int i = 0; i < m_CommonServerGrid.transform.childCount; i++)
        {
            m_CommonServerGrid.transform.GetChild(i).transform.Find("Sprite").GetComponent<UISprite>().gameObject.SetActive(false);
        }
        // 常用服要变灰的那个选框显示灰色选中
        go.transform.Find("Sprite").GetComponent<UISprite>().gameObject.SetActive(true);
        RefreshServerListview(commonServerBtnInfo.Begin, commonServerBtnInfo.End);
    }

    /// <summary>
    /// 快速登陆
    /// </summary>
    /// <returns></returns>
    public IEnumerator RequestQuickLogin()
    {
        // Coroutine that builds the auth address from SERVERHTTP, waits for the WWW request, and
        // calls ShowErrorInfo(true) on a request error or an empty body; the request is disposed
        // on every exit path.
        string url = "http://" + SERVERHTTP + "/web/auth?";
        WWW ret = new WWW(url);
        yield return ret;
        if (ret.error != null)
        {
            LogModule.ErrorLog("error:" + ret.error);
            ret.Dispose();
            ShowErrorInfo(true);
            yield break;
        }
        else
        {
            if (string.IsNullOrEmpty(ret.text))
            {
                ret.Dispose();
                ShowErrorInfo(true);
                yield break;
            }
        }
        ret.Dispose();
    }

    public void ShowErrorInfo(bool isShow)
    {

    }

    void SwitchSdkAccountBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        ChanConnector.EnterUserCenter();
    }

    /// <summary>
    /// Callback for opening the character-select UI. If the UI object exists, its SelectRoleUILogic
    /// gets the character list from param[0]; the login UI is closed in every case.
    /// </summary>
    void OpenSelectRoleOK(bool bSuccess, object[] param)
    {
        GameObject go = UIManager.GetUIByUIInfo((int)UIDefine.UIID_CHARACTER_SELECT);
        if (go != null)
        {
            SelectRoleUILogic logic = CheckAndAddComp<SelectRoleUILogic>(go, true, null);

            if (logic != null)
            {
                logic.InitByCharList(param[0] as List<CharListUnit>);
            }
        }

        UIManager.CloseUI(UIInfo.Login);
    }

    //当服务器列表中上限已登陆角色的时候调用该方法对该服务器进行模式变化
    void UpdateAccountList(List<OwnedAccountData> lst)
    {
        // A null or empty list returns early, so the previous owned-account list stays in place.
        if(null == lst || lst.Count == 0)
            return;

        m_lstOwnedAccount.Clear();
        m_lstOwnedAccount.AddRange(lst);

        // The owned-server list is rebuilt here only while the server panel and that tab are
        // visible; otherwise OnClickSelectedServerButton rebuilds it when the panel opens.
        if (m_serverMount.activeSelf && m_RecommendServerPanel.activeSelf)
        {
            InitRecommendServerList();
        }

        // Checks whether the last chosen server's WorldId matches any owned character.
        int nSelectIdx = PlayerPreferenceData.LastServer;
        bool bInList = false;
        Tab_fwqlist selectedServerInfo = m_lstServer.Find(a => a.Id == nSelectIdx);
        if (null != selectedServerInfo)
        {
            for (int i = 0; i < m_lstOwnedAccount.Count; ++i)
            {
                if (m_lstOwnedAccount[i].nServerId == selectedServerInfo.WorldId)
                {
                    bInList = true;
                    break;
                }
            }
        }

        // 当前选择的区已经人满
        if (!bInList)
        {
            // If none matches, the same index is looked up in SecServerList. When an owned
            // character is on that alternate row's WorldId, the selection display is pointed at
            // that row, and OnClickEnetrGame later picks it up through m_ServerList.
            Dictionary<int, Tab_fwqlist> dict = GameManager.Instance.LoginInfo.SecServerList;
            Tab_fwqlist secTabSelected = null;

            if (null != dict && dict.TryGetValue(nSelectIdx, out secTabSelected))
            {
                for (int i = 0; i < m_lstOwnedAccount.Count; ++i)
                {
                    if (m_lstOwnedAccount[i].nServerId == secTabSelected.WorldId)
                    {
                        m_selectedServerObj.ServerIP = secTabSelected.Ip;
                        m_selectedServerObj.ServerName = secTabSelected.ServerName;
                        m_selectedServerObj.IndexNumber = nSelectIdx;

                        m_selectedServerObj.m_stateIcon.spriteName = m_ServerState[secTabSelected.ServerState];
                        m_selectedServerObj.m_ServerList = secTabSelected;

                        if (secTabSelected.ServerStartTime != -1)
                        {
                            if (GetNowTime() < secTabSelected.ServerStartTime)
                            {
                                // An alternate server that is not yet open gets the sprite at
                                // index 3 of m_ServerState in place of its normal state.
                                m_selectedServerObj.m_stateIcon.spriteName = m_ServerState[3];
                            }
                        }
                        // Only the first matching owned character is used.
                        break;
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Every subscription here has a matching removal in OnDisable, so these handlers run only
    /// while the login UI is enabled; the owned-account event is also registered as resident with
    /// CEventManager.
    /// </summary>
    public override void OnEnable()
    {
        GfxLogicBrige.GfxEventManager.RegisterEvent<string>(GfxEventType.GET_SDKLOGIN_SUCCESS, SDKLoginSuccess); // sdk先进入的成功登陆
        GfxLogicBrige.GfxEventManager.RegisterEvent<string>(GfxEventType.GET_SDKLOGIN_FAIL, SDKLoginFail);
        GfxLogicBrige.GfxEventManager.RegisterEvent<string>(GfxEventType.GET_IF_UNLOCK_INFO_RESULT, SDKLoginUserRealNameInfoWithUserType);
        CEventManager.Instance.RegisterEvent<List<OwnedAccountData>>(EEventType.Event_UpdateOwnedAccountList, UpdateAccountList);
        GfxLogicBrige.GfxEventManager.RegisterEvent<string>(GfxEventType.REQUEST_REALNAME_INFO_SUCCESS, OnRequestRealNameInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OnClosePlacardUI, OnClosePlacardUI);        // 暂时用来解决第一次登录的隐私服务协议阅读提示框的弹出时机问题
        CEventManager.Instance.RegisterEvent(EEventType.Event_StartSDKLogin, StartSDKLogin);
        CEventManager.Instance.AddResidentEventList(EEventType.Event_UpdateOwnedAccountList);
        GfxLogicBrige.GfxEventManager.RegisterEvent(GfxEventType.SWITCH_ACCOUNT_SYSTEM, SwitchAccountSystem); // 有些渠道sdk初始化后就会直接获取token了，要区分对待
        GfxLogicBrige.GfxEventManager.RegisterEvent(GfxEventType.HIDE_LOGIN_TIP, HideLoginTip);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseServerUI, OnCloseServerListPanelFinished);
    }
    public override void OnDisable()
    {
        GfxLogicBrige.GfxEventManager.UnRegisterEvent<string>(GfxEventType.GET_SDKLOGIN_SUCCESS, SDKLoginSuccess);
        GfxLogicBrige.GfxEventManager.UnRegisterEvent<string>(GfxEventType.GET_SDKLOGIN_FAIL, SDKLoginFail);
        GfxLogicBrige.GfxEventManager.UnRegisterEvent<string>(GfxEventType.GET_IF_UNLOCK_INFO_RESULT, SDKLoginUserRealNameInfoWithUserType);
        CEventManager.Instance.UnRegisterEvent<List<OwnedAccountData>>(EEventType.Event_UpdateOwnedAccountList, UpdateAccountList);
        GfxLogicBrige.GfxEventManager.UnRegisterEvent<string>(GfxEventType.REQUEST_REALNAME_INFO_SUCCESS, OnRequestRealNameInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OnClosePlacardUI, OnClosePlacardUI);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_StartSDKLogin, StartSDKLogin);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseServerUI, OnCloseServerListPanelFinished);
        GfxLogicBrige.GfxEventManager.UnRegisterEvent(GfxEventType.SWITCH_ACCOUNT_SYSTEM, SwitchAccountSystem);
        GfxLogicBrige.GfxEventManager.UnRegisterEvent(GfxEventType.HIDE_LOGIN_TIP, HideLoginTip);
        // Besides removing the handlers, disabling stops the video player.
        videoPlayerControl.EndVideoPlayer();
    }

    void OnClosePlacardUI()
    {
        // The first panel is shown only when the privacy policy may be shown on this device and
        // this is the player's first login.
        if (AndroidVersionAdpt.IsCanShowPrivacyPolicy() && PlayerPreferenceData.IsFirstLogin)
        {
            ShowFirstPanel();
        }
    }

    /// <summary>
    /// 获取游戏开始时的nowtime  年月日时分 如：1806051640
    /// </summary>
    /// <returns></returns>
    long GetNowTime()
    {
        System.DateTime d = ServerTimeHelper.GetCurDateTime();
        // Packs the server's current time into a long as YYMMDDhhmm: the two-digit year times
        // 100000000, month times 1000000, day times 10000, hour times 100, plus minute. For
        // example, month 6 adds 6000000 and hour 16 adds 1600, so the digits line up with
        // ServerStartTime values for a direct comparison.
        long ret = d.Year % 100 * (long)100000000
                    + d.Month * 1000000
                    + d.Day * 10000
                    + d.Hour * 100
                    + d.Minute;
        return ret;
    }

    /// <summary>
    /// 获取服务器开始时间的 年月日时分 如：1806051640
    /// </summary>
    /// <param name="nServerStartTime"></param>
    /// <returns></returns>
    string GetOpenTime(long nServerStartTime)
    {
        // Returns an empty string once the time has been reached. Otherwise it takes the digit
        // pairs back out by modulo and division (for example, nServerStartTime % 10000 / 100 gives
        // the hour) and formats them as MM-dd HH:mm, padding values below 10 with a leading zero.
        if (GetNowTime() < nServerStartTime)
        {
            long month = nServerStartTime % 100000000 / 1000000;
            long day = nServerStartTime % 1000000 / 10000;
            long hour = nServerStartTime % 10000 / 100;
            long minute = nServerStartTime % 100;

            // The builder comes from MyStrBuilder and is recycled right after ToString, so it must
            // not be touched after Recycle.
            StringBuilder sb = MyStrBuilder.Get();
            if (month < 10)
            {
                sb.Append("0");
            }
            sb.Append(month);
            sb.Append("-");
            if (day < 10)
            {
                sb.Append("0");
            }
            sb.Append(day);
            sb.Append(" ");
            if (hour < 10)
            {
                sb.Append("0");
            }
            sb.Append(hour);
            sb.Append(":");
            if (minute < 10)
            {
                sb.Append("0");
            }
            sb.Append(minute);
            string info = sb.ToString();
            MyStrBuilder.Recycle(sb);

            return info;
        }
        return string.Empty;
    }
}
