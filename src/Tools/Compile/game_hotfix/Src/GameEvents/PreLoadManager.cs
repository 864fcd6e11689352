/*
 * Schedules asset-bundle preloading for successive game stages: the login UI, character-select
 * models and effects, the main UI, skill and bloodline resources, and story animations. Each
 * method resolves resource paths from config tables through DataInstance lookups and passes them
 * to AddPreloadTask. AddPreloadTask creates a PreloadRsTask, registers it with ABManager only in
 * AB mode, and records it for LoadFinished. Some tasks are also kept in m_CacheUILstTask,
 * m_lstCharSelectTsk or m_lstMov. UnLoadCreatePreloadRes and UnLoadMov later use these lists to
 * shorten bundle lifetimes and then drop the tasks.
 */
using Shark;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

public class PreLoadManager
{
    public void ShowFrame(bool forceopen = false)
    {
        bool bshow = EnvUtils.IsCustomAccout() || EnvUtils.IsDEVELOPMENT_BUILD() || EnvUtils.IsUnity_Editor() || forceopen;
    }

    /// <summary>
    /// Creates all four task lists; every preload and unload method indexes them, so this must run
    /// before any of those methods.
    /// </summary>
    public PreLoadManager()
    {
        m_lstTask = new List<PreloadRsTask>();
        m_lstCharSelectTsk = new List<PreloadRsTask>();
        m_lstMov = new List<PreloadRsTask>();

        m_CacheUILstTask = new List<PreloadRsTask>();
    }

    public void DLBeforeLogin()
    {
        // The builder is pooled; the path string is taken before Recycle hands the builder back,
        // so later reuse of the pool cannot change it.
        StringBuilder strbuilder1 = MyStrBuilder.Get();
        {
            string uiName = "Login/LoginUI";
            strbuilder1.Append(UIManager.GetUIDir(uiName));
            strbuilder1.Append(uiName);
            string path = strbuilder1.ToString();

            MyStrBuilder.Recycle(strbuilder1);

            DLInBackground(path);
        }
    }

    /// <summary>
    /// Keeps the login UI task in m_CacheUILstTask so UnLoadCreatePreloadRes can shorten its bundle
    /// lifetime later; outside AB mode the stored entry is null.
    /// </summary>
    public void PrelaodBeforeLogin()
    {
        m_CacheUILstTask.Add(PreLoadLoginUI());
    }

    public void PreloadAfterLoadTb()
    {
        // Runs the login UI preload in the editor or on any non-WebGL build; WebGL builds outside
        // the editor skip it.
        if (EnvUtils.IsUnity_Editor() || !EnvUtils.IsUseWebGL())
        {
            PrelaodBeforeLogin();
        }
    }

    public void LoadRandomCreateRoleRes(bool onlypredl)
    {
        // The chosen id is stored in PlayerDataPool.CreatePlayerRandomId before that role's
        // character-select assets are requested; onlypredl limits this to background downloads.
        int randomid = RandomHelper.Instance.Range(1, 3);
        GameManager.gameManager.PlayerDataPool.CreatePlayerRandomId = randomid;
        if (randomid == 4)
        {
            PreloadCharSelect(randomid + 1, onlypredl);
        }
        else
        {
            PreloadCharSelect(randomid, onlypredl);
        }
    }

    public void PreloadbAterLogin()
    {
        // Caches the select-role UI task for later release, then preloads the create-player roles.
        m_CacheUILstTask.Add(PreLoadSelectRoleUI());
        LoadAllCreateRole();  //预加载所有可选职业
    }

    private void LoadAllCreateRole()
    {
        List<Tab_CreatePlayer> lstConfigInfo = DataInstance<Tab_CreatePlayer>.Instance.ListData;
        for (int i = 0; i < lstConfigInfo.Count; ++i)
        {
            Tab_CreatePlayer configInfo = lstConfigInfo[i];
            // Rows with ID above 100 are not preloaded here.
            if (configInfo.ID <= 100)
            {
                PreloadCharSelect(configInfo.ID);
            }
        }
    }

    public void DownloadInBackground()
    {
        PreloadbAterLogin();
        // PreloadCommonRes(true) returns at once, so only the after-login preloads take effect in
        // this call.
        PreloadCommonRes(true);
    }

    private void PreloadCommonRes(bool onlyPreDL = false)
    {
        // The onlyPreDL flag short-circuits, so PreloadPublicRes runs only from calls without it,
        // such as ExecuteAfterSelectRole.
        if (onlyPreDL) return;

        PreloadPublicRes();
    }

    private void PreloadPublicRes()
    {
    }

    public void DLInBackground(string relativePath)
    {
        string url = "Assets/BundleData/" + relativePath;
    }

    public void PreloadFirstScene()
    {
        PreLoadScene(10);   //预加载新手剧情场景

        //预加载第一次点击进来的CG动画剧情
        Tab_UIInfo ui = DataInstance<Tab_UIInfo>.Instance.GetDataById((int)UIDefine.UIID_STORYCG2);
        AddPreloadTask(UIManager.GetUIDir(ui.Path) + ui.Path, 5);
    }

    private void PreLoadScene(int sceneId)
    {
        string strPath = string.Empty;
        Tab_SceneClass sceneRes = DataInstance<Tab_SceneClass>.Instance.GetDataById(sceneId);
        if (sceneRes != null)
        {
            strPath = sceneRes.Path + "/" + sceneRes.ResName;
        }

        if (EnvUtils.IsUnity_Editor() && EnvUtils.IsEDITOR_CDN_ABMOD())
            Debug.Log("### PreloadFirstScene");
    }

    public void ExecuteAfterSelectRole()
    {
        PreloadCommonRes();
    }

    public GameObject GetPrefabInstGoFromMaindepPack(string assetPath)
    {
        // Takes the file name after the last '/', or the whole path when there is no '/', because
        // LastIndexOf then gives -1 and the substring starts at 0.
        string strPathArr = assetPath.Substring(assetPath.LastIndexOf("/") + 1);
        GameObject go = GameManager.gameManager.ABManager.GetAsset<GameObject>("Packs/" + "mainuidep", strPathArr);
        if (null != go)
        {
            //这里为了保持名字去除后面的（clone）
            go.name = strPathArr;
            return go;
        }
        // Null when the mainuidep pack holds no asset with that file name.
        return null;
    }

    public AudioClip GetMusicClipFromMusicPack(string assetpath)
    {
        // Uses the same file-name lookup as the mainuidep method, here in the music pack; the clip
        // is returned as found, possibly null.
        string resName = assetpath.Substring(assetpath.LastIndexOf("/") + 1);
        AudioClip clip = GameManager.gameManager.ABManager.GetAsset<AudioClip>("Packs/" + "music", resName);
        return clip;
    }

    public void PreloadInLoading()
    {
        // HaveLoadMainUI makes the main UI preload run once per manager; later loading screens
        // skip it.
        if (HaveLoadMainUI)
        {
            return;
        }
        PreLoadMainUI();
        HaveLoadMainUI = true;
    }

    public PreloadRsTask PreLoadLoginUI()
    {
        Tab_UIInfo ui = DataInstance<Tab_UIInfo>.Instance.GetDataById((int)UIDefine.UIID_LOGIN);
        PreloadRsTask task = AddPreloadTask(UIManager.GetUIDir(ui.Path) + ui.Path, 5);
        // In AB mode the task's loader is kept in loginLoader; outside AB mode the task is null
        // and loginLoader keeps its previous value.
        if (task != null) loginLoader = task.ABLoader;
        return task;
    }

    public PreloadRsTask PreLoadSelectRoleUI()
    {
        Tab_UIInfo ui = DataInstance<Tab_UIInfo>.Instance.GetDataById((int)UIDefine.UIID_CHARACTER_SELECT);
        return AddPreloadTask(UIManager.GetUIDir(ui.Path) + ui.Path, 30); //预加载
    }

    public void PreLoadMainUI(bool onlyPreDL = false)
    {
        //UIID不能直观的设置用于预加载的界面，改为硬编码，以后通过tab表中添加路径
        int[] uiArr = new int[] { (int)UIDefine.UIID_MAIN, (int)UIDefine.UIID_FUNCTIONGUIDE, (int)UIDefine.UIID_MININAVIGATION, (int)UIDefine.UIID_TARGETNAVIGATION, (int)UIDefine.UIID_MINI_CHAT_PANEL, (int)UIDefine.UIID_ACHIEVEMENT_UPGRADE, (int)UIDefine.UIID_DUNGEON_VOTE_1, (int)UIDefine.UIID_CG_SKIP };
        // Ids with no Tab_UIInfo row are skipped; each UI that is found is queued with lifetime
        // 360000, as are the extra panels and the effect below.
        foreach (int uiId in uiArr)
        {
            Tab_UIInfo ui = DataInstance<Tab_UIInfo>.Instance.GetDataById(uiId);

            if (ui != null)
            {
                AddPreloadTask(UIManager.GetUIDir(ui.Path) + ui.Path, 360000); //预加载
            }
        }

        //添加新手指引的时光特效面板
        {
            Tab_UIInfo ui = DataInstance<Tab_UIInfo>.Instance.GetDataById((int)UIDefine.UIID_FOCUS_FUNCTION);
            if (ui != null)
            {
                AddPreloadTask(UIManager.GetUIDir(ui.Path) + ui.Path, 360000); //预加载
            }
        }

        {
            Tab_UIInfo ui = DataInstance<Tab_UIInfo>.Instance.GetDataById(76);
            if (ui != null)
            {
                AddPreloadTask(UIManager.GetUIDir(ui.Path) + ui.Path, 360000); //预加载
            }
        }

        {
            //TimeSpace-Small-Leaf         fb_yswd_jinye001
            Tab_Effect effect = DataInstance<Tab_Effect>.Instance.GetDataById(304);
            if (effect != null)
            {
                //副本新手引导首次打开特效的资源
                AddPreloadTask(effect.Path, 360000);
            }
        }
    }

    public void PreloadLoadingBGTex(string path)
    {
        AddPreloadTask(path, 10); //加载图片
    }

    public void PreLoadLoadingEffectUI()
    {
        Tab_UIInfo ui = DataInstance<Tab_UIInfo>.Instance.GetDataById((int)UIDefine.UIID_LOADING);
        if (ui != null)
        {
            AddPreloadTask(UIManager.GetUIDir(ui.Path) + ui.Path, 10); //预加载展示界面
        }
    }

    public void PreloadAllSkillResouce()
    {
        // Resolves the occupation, then the role base, then the character model; a missing row at
        // any step stops all skill and bloodline preloading.
        Tab_OccupationBase occData = DataInstance<Tab_OccupationBase>.Instance.GetDataById(GameManager.Instance.PlayerDataPool.AttrData.MenPai);
        if (occData == null)
        {
            return;
        }

        Tab_RoleBaseAttr roleBase = DataInstance<Tab_RoleBaseAttr>.Instance.GetDataById(occData.RoleBaseId);
        if (roleBase == null)
        {
            return;
        }

        Tab_CharModel charMode = DataInstance<Tab_CharModel>.Instance.GetDataById(roleBase.CharModelID);
        if (charMode == null)
        {
            return;
        }

        // Each skill's start animation is resolved under the occupation model's AnimPath.
        for (int i = 0; i < occData.SkillList.Count; ++i)
        {
            PreloadSkillRelate(occData.SkillList[i], charMode.AnimPath);
        }

        // Integer division drops the last digit of MenPai, so MenPai 23 reads bloodline row 2.
        PreloadBloodProcess(GameManager.Instance.PlayerDataPool.AttrData.MenPai / 10, 360000);
    }

    //预加载职业动作
    private void PreloadSkillRelate(int nId, string strAnimPath)
    {
        Tab_SkillEx skillEx = DataInstance<Tab_SkillEx>.Instance.GetDataById(nId);
        if (skillEx == null)
        {
            // Nothing is queued when the skill row or its start animation is missing.
            return;
        }

        Tab_Animation atkAnim = DataInstance<Tab_Animation>.Instance.GetDataById(skillEx.SatrtMotionId);
        if (atkAnim == null)
        {
            return;
        }
        //预加载动画
        AddPreloadTask(strAnimPath + "/" + atkAnim.AinmName, 360000);

        //预加载广汉特效
        int occ = GameManager.Instance.PlayerDataPool.AttrData.MenPai / 10;
        // MenPai / 10 picks the branch. Values 1 and 2 use the animation's own effects and sound,
        // 3 uses the per-sex row, and any other value queues only the animation.
        if (occ == 1 || occ == 2)
        {
            for (int j = 0; j < atkAnim.StartEffectList.Count; ++j)
            {
                Tab_Effect effecit = DataInstance<Tab_Effect>.Instance.GetDataById(atkAnim.StartEffectList[j]);
                if (effecit != null)
                {
                    AddPreloadTask(effecit.Path, 360000);
                }
            }

            //预加载普攻音效
            Tab_Sounds sound = DataInstance<Tab_Sounds>.Instance.GetDataById(atkAnim.SoundID);

            if (sound != null)
            {
                AddPreloadTask(sound.FullPathName, 360000);
            }
        }
        else if (occ == 3)
        {
            //预加载曜煌特效
            Tab_SexDistinction distinctionTab = DataInstance<Tab_SexDistinction>.Instance.GetDataById(skillEx.SatrtMotionId);
            List<int> effectIds = null;
            int soundId = -1;

            // Only male or female values set effectIds and soundId; with any other Sex value no
            // effects are queued and soundId stays -1.
            if (GameManager.Instance.PlayerDataPool.AttrData.Sex == (uint)Sex.Sex_Male)
            {
                effectIds = distinctionTab.MaleStartEffectList;
                soundId = distinctionTab.MaleSoundID;
            }
            else if (GameManager.Instance.PlayerDataPool.AttrData.Sex == (uint)Sex.Sex_Female)
            {
                effectIds = distinctionTab.FemaleStartEffectList;
                soundId = distinctionTab.FemaleSoundID;
            }

            if (effectIds != null)
            {
                for (int j = 0; j < effectIds.Count; ++j)
                {
                    Tab_Effect effecit = DataInstance<Tab_Effect>.Instance.GetDataById(effectIds[j]);
                    if (effecit != null)
                    {
                        AddPreloadTask(effecit.Path, 360000);
                    }
                }
            }

            //预加载曜煌普攻音效
            Tab_Sounds sound = DataInstance<Tab_Sounds>.Instance.GetDataById(soundId);

            if (sound != null)
            {
                AddPreloadTask(sound.FullPathName, 360000);
            }
        }
    }

    public void UnLoadCreatePreloadRes()
    {
        // Lowers the bundle lifetimes of the cached login and select-role UI tasks and of every
        // character-select task, then empties both lists, so a second call changes nothing.
        for (int i = 0; i < m_CacheUILstTask.Count; ++i)
        {
            PreloadRsTask task = m_CacheUILstTask[i];
            // The null checks are needed because PreLoadLoginUI and PreLoadSelectRoleUI return
            // null outside AB mode, and their results are added without a check.
            if (task != null && task.ABLoader != null && task.ABLoader.bundleInfo != null)
            {
                task.ABLoader.bundleInfo.minLifeTime = 1f;
            }
        }
        m_CacheUILstTask.Clear();

        for (int i = 0; i < m_lstCharSelectTsk.Count; ++i)
        {
            // The task itself is not null-checked because PreloadCharSelect adds only non-null
            // tasks.
            if (m_lstCharSelectTsk[i].ABLoader != null && m_lstCharSelectTsk[i].ABLoader.bundleInfo != null)
            {
                m_lstCharSelectTsk[i].ABLoader.bundleInfo.minLifeTime = 5f;     //缩短生命周期，通过loading界面卸载
            }
        }
        m_lstCharSelectTsk.Clear();
    }

    /// <summary>
    /// Holds every task created by AddPreloadTask; LoadFinished scans it.
    /// </summary>
    private List<PreloadRsTask> m_lstTask = null;
    /// <summary>
    /// Character-select tasks, released by UnLoadCreatePreloadRes.
    /// </summary>
    private List<PreloadRsTask> m_lstCharSelectTsk = null;
    /// <summary>
    /// Login and select-role UI tasks; entries may be null.
    /// </summary>
    private List<PreloadRsTask> m_CacheUILstTask = null;

    public bool IsNewBorn = false;

    public bool LoadFinished()
    {
        // Starts true, so an empty list counts as finished; this is the case outside AB mode,
        // where no tasks are created.
        bool bLoadFinished = true;
        for (int i = 0; i < m_lstTask.Count; ++i)
        {
            if (!m_lstTask[i].Finished)
            {
                bLoadFinished = false;
                break;
            }
        }

        return bLoadFinished;
    }

    //PreloadRsTask:预加载会创建一个AB加载器，然后记录下生命周期和回调方法
    private PreloadRsTask AddPreloadTask(string strPath, int nLifeTime = 5)
    {
        PreloadRsTask task = null;

        // Outside AB mode nothing is queued and null is returned, so callers must check the result
        // before using the task.
        if (GameManager.gameManager.ABManager.IsABMod)
        {
            task = new PreloadRsTask(strPath, nLifeTime);
            GameManager.gameManager.ABManager.AddLoadTask(task);
            m_lstTask.Add(task);
        }

        return task;
    }

    public void PreloadEffectForAnim(int nAnimId, int nLifeTime = 5)
    {
        Tab_Animation anim = DataInstance<Tab_Animation>.Instance.GetDataById(nAnimId);
        if (anim != null)
        {
            for (int i = 0; i < anim.StartEffectList.Count; ++i)
            {
                Tab_Effect effect = DataInstance<Tab_Effect>.Instance.GetDataById(anim.StartEffectList[i]);
                if (effect != null)
                {
                    AddPreloadTask(effect.Path, nLifeTime);
                }
            }
        }
    }

    /// <summary>
    /// Loader of the most recent login UI preload task, set by PreLoadLoginUI.
    /// </summary>
    public AssetBundleLoader loginLoader = null;

    public void PreloadCharSelect(int nId, bool onlypredl = false)
    {
        // systemMemorySize is in megabytes; at 1300 MB or less, no character-select asset is
        // downloaded or queued.
        if (SystemInfo.systemMemorySize <= 1300)
        {
            //内存太小的不加载
            return;
        }

        Tab_CreatePlayer cfgInfo = DataInstance<Tab_CreatePlayer>.Instance.GetDataById(nId);
        if (cfgInfo == null)
        {
            return ;
        }

        PreloadRsTask prelodTask = null;

        Tab_CharModel charModel = DataInstance<Tab_CharModel>.Instance.GetDataById(cfgInfo.CharModelID);
        if (charModel != null)
        {
            // With onlypredl set, only a background download starts; no task is created, so
            // nothing is tracked for unloading.
            if (onlypredl)
            {
                DLInBackground(charModel.ResPath);
            }
            else
            {
                prelodTask = AddPreloadTask(charModel.ResPath, 600);
                if (prelodTask != null)
                {
                    m_lstCharSelectTsk.Add(prelodTask);
                }
            }    
        }

        Tab_Animation anim = DataInstance<Tab_Animation>.Instance.GetDataById(cfgInfo.ShowAniID);
        if (anim != null)
        {
            for (int i = 0; i < anim.StartEffectList.Count; ++i)
            {
                Tab_Effect effect = DataInstance<Tab_Effect>.Instance.GetDataById(anim.StartEffectList[i]);
                if (effect != null)
                {
                    if (onlypredl)
                    {
                        DLInBackground(effect.Path);
                        // The continue skips task creation for this effect.
                        continue;
                    }
                    prelodTask = AddPreloadTask(effect.Path, 600);
                    if (prelodTask != null)
                    {
                        m_lstCharSelectTsk.Add(prelodTask);
                    }
                }
            }
        }
    }

    public void PreloadTaoZhuang(int nId)
    {
        Tab_CreatePlayer cfgInfo = DataInstance<Tab_CreatePlayer>.Instance.GetDataById(nId);
        if (cfgInfo == null)
        {
            return;
        }

        // Only the TaoZhuang model is queued, with none of the show animation's effects.
        Tab_CharModel charModel = DataInstance<Tab_CharModel>.Instance.GetDataById(cfgInfo.TaoZhuangCharModelID);
        if (charModel != null)
        {
            AddPreloadTask(charModel.ResPath, 20);
        }
    }

    //预加载血脉模型
    private void PreloadBloodProcess(int nId, int nLiftTime)
    {
        Tab_BloodPossessedModel modelCfg = DataInstance<Tab_BloodPossessedModel>.Instance.GetDataById(nId);   //10/20/30
        Tab_CharModel charModel = null;
        Tab_Animation anim = null;

        if (modelCfg != null)
        {
            charModel = DataInstance<Tab_CharModel>.Instance.GetDataById(modelCfg.CharModelID);
            if (charModel != null)
            {
                // The model, animation effects, sound and both bloodline effects are all queued
                // with the caller's lifetime.
                AddPreloadTask(charModel.ResPath, nLiftTime);
            }

            Tab_Effect effect = null;
            //预加载血脉动作
            anim = DataInstance<Tab_Animation>.Instance.GetDataById(modelCfg.AnimID);
            if (anim != null)
            {
                for (int i = 0; i < anim.StartEffectList.Count; ++i)
                {
                    effect = DataInstance<Tab_Effect>.Instance.GetDataById(anim.StartEffectList[i]);
                    if (effect != null)
                    {
                        AddPreloadTask(effect.Path, nLiftTime);
                    }
                }

                Tab_Sounds sound = DataInstance<Tab_Sounds>.Instance.GetDataById(anim.SoundID);
                if (sound != null)
                {
                    AddPreloadTask(sound.FullPathName, nLiftTime);
                }
            }
            //预加载血脉特效
            effect = DataInstance<Tab_Effect>.Instance.GetDataById(modelCfg.EffectID);         //血脉特效
            if (effect != null)
            {
                AddPreloadTask(effect.Path, nLiftTime);
            }
            effect = DataInstance<Tab_Effect>.Instance.GetDataById(modelCfg.EndEffectID);       //血脉结束循环
            if (effect != null)
            {
                AddPreloadTask(effect.Path, nLiftTime);
            }

            // Skills are preloaded only when the bloodline model exists, because their animations
            // are resolved under its AnimPath.
            if (charModel != null)
            {
                for (int i = 0; i < modelCfg.SkillIDList.Count; ++i)
                {
                    PreloadSkillRelate(modelCfg.SkillIDList[i], charModel.AnimPath);
                }
            }
        }
    }

    public void PreloadMov(int id)
    {
        // Returns early when player data or inherit data is missing, or when MovStatu is above
        // zero.
        if (GameManager.gameManager.PlayerDataPool == null || GameManager.gameManager.PlayerDataPool.InheritData == null ||
            GameManager.gameManager.PlayerDataPool.InheritData.MovStatu > 0)
            return;

        Tab_StoryAnimation data = DataInstance<Tab_StoryAnimation>.Instance.GetDataById(id);
        if (data == null)
        {
            return;
        }

        // IsOccupationDiff selects the path form. For id 5 the plain form is
        // Prefab/Story/5/Sequence; with MenPai 21 and Sex 1 it becomes
        // Prefab/Story/5_21_01/Sequence.
        bool isSexDiff = data.IsOccupationDiff;
        string path;
        StringBuilder strbuilder = MyStrBuilder.Get();
        {
            if (!isSexDiff)
            {
                strbuilder.Append("Prefab/Story/");
                strbuilder.Append(id);
                strbuilder.Append("/Sequence");
            }
            else
            {
                strbuilder.Append("Prefab/Story/");
                strbuilder.Append(id);
                strbuilder.Append("_");
                strbuilder.Append(Singleton<ObjManager>.Instance.MainPlayer.MenPai);
                strbuilder.Append("_0");
                strbuilder.Append(GameManager.gameManager.PlayerDataPool.AttrData.Sex);
                strbuilder.Append("/Sequence");
            }
            path = strbuilder.ToString();
            MyStrBuilder.Recycle(strbuilder);
        }

        // Story tasks use lifetime -1 and stay in m_lstMov until UnLoadMov releases them.
        PreloadRsTask prelodTask = AddPreloadTask(path, -1);
        if (prelodTask != null)
        {
            m_lstMov.Add(prelodTask);
        }
    }

    //预加载角色出生两个动作资源
    public void PreloadNewbornRes()
    {
        int nMenpai = GameManager.Instance.PlayerDataPool.AttrData.MenPai;

        List<Tab_Preload> lstPreld = DataInstance<Tab_Preload>.Instance.ListData;
        Tab_Preload preload = null;

        for (int i = 0; i < lstPreld.Count; ++i)
        {
            preload = lstPreld[i];
            if (preload.IsNewborn)
            {
                // Rows set to BloodType.ALL match any player; other rows must equal the player's
                // MenPai.
                if (preload.MenPaiId == (int)BloodType.ALL || preload.MenPaiId == nMenpai)
                {
                    AddPreloadTask(preload.Path, 10);
                }
            }
        }
    }

    public void PreloadMountAnim(Tab_CharMount vMountInfo)
    {
        Tab_CharModel cm = DataInstance<Tab_CharModel>.Instance.GetDataById(vMountInfo.ModelId);
        // Only the UIShow animation under the mount model's AnimPath is queued, and only when both
        // rows exist.
        Tab_Animation anim = DataInstance<Tab_Animation>.Instance.GetDataById((int)ActionDefine.UIShow);
        if (null != cm && null != anim)
        {
            AddPreloadTask(cm.AnimPath + "/" + anim.AinmName, 10); //预加载
        }
    }

    public void UnLoadMov()
    {
        for (int i = 0; i < m_lstMov.Count; ++i)
        {
            if (m_lstMov[i].m_ABLoader != null && m_lstMov[i].m_ABLoader.bundleInfo != null)
            {
                // Child lifetimes are reset before the bundle's own minLifeTime is lowered; the
                // list is cleared afterwards.
                m_lstMov[i].m_ABLoader.bundleInfo.ResetChildLifeTimeAfterPreload(1);   
                m_lstMov[i].m_ABLoader.bundleInfo.minLifeTime = 1;
            }
        }
        m_lstMov.Clear();
    }
    /// <summary>
    /// Story animation tasks added by PreloadMov.
    /// </summary>
    private List<PreloadRsTask> m_lstMov = null;

    /// <summary>
    /// Set by PreloadInLoading once the main UI preload has been queued.
    /// </summary>
    private bool HaveLoadMainUI = false;
}
