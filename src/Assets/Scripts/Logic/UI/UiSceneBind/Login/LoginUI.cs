/*
 * Drives the login screen: Start fills the version labels, copies the Tab_fwqlist table into
 * m_lstServer, picks a default server and builds the notice panel. It then either starts the
 * channel SDK login or, in the editor or with custom accounts, calls SDKLoginSuccess directly. The
 * server data feeds three views that all write the player's choice into m_selectedServerObj: range
 * buttons in m_CommonServerGrid, the paged list grid, and a grid of the player's existing
 * characters. Update waits for a network connection, builds Msg_CS_Ask_Login once per connection
 * through NetworkSystem.IsSendLogin, and sends it on a thread-pool thread. Agreement and age-tip
 * panels load lazily, and OnDestroy releases them with the cached atlases and textures.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Shark;
using UnityEngine.Networking;
using System.Threading;

public partial class LoginUI : ComponentBase
{
    /// <summary>
    /// Unity entry point that sets up the whole screen; the server list calls must run in the order
    /// shown, because the selected-server and range buttons read m_lstServer, which InitServerList
    /// fills.
    /// </summary>
    void Start()
    {
        SwitchAccountSystem();
        EngineVersionLabel.text += Application.unityVersion.ToString();
		// Build flags are prepended in reverse order of the checks, so hotfix plus encrypted
		// bundles gives "EV", and all four flags give "oTEV".
		string pfx = string.Empty;
        if (EnvUtils.IsHotFix())
        {
            pfx += "V";
        }
        if (Utils.IsEncryAB())
        {
            pfx = "E" + pfx;
        }
        if (Utils.IsTiShenFu())
        {
            pfx = "T" + pfx;
        }
        if (Utils.IsObfucateCode())
        {
            pfx = "o" + pfx;
        }
        ProductVersionLabel.text += ChanConnector.GetChannelId() + "_" + pfx + GfxLogicBrige.Instance.GameVersion;
		Utils.IsEncryAB();
        // Reports load time in milliseconds since game start, e.g. 2.5 seconds of Time.time past
        // GameStartTime is reported as 2500.
        ChanConnector.onFinishLoaded((int)((Time.time - GfxLogicBrige.Instance.GameStartTime) * 1000));

        GameManager.gameManager.m_LoginData.AccData.m_bIsSavedAccount = false;
        InitServerList();
        InitSelectedServerButton();
        InitCommonServerBtn();

        GameObject parent = GameObject.Find("UI Root/PopUIRoot");

        // 加入需要播放的公告相关信息
        m_GOPlacard = NGUITools.AddChild(parent, m_ResPlaCard, false);
        m_PlacardComponentBase = CheckAndAddComp<PlacardUI>(m_GOPlacard);

        // The notice panel is created hidden at a fixed depth and only shown later by
        // ShowPlacardPanel through the pop animation.
        m_GOPlacard.GetComponent<UIPanel>().depth = 202;
        m_GOPlacard.SetActive(false);
        m_afterYYBSDKLoginPanel.SetActive(true);

        InitEffects();

        // Editor and custom-account builds skip the SDK and go straight to the success path with
        // an empty argument. On devices, an earlier SDK login (ChanConnector.s_IsLogined) skips a
        // second StartLogin and fetches the account directly.
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsCustomAccout())
        {
            SDKLoginSuccess(string.Empty);
        }
        else
        {
            if (!ChanConnector.s_IsLogined)
                StartSDKLogin();
            else
            {
                AccountInfo.StartGetAccount();
                if (GfxLogicBrige.Instance.IsAutoGongGao())//审核阶段不显示公告
                {
                    ShowPlacardPanel();
                }
            }
        }

        GameStatics.DeviceActivationMonitor(330);

        m_ClickSprite.SetActive(PlayerPreferenceData.IsAgreeGameAgreement);//设置协议界面
        InitPrivacyAndPolicy();
        // On the channel that AndroidVersionAdpt flags, an extra policy text is appended to the
        // privacy policy before it is split into lines below.
        if (AndroidVersionAdpt.Is_LENOVO_Channel())
        {
            realPrivacyPolicy = PrivacyPolicy + LenovoPrivacyPolicy;
        }
        else
        {
            realPrivacyPolicy = PrivacyPolicy;
        }
        
        // Each agreement text is split on newline into the line arrays later passed to
        // ShowAgreement.
        m_GameAgreement = UserPolicy.Split('\n');
        m_GameAgreement2 = realPrivacyPolicy.Split('\n');
        if (!ClientCfg.MyClientCfg.IsFormal())
        {
            GameManager.gameManager.PreLoadMgr.ShowFrame(false);
        }
        GameManager.gameManager.PlayerDataPool.LogInFirstRechargeRedPoint=true;//第一次进入开启首充红点
        GameManager.gameManager.PlayerDataPool.LogInBiMaiRedPoint = true;
        GameManager.gameManager.PlayerDataPool.LogInZhenChongQuanRedPoint = true;
    }

    /// <summary>
    /// Re-fetches the server list from the CDN, but only once the call count reaches 10. iCount is
    /// never reset here, so every later call also fetches unless a download is already in flight,
    /// which IsInGetSvrLst prevents.
    /// </summary>
    void ReloadServerLst()
    {
        if (IsInGetSvrLst)
        {
            return;
        }

        ++iCount;
        if (iCount >= 10)
        {
            AttributeList attrLst = GetAttrList();
            if (null != attrLst.m_lstGameObj[41])
            {
                attrLst.m_lstGameObj[41].SetActive(true);
            }

            IsInGetSvrLst = true;
            string strUrl = URLConfig.Instance.GetCDNURL()
            + "/Formal/dev"
            + URLConfig.Instance.SvrLstURL;

            // On success with a non-empty body, the table is cleared and reloaded. The same three
            // Init calls used in Start then rebuild every server view from it. An error or empty
            // body leaves the old list untouched.
            StartCoroutineManager.inst.StartCoroutine(DownloadHelper.GetCDNWWW(strUrl, (www) =>
            {
                IsInGetSvrLst = false;
                if (string.IsNullOrEmpty(www.error))
                {
                    if (!string.IsNullOrEmpty(www.downloadHandler.text))
                    {
                        DataInstance<Tab_fwqlist>.Instance.GetData().Clear();
                        DataInstance<Tab_fwqlist>.Instance.Load(www.downloadHandler.text);

                        InitServerList();
                        InitSelectedServerButton();
                        InitCommonServerBtn();

                        attrLst.m_lstGameObj[39].SetActive(false);
                        m_serverMount.SetActive(false);
                    }
                }
            }));
        }
    }

    /// <summary>
    /// Records the click time in fLastClickTime2 and hands control to the channel SDK. The SDK is
    /// expected to come back through SDKLoginSuccess; the editor and custom accounts never reach
    /// the SDK here.
    /// </summary>
    void StartSDKLogin()
    {
        QKDot.Instance.RecordDot("SDKInit");
        fLastClickTime2 = Time.time;
        if (!EnvUtils.IsUnity_Editor() && !EnvUtils.IsCustomAccout())
        {
            SdkEvent.DotShuShuTrack("SDK_LoginStart", "");
            ChanConnector.StartLogin();//----SDKLoginSuccess
        }
    }

    void ShowGongGao()
    {

    }

    void InitEffects()
    {

    }

    Games.LogicObj.Obj_MainPlayer MainPlayer
    {
        get { return Singleton<ObjManager>.GetInstance().MainPlayer; }
    }

    public void ShowPlacardBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        ShowPlacardPanel();
    }

    /// <summary>
    /// On an iOS build where IsTiShenFu is set, the notice panel is never shown.
    /// </summary>
    void ShowPlacardPanel()
    {
        if (!IsIOSAndTiShen())
        {
            int animationPopNum = 1;
            UIAnimationUtil.AddPopUIAnimation(animationPopNum, m_GOPlacard, false, null, null);
        }
    }


    /// <summary>
    /// Hides any lazily created sub-panels, destroys the notice panel, and stops the scene music.
    /// For each cached atlas task, the bundle's lifetime values are set to 1 before the dictionary
    /// is dropped. Cached textures are destroyed outright.
    /// </summary>
    public override void OnDestroy ()
    {
        if(mAgeMsgTip!=null)
        {
            mAgeMsgTip.Show(false);
        }
        if(mUserProlicyUI!=null)
        {
            mUserProlicyUI.Show(false);
        }

        if (null != m_SvrTitleCfg)
        {
            m_SvrTitleCfg.Clear();
            m_SvrTitleCfg = null;
        }

        UnityEngine.Object.Destroy(m_GOPlacard);

        if (null != m_AtlasDict)
        {
            foreach (var key in m_AtlasDict.Keys)
            {
                PreloadRsTask task = m_AtlasDict[key];
                task.m_ABLoader.bundleInfo.ResetChildLifeTimeAfterPreload(1);
                task.m_ABLoader.bundleInfo.minLifeTime = 1;
            }
            m_AtlasDict.Clear();
            m_AtlasDict = null;
        }

        if (null != m_TexDict)
        {
            foreach (var key in m_TexDict.Keys)
            {
                UnityEngine.Object.DestroyObject(m_TexDict[key]);
            }
            m_TexDict.Clear();
            m_TexDict = null;
        }

        Utils.StopSceneMusic();
    }

    /// <summary>
    /// Two channel variants load their logo image from StreamingAssets; every other build just
    /// shows the logo object as authored.
    /// </summary>
    void SetLogo()
    {
        if (EnvUtils.IsLYZX() || Utils.IsLySZCX())
        {
            StartCoroutineManager.inst.StartCoroutine(LoadTexture());
        }
        else
        {
            logoObj.gameObject.SetActive(true);
        }
    }

    IEnumerator LoadTexture()
    {
        string logo = "chujian_unity_logo.png";

        if (EnvUtils.IsLYZX())
        {
            logo = "zx_logo.png";
        }
        else if (Utils.IsLySZCX())
        {
            logo= "logo_szcx.png";
        }
        else
        {
            logo = "logo.png";
        }

        string logoPath = Application.streamingAssetsPath;
        if (logoPath == "")
            logoPath = Application.dataPath + "/StreamingAssets/";
        logoPath = Path.Combine(logoPath, logo);
        if (!logoPath.Contains("://"))
            logoPath = "file://" + logoPath;

        UnityEngine.Debug.LogFormat("try load texture logo from {0}", logoPath);
        UnityWebRequest uwr = UnityWebRequestTexture.GetTexture(logoPath);
        yield return uwr.SendWebRequest();

        // The logo object stays hidden if the load fails; the request is disposed on both paths.
        if (string.IsNullOrEmpty(uwr.error))
        {

            UITexture uiTex = logoObj.GetComponent<UITexture>();
            logoObj.gameObject.SetActive(true);
            uiTex.mainTexture = DownloadHandlerTexture.GetContent(uwr);
        }
        uwr.Dispose();
    }

    /// <summary>
    /// Yields every frame until the player is playing, or until the videoPlayer reference becomes
    /// null or destroyed.
    /// </summary>
    IEnumerator WaitForVideoPlayer()
    {
        while (videoPlayerControl.videoPlayer && !videoPlayerControl.videoPlayer.isPlaying)
        {
            yield return new WaitForEndOfFrame();
        }
    }

    void ShowUserCenter()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        ChanConnector.ShowUserCenter();
    }

    void HideMessageTip()
    {
        m_MessageTips.HideAllLabel();
        m_MessageTips.SetRootObjActive(false);
    }

    /// <summary>
    /// Quits through an activity method on Android and through Application.Quit on iOS; other
    /// platforms do nothing.
    /// </summary>
    void SecondCancel()
    {
        if (EnvUtils.IsUNITY_ANDROID())
        {
            AndroidFuction.CallUnityPlayerActivityMethod<string>("quit");
        }
        else if (EnvUtils.IsUNITY_IOS())
        {
            Application.Quit();
        }
    }

    void SecondDefine()
    {
        UIChecker.SetActive(m_SecondPanel, false);
    }

    /// <summary>
    /// Accepting the first-run dialog clears IsFirstLogin and records agreement; cancelling records
    /// refusal but leaves IsFirstLogin unchanged.
    /// </summary>
    void FirstDefine()
    {
        UIChecker.SetActive(m_FirstPanel, false);
        PlayerPreferenceData.IsFirstLogin = false;
        SetGameArgeement(true);
    }

    void FirstCancelClick()
    {
        UIChecker.SetActive(m_FirstPanel, false);
        SetGameArgeement(false);
    }

    private void OnShowAgreement2BtnClick()
    {
        Application.OpenURL("https://www.gamestudio.example/bod/PrivacyPolicy.html");
    }

    private void OnShowAgreementBtnClick()
    {
        Application.OpenURL("https://www.gamestudio.example/bod/TermsofUse.html");
    }

    /// <summary>
    /// Reuses the agreement panel if it exists; otherwise loads its prefab asynchronously. The
    /// callback checks mUserProlicyUI again, so if two loads were queued before either finished,
    /// the later instance is destroyed and the first one is kept.
    /// </summary>
    void ShowAgreement(int contentType,string [] agreement)
    {
        if (mUserProlicyUI != null)
        {
            mUserProlicyUI.Init(contentType, agreement);
            mUserProlicyUI.Show(true);
        }
        else
        {
            var sb = MyStrBuilder.Get();
            sb.Append(UIManager.GetUIDir("Login/gameAgreementUI"));
            sb.Append("Login/gameAgreementUI");
            string gameagreeUI = sb.ToString();
            MyStrBuilder.Recycle(sb);

            PrefabLoadTask task = new PrefabLoadTask(gameagreeUI, (curItem, param1, param2, param3) =>
            {
                if (mUserProlicyUI != null)
                {
                    UnityEngine.Object.Destroy(curItem);
                }
                else
                {
                    mUserProlicyUI = CheckAndAddComp<UserProlicyUI>(curItem);
                    UIChecker.SetParent(mUserProlicyUI.gameObject, this.gameObject);
                    mUserProlicyUI.Init(contentType, agreement);
                    mUserProlicyUI.Show(true);
                }

            }, this.gameObject);
            GameManager.gameManager.ABManager.AddLoadTask(task);
        }
    }

    /// <summary>
    /// Toggles the stored agreement flag; SetGameArgeement keeps the check sprite and the saved
    /// preference in step.
    /// </summary>
    void OnAgreeBtnClick()
    {
        if (PlayerPreferenceData.IsAgreeGameAgreement == false)//checked
        {
            SetGameArgeement(true);
        }
        else
        {
            SetGameArgeement(false);
        }
    }

    void SetGameArgeement(bool flag)
    {
        m_ClickSprite.SetActive(flag);
        PlayerPreferenceData.IsAgreeGameAgreement = flag;

    }


    /// <summary>
    /// Looks up a link under the last touch position on the clicked label. Any non-empty link opens
    /// the same fixed page.
    /// </summary>
    public void OpenUrl(GameObject go)
    {
        UILabel label = go.GetComponent<UILabel>();
        Vector3 pos = UICamera.lastWorldPosition;

        var url = label.GetUrlAtPosition(pos);
        if (!string.IsNullOrEmpty(url))
        {
            Application.OpenURL("https://hd.lenovomm.com/activity01/privacy/index.html");
        }
       
    }

    /// <summary>
    /// 账号系统切换方式
    /// </summary>
    void SwitchAccountSystem()
    {
        // In editor or custom-account mode, an empty saved account is seeded with the current tick
        // count, so each fresh install gets a distinct name. That name is shown in the label and
        // its parent UIInput, and Update later reads the label back as the login account.
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsCustomAccout())
        {
            if(string.IsNullOrEmpty(PlayerPreferenceData.LastAccount))
            {
                PlayerPreferenceData.LastAccount = System.DateTime.Now.Ticks.ToString();
            }

            m_SelectAccountBtn.SetActive(true);
            m_lblAccount.text = PlayerPreferenceData.LastAccount;

            UIInput iInput = m_lblAccount.parent.GetComponent<UIInput>();
            if (null != iInput)
            {
                iInput.value = m_lblAccount.text;
            }
        }
        else
        {
            m_SelectAccountBtn.SetActive(false);
        }
    }

    /// <summary>
    /// vBegin and vEnd are 1-based and inclusive, and the end is clamped to the list size. For
    /// example, Begin 11 and End 20 with 15 servers shows indices 10 to 14. Pooled children are
    /// hidden first and reused by GetChild.
    /// </summary>
    void RefreshServerListview(int vBegin, int vEnd)
    {
        int i, j;
        m_serverListGrid.HideChildren(itemRoot02);
        GetNowTime();


        GameObject objNewChild = null;
        ServerItemProperty itemProperty = null;
        i = vBegin - 1;
        j = (vEnd > m_lstServer.Count) ? m_lstServer.Count : vEnd;

        for (; i < j; ++i)
        {
            objNewChild = m_serverListGrid.GetChild(itemRoot02, m_serverListItemObj);
            itemProperty = CheckAndAddComp<ServerItemProperty>(objNewChild);

            InitServerItemInfo(itemProperty, m_lstServer[i], m_CommonScrolView);
        }
        m_serverListGrid.Reposition();

        m_CommonScrolView.ResetPosition();
    }

    /// <summary>
    /// Searches the loaded table first, then the merged-server dictionary in LoginInfo. Returns
    /// null when neither holds the world id, and callers must handle that.
    /// </summary>
    Shark.Tab_fwqlist GetServerListLineByWorldId(int nWorldId)
    {
        List<Tab_fwqlist> fwqList = DataInstance<Tab_fwqlist>.Instance.ListData;
        for (int i = 0; i < fwqList.Count; ++i)
        {
            if (fwqList[i].WorldId == nWorldId)
            {
                return fwqList[i];
            }
        }

        // 2020.01.13 合服新逻辑
        var dict = GameManager.Instance.LoginInfo.SecServerList;
        if (dict != null)
        {
            foreach (var key in dict.Keys)
            {
                Tab_fwqlist proto = dict[key];
                if (proto.WorldId == nWorldId)
                {
                    return proto;
                }
            }
        }
        return null;
    }

    public void OnServerItemClick(GameObject serverGo)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        // Only the previously selected item is deselected, so exactly one list item shows as
        // selected.
        if (m_selectedServerItemProperty != null && m_selectedServerItemProperty != null)
        {
            m_selectedServerItemProperty.Selected = false;
        }
        m_selectedServerItemProperty = CheckAndAddComp<ServerItemProperty>(serverGo);
        m_selectedServerItemProperty.Selected = true;

        {
            m_selectedServerObj.ServerName = m_selectedServerItemProperty.ServerName;
            m_selectedServerObj.m_ServerList = m_selectedServerItemProperty.m_ServerList;
            m_selectedServerObj.ServerIP = m_selectedServerItemProperty.ServerIP;
            m_selectedServerObj.IndexNumber = m_selectedServerItemProperty.IndexNumber;
            m_selectedServerObj.m_stateIcon.spriteName = m_selectedServerItemProperty.m_flag.spriteName;
        }
        // Character data is stored only when the server panel is open and the clicked item carries
        // an owned character, so choosing a plain server leaves the saved character unchanged.
        if (m_serverMount.activeSelf && m_selectedServerItemProperty.m_ownedAccountData != null)
        {
            PlayerPreferenceData.CurGuid = m_selectedServerItemProperty.m_ownedAccountData.lCharId;
            PlayerPreferenceData.RoleName = m_selectedServerItemProperty.m_ownedAccountData.charName;


            PlayerPreferenceData.LastLevel = m_selectedServerItemProperty.m_ownedAccountData.nLevel;
        }
        OnClickCloseServerButton();
    }

    /// <summary>
    /// Builds the two fixed buttons for last login and recommended first, then one range button per
    /// block of ten servers, newest block first.
    /// </summary>
    void InitCommonServerBtn()
    {
        m_CommonServerGrid.HideChildren(itemRoot01);

        // init 最近登录
        var objRecommendBtn = m_CommonServerGrid.gameObject.GetChild(itemRoot01, m_CommonServerBtn);
        m_RecommendBtn = objRecommendBtn;
        m_RecommendBtn.name = "LastLogin";
        var labRecomendText = StrDictionary.GetClientDictionaryString(1667009);
        m_RecommendBtn.transform.Find("Label").GetComponent<UILabel>().text = labRecomendText;
        m_RecommendBtn.transform.Find("Sprite").GetComponent<UISprite>().gameObject.transform.Find("Label").GetComponent<UILabel>().text = labRecomendText;
        UIEventListener.Get(m_RecommendBtn).onClick = RecommendServierBtnOnClick;

        // init 推荐
        var objTuiJianBtn = m_CommonServerGrid.gameObject.GetChild(itemRoot01, m_CommonServerBtn);
        m_TuiJianBtn = objTuiJianBtn;
        m_TuiJianBtn.name = "TuiJian";
        var labTuiJianText = StrDictionary.GetClientDictionaryString(1667010);
        m_TuiJianBtn.transform.Find("Label").GetComponent<UILabel>().text = labTuiJianText;
        m_TuiJianBtn.transform.Find("Sprite").GetComponent<UISprite>().gameObject.transform.Find("Label").GetComponent<UILabel>().text = labTuiJianText;
        UIEventListener.Get(m_TuiJianBtn).onClick = TuiJianServerBtnOnclick;

        if (m_lstServer.Count > 0)
        {
            // Worked example with 25 servers: iTotal is 3 and iIdx starts at 20, giving buttons
            // 21~30, 11~20 and 1~10. After each button, iIdx becomes Begin minus 11. When the
            // count is a multiple of ten, such as 30, the top button covers 31~40, and
            // RefreshServerListview clamps that range to empty.
            int iTotal = m_lstServer.Count / 10 + 1;
            int iIdx = (iTotal - 1) * 10;
            for (int i = iTotal - 1; i >= 0; --i)
            {
                string Names = (iIdx + 1).ToString() + "~" + ((i + 1) * 10).ToString() + StrDictionary.GetClientDictionaryString(1667011);
                GameObject objNewChild = m_CommonServerGrid.GetChild(itemRoot01, m_CommonServerBtn);
                CommonServerBtnInfo commpent = CheckAndAddComp<CommonServerBtnInfo>(objNewChild);
                commpent.Begin = iIdx + 1;
                commpent.End = (i + 1) * 10;
                iIdx = commpent.Begin - 11;
                UIDragScrollView UIDSV = objNewChild.GetComponent<UIDragScrollView>();
                if (UIDSV == null)
                {
                    UIDSV = objNewChild.AddComponent<UIDragScrollView>();
                }
                UIDSV.scrollView = m_BtnScrolView;
                objNewChild.transform.Find("Label").GetComponent<UILabel>().text = Names;
                objNewChild.transform.Find("Sprite").GetComponent<UISprite>().gameObject.transform.Find("Label").GetComponent<UILabel>().text = Names;
                UIEventListener.Get(objNewChild).onClick = CommomServerBtnOnClick;
            }
        }
        m_CommonServerGrid.Reposition();
    }
    void InitRecommendServerList()
    {
        if (m_lstOwnedAccount.Count > 0)
        {
            RefreshAllSreverListView();
        }
    }

    /// <summary>
    /// Picks a server index by weight, but only when GfxPlayerPrefsData has no saved account;
    /// otherwise it returns -1. The index is into the table's ListData, which matches m_lstServer
    /// because InitServerList copies it in order.
    /// </summary>
    int GetfwqIndex()
    {
        var bIsInitLastLogin = string.IsNullOrEmpty(GfxPlayerPrefsData.LastAccount);

        int randomIdx = -1;
        if (bIsInitLastLogin)
        {
            var vFwqLst = DataInstance<Tab_fwqlist>.Instance.ListData;
            int allWeight = 0;
            for (int i = 0; i < vFwqLst.Count; ++i)
            {
                var vFwq = vFwqLst[i];
                allWeight += vFwq.Weight;
            }

            // Example with weights 5, 3, 2: random falls in 1 to 10, and a 7 passes the running
            // sum 5 but not 8, so index 1 is chosen. Because random is at least 1, all-zero
            // weights never match and the result stays -1.
            int random = UnityEngine.Random.Range(1, allWeight + 1);
            LogModule.ErrorLog(string.Format("### InitServerList allWeight:{0}  random:{1}", allWeight, random));

            int temp = 0;
            for (int j = 0; j < vFwqLst.Count; j++)
            {
                temp += vFwqLst[j].Weight;
                if (random <= temp)
                {
                    randomIdx = j;
                    break;
                }
            }
        }

        return randomIdx;
    }

    /// <summary>
    /// Picks the default server. A weighted random pick wins if one exists. Otherwise the saved
    /// LastServer id is looked up, and on a first login a random recommended server is chosen
    /// instead.
    /// </summary>
    void InitSelectedServerButton()
    {
        if (m_lstServer.Count > 0)
        {
            int nIdx = PlayerPreferenceData.LastServer;
            int randomIdx = GetfwqIndex();

            if (randomIdx != -1)
            {
                nIdx = randomIdx;
            }
            else
            {
                nIdx = m_lstServer.FindIndex(a => a.Id == nIdx);

                // The loop stops before the last entry, which is kept as the fallback when no
                // earlier entry has IsTuiJian set.
                if (!PlayerPreferenceData.HaveLogin)//第一次登陆
                {
                    nIdx = -1;
                    List<int> arr = new List<int>();
                    for (int i = 0; i < m_lstServer.Count - 1; i++)//排除维护服
                    {
                        if (m_lstServer[i].IsTuiJian == 1)
                        {
                            arr.Add(i);
                        }
                    }
                    int ridx = RandomHelper.Instance.Range(0, arr.Count);
                    if (ridx >= 0 && ridx < arr.Count)
                        nIdx = arr[ridx];
                    if (nIdx == -1)
                        nIdx = m_lstServer.Count - 1;//维护服
                }
            }

            // Any index still out of range, including -1 from a failed FindIndex, falls back to
            // the first server.
            nIdx = nIdx < m_lstServer.Count && nIdx >= 0 ? nIdx : 0;

            var vProto = m_lstServer[nIdx];
            m_selectedServerObj.ServerIP = vProto.Ip;
            m_selectedServerObj.ServerName = vProto.ServerName;
            m_selectedServerObj.IndexNumber = vProto.Id;
            m_selectedServerObj.m_stateIcon.spriteName = m_ServerState[vProto.ServerState];
            m_selectedServerObj.m_ServerList = m_lstServer[nIdx];


            // A ServerStartTime of -1 means no opening time is set. A start time still in the
            // future overrides the state icon with m_ServerState[3].
            if (vProto.ServerStartTime != -1 && GetNowTime() < vProto.ServerStartTime)
            {
                m_selectedServerObj.m_stateIcon.spriteName = m_ServerState[3];
            }
        }
    }

    /// <summary>
    /// Fills the character grid from m_lstOwnedAccount in reverse order, so the last entry appears
    /// first. Each item links to its server row when one is found; otherwise server fields stay
    /// unset.
    /// </summary>
    public void RefreshAllSreverListView()
    {
        m_RecommendServerGrid.HideChildren(itemRoot03);

        // add last login role
        var vOwnedAccountCount = m_lstOwnedAccount.Count;
        for (var i = vOwnedAccountCount - 1; i >= 0; i--)
        {
            GameObject objNewChild = m_RecommendServerGrid.GetChild(itemRoot03, m_serverListItemObj);
            ServerItemProperty itemServerProperty = CheckAndAddComp<ServerItemProperty>(objNewChild);
            itemServerProperty.Selected = false;
            itemServerProperty.m_roleInfoContainer.gameObject.SetActive(true);
            itemServerProperty.m_roleNameLabel.text = m_lstOwnedAccount[i].charName;

            // Levels above 350 show the extra icon and display only the excess, e.g. level 360
            // shows as 10.
            if (m_lstOwnedAccount[i].nLevel > 350)
            {
                itemServerProperty.m_dianFengIcon.gameObject.SetActive(true);
                itemServerProperty.m_roleLevelLabel.text = "[00000000]Lvv[-]" + (m_lstOwnedAccount[i].nLevel - 350);
            }
            else
            {
                itemServerProperty.m_dianFengIcon.gameObject.SetActive(false);
                itemServerProperty.m_roleLevelLabel.text = " Lv." + m_lstOwnedAccount[i].nLevel;
            }

            itemServerProperty.m_faceContainer.SetActive(true);//open person image
            Shark.Tab_fwqlist vProto = GetServerListLineByWorldId(m_lstOwnedAccount[i].nServerId);

            itemServerProperty.IsOwnedAccountPage = true;
            itemServerProperty.m_ownedAccountData = m_lstOwnedAccount[i];

            if (vProto != null)
            {
                itemServerProperty.ServerIP = vProto.Ip;
                itemServerProperty.m_ServerList = vProto;
                itemServerProperty.ServerName = vProto.ServerName;
                itemServerProperty.SetServerNameInPlayerInfo(true);
                itemServerProperty.IndexNumber = vProto.Id;
                itemServerProperty.m_flag.spriteName = m_ServerState[vProto.ServerState];

                if (vProto.ServerStartTime != -1 && GetNowTime() < vProto.ServerStartTime)
                {
                    itemServerProperty.m_flag.spriteName = m_ServerState[3];
                }
            }

            string imageSpriteName = "touxiang_icon_";
            // The school id is rounded down to tens and sex is appended with a leading zero, e.g.
            // nMenPai 23 and sex 1 give "touxiang_icon_20_01".
            imageSpriteName += (m_lstOwnedAccount[i].nMenPai / 10 * 10).ToString();
            imageSpriteName = imageSpriteName + ("_0" + m_lstOwnedAccount[i].sex);

            itemServerProperty.m_faceIconSprite.spriteName = imageSpriteName;


            var UIDSV = objNewChild.GetComponent<UIDragScrollView>();
            if (UIDSV == null)
            {
                UIDSV = objNewChild.AddComponent<UIDragScrollView>();
            }

            UIDSV.scrollView = m_RecommendScrolView;

            UIEventListener.Get(objNewChild.gameObject).onClick = OnServerItemClick;
        }

        m_RecommendServerGrid.Reposition();
        m_RecommendScrolView.ResetPosition();
    }



    /// <summary>
    /// Copies the loaded table into m_lstServer, so the views index a list separate from the table
    /// object.
    /// </summary>
    void InitServerList()
    {
        var lstProto = DataInstance<Tab_fwqlist>.Instance.ListData;

        m_lstServer.Clear();
        for (int i = 0; i < lstProto.Count; i++)
        {
            m_lstServer.Add(lstProto[i]);
        }

        SdkEvent.DotShuShuTrack("OnGetServerList", "");
    }

    public override void Update()
    {
        // The body sets IsSendLogin, so it runs at most once per Update and only while connected.
        // Whatever resets IsSendLogin decides when a new login is sent.
        while (Shark.NetWorkHelper.Instance.IsConnected && !Shark.NetworkSystem.Instance.IsSendLogin)
        {
            ChanConnector.CustomizedEvent("LoginUI.Msg_CS_Ask_Login", "", "");
            UnityEngine.Debug.Log("### Msg_CS_Ask_Login .........");
            Shark.NetworkSystem.Instance.IsSendLogin = true;
            GameManager.gameManager.PlayerDataPool.LoginTime = Shark.ServerTimeHelper.CurServerTime;
            Shark.Msg_CS_Ask_Login msg = new Shark.Msg_CS_Ask_Login();
            LoginData loginData = GameManager.gameManager.LoginInfo;

            // In editor or custom-account mode, the typed label becomes the saved and sent
            // account.
            if (EnvUtils.IsUnity_Editor() || EnvUtils.IsCustomAccout())
            {
                PlayerPreferenceData.LastAccount = m_lblAccount.text;
                loginData.AccData.m_account = PlayerPreferenceData.LastAccount;
            }

            msg.strAccount = loginData.AccData.m_account;
            msg.channelId = loginData.AccData.m_nIdChannel;
            msg.strSign = loginData.AccData.m_strSign;
            msg.sessionId = loginData.AccData.m_strSession;
            msg.token = loginData.AccData.m_strToken;
            msg.verifyUrl = loginData.AccData.m_strVerifyUrl;
            msg.channelData = loginData.AccData.m_strChannelData;
            msg.strGameId = loginData.AccData.m_strGameId;
            msg.strGameKey = loginData.AccData.m_strGameKey;
            msg.pf = loginData.AccData.m_pf;
            msg.pfKey = loginData.AccData.m_pfkey;
            msg.accessToken = loginData.AccData.m_accessToken; // msdk增加accessToken作为登录凭证
            msg.isYSDK = ChanConnector.IsYSDKChannel();
            msg.ysdkLoginType = loginData.AccData.ysdkLoginType;
            msg.IMEI = GameManager.gameManager.LoginInfo.AccData.m_strUmid;

            msg.DeviceSN = GfxLogicBrige.Instance.DeviceSN;
            msg.IDFA = GfxLogicBrige.Instance.Idfa;

            msg.sdkUserId = ChanConnector.GetChannelId();
            msg.Umid = GameManager.gameManager.LoginInfo.AccData.m_strUmid;
            msg.Language = Utils.GetLanguage2Int();

            if (Application.platform == RuntimePlatform.Android)
            {
                msg.strPlatform = "android";
                msg.deviceId = "3";
                msg.deviceName = "android device";
                msg.aosARMType = EnvUtils.IsIl2CPP_ARM64() ? 2 : 1;
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                msg.strPlatform = "iOS";
                msg.deviceId = "4";
                msg.deviceName = "iOS device";
            }
            else
            {
                msg.strPlatform = "other";
                msg.deviceId = "5";
                msg.deviceName = "other device";
            }

            msg.platformId = ChanConnector.GetPlatformEnName();
            msg.platformName = ChanConnector.GetPlatformCnName();
            msg.channelId2 = ChanConnector.GetChannelId();
            msg.channelName = ChanConnector.GetChannelName();
            msg.provinceId = "";
            msg.provinceName =  "";
            msg.cityId = "";
            msg.cityName =  "";
            msg.UnderAge = loginData.AccData.m_nUnderAge;
            msg.OAID = loginData.AccData.m_strOaid;
            msg.zxpi = loginData.AccData.m_CpdPi;
            msg.ustp = loginData.AccData.m_IsVisitor;

            if (EnvUtils.IsUnity_Editor())
            {
                msg.sdkUserId = "0";
                msg.sessionId = "";
            }


            // Shows the waiting tip before sending. The send itself runs on a thread-pool thread,
            // so the main thread does not block on the socket.
            ShowTip(true, DataInstance<Shark.Tab_StrDictionary>.Instance.GetDataById(99999995).StrDictionary);
            ThreadPool.QueueUserWorkItem(o =>
            {
                Shark.NetworkSystem.Instance.SendMessage(msg);
            });

        }
        // Hides the tip once showTime seconds have passed since ShowTip last set beginShowTime.
        if ((DateTime.Now - beginShowTime).TotalSeconds > showTime)
        {
            ShowTip(false);
        }
    }

    /// <summary>
    /// 根据服务器返回结果提示连接进度
    /// </summary>
    void ShowTip(bool IsShow,string tip="")
    {
        // Showing the tip restarts the timer that Update uses to hide it; hiding does not touch
        // the timer.
        UIChecker.SetActive(m_TipLabelGo, IsShow);
        if(IsShow)
        {
            beginShowTime = DateTime.Now;
            UIManager.SetLabel(m_TipLabel, tip);
        }
        
    }

    void HideLoginTip()
    {
        UIChecker.SetActive(m_TipLabelGo, false);
    }

    /// <summary>
    /// Plays the close animation; the callback then hides the mount and clears IsShowSvrLst.
    /// </summary>
    public void OnClickCloseServerButton()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        UIAnimationUtil.CommonCloseUI(m_serverMount, OnCloseServerListPanelFinished);
    }
    private void OnCloseServerListPanelFinished()
    {
        m_serverMount.SetActive(false);
        IsShowSvrLst = false;
    }

    /// <summary>
    /// Same lazy prefab pattern as ShowAgreement: reuse the panel if present, and destroy a late
    /// duplicate when a second load completes.
    /// </summary>
    void OnAgeBtnClicked()
    {

        if (mAgeMsgTip != null)
        {
            mAgeMsgTip.Show(true);
            return;
        }
        var sb = MyStrBuilder.Get();
        sb.Append(UIManager.GetUIDir("Login/AgeTip"));
        sb.Append("Login/AgeTip");
        string gameagreeUI = sb.ToString();
        MyStrBuilder.Recycle(sb);

        PrefabLoadTask task = new PrefabLoadTask(gameagreeUI, delegate (GameObject curItem, object param1, object param2, object param3)
        {
            if (mAgeMsgTip != null)
            {
                UnityEngine.Object.Destroy(curItem);
            }
            else
            {
                mAgeMsgTip = CheckAndAddComp<AgeMsgTip>(curItem);
                UIChecker.SetParent(mAgeMsgTip.gameObject, this.gameObject);
                mAgeMsgTip.Show(true);
            }

        }, this.gameObject);
        GameManager.gameManager.ABManager.AddLoadTask(task);
    }

    bool IsIOSAndTiShen()
    {
        return GfxLogicBrige.Instance.IsTiShenFu() && EnvUtils.IsUNITY_IOS();
    }
}
