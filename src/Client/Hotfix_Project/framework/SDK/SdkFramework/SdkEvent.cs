/*
 * Builds analytics payloads as LitJson objects and passes each one to ChanConnector.GameEvent,
 * tagging it with an sdk_event_type number taken from the private enum. Dot filters game events
 * through a whitelist. It fills role, server and currency fields through GetRoleData, and on some
 * events it also pushes ShuShu super properties and user properties. The ShuShu senders are gated
 * by CanUploadEvent. CanShowBind picks the channel code. Both read the last dot-separated number
 * of Application.version for the current platform. State shared across calls lives in
 * PlayerPreferenceData flags, which make the first_device_add track and the FirstCreateRole flag
 * happen once.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using LitJson;
using Shark;
using UnityEngine;

/// <summary>
/// Only static members, so every call reads the GameManager, ObjManager and PlayerPreferenceData
/// state current at that moment; no instance state is kept between calls.
/// </summary>
public class SdkEvent
{
    /// <summary>
    /// PARAM_ values are the field names that GetRoleData and DotCreatRole write into the role
    /// payload; changing one renames that field in every event that carries role data.
    /// </summary>
    public const string PARAM_SERVER_ID = "serverID"; // 游戏区服ID
    public const string PARAM_SERVER_NAME = "serverName"; // 服务器名字
    public const string PARAM_ROLE_ID = "roleID"; // 游戏角色 ID
    public const string PARAM_ROLE_NAME = "roleName";  // 角色名字
    public const string PARAM_ROLE_LEVEL = "roleLevel";  // 角色 等级
    public const string PARAM_VIP_LEVEL = "vipLevel";  // 角色 VIP等級
    public const string PARAM_CREATE_TIME = "roleCreateTime";    // 角色 创建是时间
    public const string PARAM_FIGHT_POWER = "rolePower"; // 角色 战斗力
    public const string PARAM_USER_BALANCE = "leftYuanBao"; // 角色 拥有元宝数目
    public const string PARAM_PART_NAME = "partyName"; // 角色 公会名
    public const string PARAM_PART_ID = "partyId";    // 角色 公会ID
    public const string PARAM_PART_SEX = "sex"; // 角色 性别

    /// <summary>
    /// Only the names listed in mDotEventDict get past the check in Dot(string).
    /// EVENT_SELECT_ROLE_SUCCESS, EVENT_USER_VIP_LEVELUP, EVENT_ROLENAME_CHANGE,
    /// EVENT_ROLE_FIREST_CREATE and EVENT_SYNC_COIN return early there without sending anything.
    /// </summary>
    public const string EVENT_CREATEROLE_SUCCESS = "EVENT_CREATEROLE_SUCCESS";      // 完成创建角色
    public const string EVENT_SELECT_ROLE_SUCCESS = "EVENT_SELECT_ROLE_SUCCESS";   // 选好角色
    public const string EVENT_ENTER_GAME = "EVENT_ENTER_GAME";          // 点击进入游戏
    public const string EVENT_USER_ROLE_LEVELUP = "EVENT_USER_ROLE_LEVELUP";       // 角色升级
    public const string EVENT_USER_VIP_LEVELUP = "EVENT_USER_VIP_LEVELUP";               // 角色VIP升级
    public const string EVENT_ROLENAME_CHANGE = "EVENT_ROLENAME_CHANGE";
    public const string EVENT_ROLE_FIREST_CREATE = "EVENT__ROLE_FIREST_CREATE";

    public const string EVENT_LOGOUT = "EVENT_LOGOUT";                     // 注销游戏
    public const string EVENT_EXIT = "EVENT_EXIT";                                 // 退出游戏
    public const string EVENT_SYNC_COIN = "EVENT_SYNC_COIN";                // 角色 拥有金钱数目/角色 拥有元宝数目

    #region 打点
    public const string EVENT_NAME_GAME_START = "EventGameStart"; // 首次安装启动
    public const string EVENT_NAME_INIT = "EventInit"; // 游戏初始化
    public const string EVENT_NAME_GAME_LOGIN = "EventGameLogin"; // 游戏登陆
    public const string EVENT_NAME_MISSION = "EventMission"; // 任务事件
    public const string EVENT_NAME_GET_LEVEL = "EventGetLevel"; // 升级事件
    public const string EVENT_NAME_GET_STORE_COIN = "EventGetStoreCoin"; // 获取虚拟币
    public const string EVENT_NAME_GET_GAME_COIN = "EventGetGameCoin"; // 获取游戏币
    public const string EVENT_NAME_GAME_RESUME = "EventGameResume"; // continue pauesd game
    public const string EVENT_NAME_PURCHASE_ITEM = "EventItemPurchase"; // 游戏内购买道具 
    public const string EVENT_NAME_USE_ITEM = "EventItemUse"; // 游戏内使用道具 
    public const string EVENT_NAME_REGISTRATION = "EventRegistration"; // 使用加入按键事件 
    public const string EVENT_NAME_ACTIVATED_APP = "fb_mobile_activate_app";
    public const string EVENT_NAME_SENDOPENID = "SendOpenIdToServer"; //同步openid到服务器
    public const string EVENT_NAME_CUSTOM = "SendCustomEvent";//自定义打点
    public const string EVENT_NAME_PURCHASE_START = "EventPurchaseStart"; //开始支付
    public const string EVENT_NAME_PURCHASE_CANCEL = "EventPurchaseCancel"; //取消支付
    public const string EVENT_NAME_PURCHASE_OK = "EventPurchaseOK"; //支付成功
    #endregion

    public const string EVENT_NAME_STORE_OPEN = "EventStoreOpen"; //商城系统打开
    public const string EVENT_NAME_CHAT = "EventChat"; //聊天
    public const string EVENT_NAME_GAMEMAIL = "EventGameMail";//游戏邮件
    public const string EVENT_NAME_GAMEMAIL_RECEIVE = "EventGameMailReceive";//游戏附件接受邮件
    public const string EVENT_NAME_SKILL_UP = "EventSkillUp"; //技能提升
    public const string EVENT_NAME_TEAM_CREATE = "EventTeamCreate"; //创建队伍
    public const string EVENT_NAME_TEAM_JOIN = "EventTeamJoin"; //申请入队
    public const string EVENT_NAME_TEAM_QUIT = "EventTeamQuit"; //所有的退队
    public const string EVENT_NAME_OPEN_BACKPACK = "EventBackPackOpen"; //打开背包
    public const string EVENT_NAME_ENTER_ACTIVITY = "EventActivityEnter"; //进入活动场景
    public const string EVENT_NAME_CHAT_OPEN = "EventChatOpen"; //打开聊天界面
    public const string EVENT_NAME_CHAT_OPEN_GUILD = "EventChatOpenGuild"; //打开公会聊天的界面
    public const string EVENT_NAME_COMBAT_POWER = "EventCombatPower";//战力监测--英雄装备战力打点
    public const string EVENT_NAME_GAME_USER_INFO = "EventGameUserInfo";//老玩家角色信息打点
    public const string EVENT_NAME_STORE_CLOSE = "EventStoreClose";//关闭商城界面
    public const string EVENT_NAME_GIFT_CODE = "EventGiftCode"; //礼品码兑换打点

    public const string EVENT_NAME_PATH_START = "EventPathStart"; //新手引导开始
    public const string EVENT_NAME_PATH_END = "EventPathEnd"; //新手引导结束
    public const string EVENT_NAME_STAGE_START = "EventStageStart"; //关卡开始（远征爬塔章节模式的关卡开始）
    public const string EVENT_NAME_STAGE_END = "EventStageEnd"; //关卡结束（远征爬塔章节模式的关卡结束）
    public const string EVENT_NAME_ITEM_GET = "EventItemGet"; //道具获得（任务奖励/关卡奖励）
    public const string EVENT_NAME_CS_OPEN = "EventCSOpen"; //客服打字界面打开
    public const string EVENT_NAME_CS_SEND = "EventCSSend"; //客服消息发送
    public const string EVENT_NAME_STAGE_QUICK_PASS = "EventStageQuickPass"; //进入关卡扫荡和正常流程中点击关卡系统
    public const string EVENT_NAME_TOOLLIST_TRACK_CLICK = "EventToollistTrackClick"; // 对接toolist，追踪点击
    public const string EVENT_NAME_RECEIVE_GIFTS = "EventReceiveGifts"; //领取有记录的礼物
    public const string EVENT_NAME_LEVEL_END = "EventLevelEnd"; // 关卡内统计从进入到成功和失败的时间
    public const string EVENT_NAME_LEVEL_START = "EventLevelStart";// 完成一个关卡流程
    public const string EVENT_NAME_LEVEL_UP = "EventLevelUp"; // 用户角色进行关卡升级
    public const string EVENT_NAME_UNLOCK_ACHIEVEMENT = "EventUnlockAchievement"; // 解锁成就记录
    public const string EVENT_NAME_JOIN_GROUP = "EventJoinGroup"; // 加入组队
    public const string EVENT_NAME_IN_APP_CLICK = "EventInAppClick"; // 应用内按钮点击事件
    public const string EVENT_NAME_JOIN_FRIENDS = "EventJoinFriends"; // 加入好友
    public const string EVENT_NAME_FANS_LIKE = "EventFansLike"; // 关注
    public const string EVENT_NAME_FANS_GIFT = "EventFansGift"; // 赠送礼物
    public const string EVENT_NAME_CREATE_GROUP = "EventCreateGroup"; // 创建群组
    public const string EVENT_NAME_ACTIVITY_START = "EventActivityStart";// 活动开始
    public const string EVENT_NAME_ACTIVITY_COMPLETE = "EventActivityComplete";// 活动完成
    public const string EVENT_NAME_SELECT_CONTENT = "EventSelectContent";// 任意推荐点击事件
    public const string EVENT_NAME_EXTEND_LEVEL_UP = "EventExtendLevelUp";// 其他角色等级升级
    public const string EVENT_NAME_REVENUE_PAY = "EventRevenuePay";// 获得商品支付
    public const string EVENT_NAME_ITEM_UNLOCK = "EventItemUnlock";// 获得道具记录
    public const string EVENT_NAME_IN_GAME = "EventInGame";// 游戏内事件
    public const string EVENT_NAME_TOOL_CLICK = "EventToolClick";// 工具点击
    public const string EVENT_NAME_BILLING = "EventBilling";// 客户端向服务器发起请求
    public const string EVENT_NAME_BILLINGSERVERBACK = "EventBillingServerBack";// 服务器返回充值信息
    public const string EVENT_NAME_BILLINGSENDINFO = "EventBillingSendParseInfo";// 将支付结果及其他信息发送服务器
    public const string EVENT_NAME_ACCOUNT_TRANSFER = "EventAccountTransfer"; // 账户转移事件
    public const string EVENT_NAME_ACCOUNT_BINDING = "EventAccountBinding"; // 账户绑定事件
    public const string EVENT_NAME_ACCOUNT_SWITCH = "EventAccountSwitch"; // 账户切换事件
    public const string EVENT_NAME_STACKEVENT = "EventStackEvent";//统计打点 
    public const string EVENT_NAME_DAILY_CHECK = "EventDailyCheck";//七日签到事件打点
    public const string EVENT_NAME_FIRST_PAY = "EventFirstPay";//至尊礼包点击弹出界面打点
    public const string EVENT_NAME_AFINFO = "EventAFInfo"; // 猎云归因

    #region 事件参数
    /// <summary>
    /// Several of these keys share one string, for example Type for role-create, mission, level,
    /// channel and purchase coin type, or Amount for level, purchase, use-item, power and
    /// daily-check. Writing two of them into the same JsonData therefore keeps only the last value.
    /// </summary>
    public const string EVENT_PARAM_VERSION = "Version";
    public const string EVENT_PARAM_UID = "UID"; // 游戏手机 UID（硬件生成的ID）
    public const string EVENT_PARAM_SERVER_ID = "ServerID"; // 游戏区服ID or名字
    public const string EVENT_PARAM_ROLE_ID = "RoleID"; // 游戏角色 ID
    public const string EVENT_PARAM_ROLE_CREATE_TYPE = "Type"; // 角色创建方式 或游戏类型

    public const string EVENT_PARAM_MISSION_TYPE = "Type"; // 任务类型或者等级
    public const string EVENT_PARAM_MISSION_STATUS = "Status"; // 任务状态(open/fail/success)
    public const string EVENT_PARAM_MISSION_ID = "MID"; // 任务ID

    public const string EVENT_PARAM_LEVEL_TYPE = "Type"; // 等级类型（免费、付费）
    public const string EVENT_PARAM_LEVEL_AMOUNT = "Amount"; // 等级

    public const string EVENT_PARAM_CHANNEL_TYPE = "Type"; // 渠道
    public const string EVENT_PARAM_CHANNEL_AMOUNT = "Amount"; // Amount

    public const string EVENT_PARAM_PURCHASE_COIN_TYPE = "Type"; // 钱类型（代金卷、钻石、金币、点券）
    public const string EVENT_PARAM_PURCHASE_ITEM_ID = "ItemID"; // 购买物品ID(钻石能力有id，其他购买都用0表示)
    public const string EVENT_PARAM_PURCHASE_AMOUNT = "Amount"; // 数量

    public const string EVENT_PARAM_USE_ITEM_ID = "ItemID"; // 使用物品ID
    public const string EVENT_PARAM_USE_ITEM_AMOUNT = "Amount"; // 使用数量

    public const string EVENT_PARAMS_REGISTRATION = "Registrationway"; // 参数 = 使用加入游戏方式
    public const string EVENT_PARAMS_SKILL_ID = "SkillID"; // 技能ID
    public const string EVENT_PARAMS_SKIILL_LEVEL = "SkillLevel"; // 技能等级 
    public const string EVENT_PARAMS_ACTIVITY_ID = "ActivityID"; // 活动ID

    public const string EVENT_PARAM_POWER_AMOUNT = "Amount"; // 战力

    public const string EVENT_PARAM_USER_LEVEL = "Level"; // 等级
    public const string EVENT_PARAM_USER_CP = "CP"; // 战力
    public const string EVENT_PARAM_USER_VIPLEVEL = "VIPLevel"; // VipLv等级
    public const string EVENT_PARAM_USER_CASH_POINT = "CashPoint"; // 点券
    public const string EVENT_PARAM_USER_GAME_POINT = "GamePoint"; // 金币

    public const string EVENT_PARAM_GIFT_ITEM_ID = "ItemID"; // 道具ID
    public const string EVENT_PARAM_STAGE_ID = "StageID"; // 关卡ID
    public const string EVENT_PARAM_PASS_NUM = "PassNum"; // 扫荡次数
    public const string EVENT_PARAM_APPID = "Appid";  // fb/line
    public const string EVENT_PARAM_SUBTYPE = "SubType"; // 分享方式
    public const string EVENT_PARAM_LINKURL = "LinkUrl"; // 链接URL
    public const string EVENT_PARAM_PAGETYPE = "PageType"; // 界面类型
    public const string EVENT_PARAM_ITEM_AMOUNT = "ItemAmount"; // 获得道具数量
    public const string EVENT_PARAM_SOURCE = "Source"; // 获得道具来源
    public const string EVENT_PARAM_TEAM_ID = "TeamID"; // 队伍编号
    public const string EVENT_PARAM_STAGE_STATUS = "StageStatus"; // 关卡状态（成功/失败）

    public const string EVENT_PARAM_GIFT_NAME = "GiftName"; //礼品名
    public const string EVENT_PARAM_GIFT_ID = "GiftID"; //礼品ID
    public const string EVENT_PARAM_GIFT_QUANTITY = "GiftQuantity"; //礼品数量

    public const string EVENT_PARAM_LEVEL_NAME = "LevelName"; //成就名
    public const string EVENT_PARAM_LEVEL_SUCCESS = "Levelsuccess"; //成就是否成功

    public const string EVENT_PARAM_LEVEL_CHARACTER = "LevelCharacter"; //打点时人物等级
    public const string EVENT_PARAM_LEVEL = "Level";//打点时世界等级

    public const string EVENT_PARAM_ACHIEVEMENT_ID = "AchievementID"; // 成就ID
    public const string EVENT_PARAM_ACHIEVEMENT_NAME = "AchievementName"; //成就名
    public const string EVENT_PARAM_ACHIEVEMENT_TYPE = "AchievementType"; //成就类
    public const string EVENT_PARAM_GROUP_ID = "GroupID";// 组队
    public const string EVENT_PARAM_GROUP_NAME = "GroupName";// 组队
    public const string EVENT_PARAM_BUTTON_ID = "ButtonID";// 按键ID
    public const string EVENT_PARAM_BUTTON_NAME = "ButtonName"; //按键名
    public const string EVENT_PARAM_BUTTON_CLASS = "ButtonClass"; //按键类

    public const string EVENT_PARAM_ITEM_NAME = "ItemName"; //道具名
    public const string EVENT_PARAM_ACTIVITY_NAME = "ActivityName"; //活动名
    public const string EVENT_PARAM_ACTIVITY_ID = "ActivityID"; //活动ID
    public const string EVENT_PARAM_ACTIVITY_CLASS = "ActivityClass"; //活动分类

    public const string EVENT_PARAM_CONTENT_TYPE = "ContentType"; //任意事件操作类型
    public const string EVENT_PARAM_PAGE_ID = "PageID"; //任意界面ID

    public const string EVENT_PARAM_TOOLLIST_TOKEN = "ToollistToken"; //toolist活动追踪代码
    public const string EVENT_PARAM_TOOLLIST_URL = "ToollistUrl"; //toolist活动链接

    public const string EVENT_PARAMS_OLDUID = "OLDUID"; //源UID参数
    public const string EVENT_PARAMS_OPENID = "OpenID"; //OpenID参数
    public const string EVENT_PARAMS_TARGETUID = "TargetUID";//目标UID
    public const string EVENT_PARAMS_TRANSFEROPENID = "TransferOpenID";//转移OpenID

    public const string EVENT_PARAMS_CREATETIME = "UtcTimeStamp"; // 本地时间戳

    public const string EVENT_NAME_FIVESTAR_BANNER = "EventFiveStarTrackBanner"; //banner 事件
    public const string EVENT_NAME_FIVESTAR_BOARD = "EventFiveStarTrackBoard"; //board 事件
    public const string EVENT_NAME_FIVESTAR_MEMBER = "EventFiveStarTrackMember";//member

    public const string EVENT_PARAM_ITEM = "Item"; //item
    public const string EVENT_PARAM_TYPE = "Type"; //type

    //tap
    public const string EVENT_PARAMS_PAYMENTINFO = "PaymentInfo";
    public const string EVENT_PARAMS_PAYMENTNICEPLAYID = "9spaymentid";
    public const string EVENT_PARAM_CURRENCY = "Currency";  //货币类型

    //---google
    public const string EVENT_PARAM_ORDERID = "OrderId";
    public const string EVENT_PARAM_OPENID = "OpenID";

    // TapDB SDK
    public const string EVENT_PARAM_NPAPPID = "NPAPPID";
    public const string EVENT_PARAM_COMPANYNAME = "NPCOMPANYNAME";
    public const string EVENT_PARAM_NPAPPKEY = "NPAPPKEY";

    // TapDB Server SDK
    public const string EVENT_PARAM_GAMEUID = "gameuid";
    public const string EVENT_PARAM_GAMENUMBER = "gamenumber";
    public const string EVENT_PARAM_GAMESERVERID = "gameserverid";
    public const string EVENT_PARAM_GAMEEVENT = "gameevent";

    public const string EVENT_PARAM_DAILY_CHECK_AMOUNT = "Amount"; //签到天数

    public const string EVENT_PARAM_MEDIASOURCE = "MediaSource"; //渠道来源    
    public const string EVENT_PARAM_SITEID = "SiteID";//版位id
    public const string EVENT_PARAM_PARTNER = "Partner";    //媒体（appsflyer、appia、yahoo、livinte、synversa等）
    public const string EVENT_PARAMDATA = "Data";
    public const string EVENT_PARAM_EVENT_PARAMS_SKILL_ID = "SkillID"; //EVENT_NAME_SKILL_UP 使用的
    public const string EVENT_PARAM_SKIILL_LEVEL = "SkillLevel";

    public const string EVENT_PARAM_VALUE_TO_SUM = "valueToSum";
    #endregion
    /// <summary>
    /// The numbers are written as strings into the sdk_event_type field of every payload, so
    /// renumbering a member changes what is sent. Both ShuShu user-set methods reuse ShuShuUserSet
    /// and differ only in shuShuSetType.
    /// </summary>
    private enum SdkEventType
    {
        SDK = 1,
        ShuShuSetSuperProperties = 2,
        ShuShuTrack = 3,
        ShuShuUserSet = 4,
        Adjust = 5,
        Firebase = 6,
        AdjustRecharge=7,
    }

    /// <summary>
    /// Acts as the whitelist for Dot(string): only the keys are checked, so the bool values have no
    /// effect and adding an event here is enough to let it through.
    /// </summary>
    private static Dictionary<string, bool> mDotEventDict = new Dictionary<string, bool>
    {
        {EVENT_CREATEROLE_SUCCESS, true},
        {EVENT_ENTER_GAME, true},
        {EVENT_USER_ROLE_LEVELUP, true},
        {EVENT_NAME_PURCHASE_OK, true},
        {EVENT_LOGOUT, true},
        {EVENT_EXIT, true},
    };

    /// <summary>
    /// SDK的打点（sdk_event_type：1）
    /// </summary>
    public static void Dot(string eventType)
    {
        // Unlisted events return before GetRoleData runs, so they cost no data gathering and send
        // no payload.
        if (!mDotEventDict.ContainsKey(eventType))
        {
            return;
        }

        // Starts from the role snapshot so every SDK event carries server, role and currency
        // fields; the fields set below are added on top of it.
        JsonData tmpData = GetRoleData();
        tmpData["sdk_event_type"] = ((int)SdkEventType.SDK).ToString();
        tmpData["event_type"] = eventType;
        // On entering the game, super properties go first so the later ShuShu calls see current
        // server and account values. The one-time device track follows, then last_login_time, then
        // the player-data user properties.
        if (eventType == EVENT_ENTER_GAME)
        {
            DotShuShuSetSuperProperties();
            tmpData["dataType"] = "3";
            // The preference flag is set before the track is sent, so first_device_add fires at
            // most once per stored preferences, even if the send itself does nothing.
            if (!PlayerPreferenceData.ShuShuSdkFirstDeviceAdd)
            {
                PlayerPreferenceData.ShuShuSdkFirstDeviceAdd = true;
                DotShuShuTrack("first_device_add");
            }

            JsonData userProperties = new JsonData();
            // Subtracts the Unix epoch converted to local time from local now, giving seconds
            // since the epoch. With a UTC+8 zone the epoch becomes 08:00 local, so 08:00:10 that
            // day gives 10. Convert.ToInt64 rounds the fractional seconds to the nearest whole
            // number.
            long timestamp = System.Convert.ToInt64((DateTime.Now - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalSeconds);
            userProperties["last_login_time"] = timestamp;
            DotShuShuUserSet(userProperties.ToJson());
            SetShuShuUserSet_PlayerData();
        }

        // The dataType checks are separate ifs, but each compares against a different event name,
        // so at most one of them matches. EVENT_CREATEROLE_SUCCESS passes the whitelist and gets
        // no dataType from this method.
        if (eventType == EVENT_USER_ROLE_LEVELUP)
        {
            tmpData["dataType"] = "4"; //角色升级
            SetShuShuUserSet_PlayerData();
        }
        // Purchase success only tags the dataType; unlike enter-game, level-up, logout and exit,
        // it does not refresh ShuShu user properties.
        if (eventType == EVENT_NAME_PURCHASE_OK)
        {
            tmpData["dataType"] = "104";
        }
        if (eventType == EVENT_LOGOUT)
        {
            tmpData["dataType"] = "900";
            SetShuShuUserSet_PlayerData();
        }
        if( eventType == EVENT_EXIT )
        {
            tmpData["dataType"] = "5";
            SetShuShuUserSet_PlayerData();
        }
        // Every whitelisted event is sent here regardless of CanUploadEvent; the upload gate only
        // applies to the ShuShu calls made above.
        ChanConnector.GameEvent(tmpData);
    }

    /// <summary>
    /// Sends the player's currency balances, level and three mission counters as overwriting ShuShu
    /// user properties. The keys are used exactly as written, so the receiving side must match
    /// these spellings.
    /// </summary>
    public static void SetShuShuUserSet_PlayerData() 
    {
        PlayerData playerData = GameManager.gameManager.PlayerDataPool;
        // Without player data nothing is sent at all, not even a partial property set.
        if (playerData != null)
        {
            JsonData diyProperties = new JsonData();
            diyProperties["current_gold"] = playerData.Money.GetMoneyByType(EMoneyType.EMT_GOLDMONEY);
            diyProperties["current_diamond"] = playerData.Money.GetMoneyByType(EMoneyType.EMT_DIAMOND);
            diyProperties["bind_diamond"] = playerData.Money.GetMoneyByType(EMoneyType.EMT_BAND_DIAMOND);
            diyProperties["current_level"] = playerData.AttrData.Level;
            // The revenue, pay count and activity values come from mission data ids rather than
            // from PlayerData, so they reflect whatever the mission manager currently holds.
            diyProperties["total_revenue"] = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMD_Total_Revenue);
            diyProperties["pay_numer"] = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMD_Pay_Numer);
            diyProperties["activit"] = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMD_Activit);

            DotShuShuUserSet(diyProperties.ToJson());
        }
    }


    /// <summary>
    /// 创建角色时候的打点调用（dataType=2）
    /// </summary>
    /// <param name="roleName"></param>
    /// <param name="roleId"></param>
    public static void DotCreatRole(string roleName, string roleId)
    {
        // Computed once and reused for both the role create time and register_time, so the two
        // values in the same call always agree.
        long timestamp = System.Convert.ToInt64((DateTime.Now - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalSeconds);

        JsonData tmpData = GetRoleData();
        tmpData["sdk_event_type"] = ((int)SdkEventType.SDK).ToString();
        tmpData["event_type"] = EVENT_CREATEROLE_SUCCESS;
        tmpData["dataType"] = "2"; // 2  新建角色
        // These arguments overwrite the role id and name that GetRoleData may already have filled
        // from the main player, since a freshly created role may not be the current main player
        // yet.
        tmpData[PARAM_ROLE_ID] = roleId;
        tmpData[PARAM_ROLE_NAME] = roleName;
        tmpData[PARAM_CREATE_TIME] = timestamp.ToString();
        ChanConnector.GameEvent(tmpData);

        // Only moves the flag from 0 to 1; any other stored value is left as it is.
        if (PlayerPreferenceData.FirstCreateRole == 0)
        {
            PlayerPreferenceData.FirstCreateRole = 1;
        }

        JsonData userProperties = new JsonData();
        // These properties go through the set-once call below, so a later role creation does not
        // replace the first register_time or user_id.
        userProperties["user_id"] = PlayerPreferenceData.LastAccount;
        userProperties["register_time"] = timestamp;
        LoginData.AccountData tmpInfo = GameManager.gameManager.LoginInfo.AccData;
        if (tmpInfo != null)
        {
            userProperties["sever"] = tmpInfo.m_nServerId.ToString();
            // Joins server id and role id with an ampersand; server 12 and role id 9001 give
            // "12&9001". It is only written when account data exists.
            userProperties["account_id"] = tmpInfo.m_nServerId.ToString() + "&" + roleId;
        }
        // The channel code depends on the platform and on CanShowBind. On platforms that are
        // neither iOS nor Android, no channel key is written.
        if (EnvUtils.IsUNITY_IOS())
        {
            if (CanShowBind())
            {
                userProperties["channel"] = "1502";
            }
            else 
            {
                userProperties["channel"] = "1500";
            }
        }
        else if (EnvUtils.IsUNITY_ANDROID())
        {
            if (CanShowBind())
            {
                userProperties["channel"] = "1503";
            }
            else 
            {
                userProperties["channel"] = "1501";
            }
        }
        DotShuShuUserSetOnce(userProperties.ToJson());
    }

    /// <summary>
    /// 记录 角色ID 区服ID 服务器名 剩余元宝数 VIP等级 角色创建时间 战斗力 公会名 公会ID 角色名 角色等级 角色性别
    /// </summary>
    private static JsonData GetRoleData()
    {
        // Fills only the fields whose sources are present: the role id needs a main player, the
        // server fields need account data, and the currency, VIP, guild and role fields need
        // player data. Missing sources leave those keys out rather than writing empty values.
        JsonData data = ChanConnector.GetJsonData();
        if (Singleton<ObjManager>.Instance.MainPlayer != null)
        {
            data[PARAM_ROLE_ID] = Singleton<ObjManager>.Instance.MainPlayer.GUID.ToString(); // 当前登录角色的ID
        }
        LoginData.AccountData tmpInfo = GameManager.gameManager.LoginInfo.AccData;
        if (tmpInfo != null)
        {
            data[PARAM_SERVER_ID] = tmpInfo.m_nServerId.ToString(); // 游戏区服ID
            data[PARAM_SERVER_NAME] = tmpInfo.m_strServerName; // 服务器名字
        }

        PlayerData playerData = GameManager.gameManager.PlayerDataPool;
        if (playerData != null)
        {
            // The balance sent under leftYuanBao is the diamond count, and it is converted to a
            // string like the other numeric fields here.
            data[PARAM_USER_BALANCE] = playerData.Money.GetMoneyByType(EMoneyType.EMT_DIAMOND).ToString(); // 剩余钻石数
            // VIP level and role level are assigned without ToString, so their JSON type follows
            // the source property type, unlike the string fields around them.
            data[PARAM_VIP_LEVEL] = playerData.VipLvl; // VIP等级
            data[PARAM_CREATE_TIME] = playerData.PlayerCreateTime.ToString(); // 角色创建时间
            data[PARAM_FIGHT_POWER] = playerData.AttrData.CombatValue.ToString(); // 角色战斗力
            // An empty or null guild name is sent as "default", so the field is always present
            // whenever player data exists.
            data[PARAM_PART_NAME] = string.IsNullOrEmpty(playerData.GuildName) ? "default" : playerData.GuildName;// 角色公会名
            data[PARAM_PART_ID] = playerData.GuildId.ToString(); // 角色工会id

            // Role name, level and sex need the base attributes; sex additionally needs
            // m_AttrData, so it can be missing even when the name is present.
            BaseAttr tmpAttr = playerData.MainPlayerBaseAttr;
            if (tmpAttr != null)
            {
                data[PARAM_ROLE_NAME] = tmpAttr.RoleName; // 角色名字
                data[PARAM_ROLE_LEVEL] = tmpAttr.Level; // 角色等级
                if (playerData.m_AttrData != null)
                {
                    data[PARAM_PART_SEX] = playerData.m_AttrData.m_Sex; // 性别
                }
            }
        }
        return data;
    }

    public static void Dot(JsonData jsonData)
    {
    }

    /// <summary>
    /// 设置公共属性（sdk_event_type：2）
    /// 设备型号(hardware)、渠道(channel)、区服ID(sever)、账号ID(account_id：区服ID & 角色ID)、
    /// 绑定钻石数(bind_diamond)、钻石数(current_diamond)、金币数(current_gold)、账号(user_id)
    /// </summary>
    public static void DotShuShuSetSuperProperties()
    {
        // Returns before any payload is built, so on a blocked Android build no super properties
        // are sent.
        if (!CanUploadEvent()) return;

        JsonData data = ChanConnector.GetJsonData();
        data["sdk_event_type"] = ((int)SdkEventType.ShuShuSetSuperProperties).ToString();

        // The properties are collected in a separate object and serialized with ToJson into a
        // single string field, so the receiver gets nested JSON text rather than a nested object.
        JsonData params0 = new JsonData();
        params0["hardware"] = UnityEngine.SystemInfo.deviceModel;

        if (EnvUtils.IsUNITY_IOS())
        {
            if (CanShowBind())
            {
                params0["channel"] = "1502";
            }
            else 
            {
                params0["channel"] = "1500";
            }
        }
        else if (EnvUtils.IsUNITY_ANDROID())
        {
            if (CanShowBind())
            {
                params0["channel"] = "1503";
            }
            else 
            {
                params0["channel"] = "1501";
            }
        }

        LoginData.AccountData tmpInfo = GameManager.gameManager.LoginInfo.AccData;
        if (tmpInfo != null)
        {
            params0["sever"] = tmpInfo.m_nServerId.ToString();
            // account_id needs both account data and a main player, so before a role is loaded
            // only sever is set.
            if (Singleton<ObjManager>.Instance.MainPlayer != null)
            {
                params0["account_id"] = tmpInfo.m_nServerId.ToString() + "&" + Singleton<ObjManager>.Instance.MainPlayer.GUID.ToString();
            }
        }

        PlayerData playerData = GameManager.gameManager.PlayerDataPool;
        if (playerData != null)
        {
            params0["bind_diamond"] = playerData.Money.GetMoneyByType(EMoneyType.EMT_BAND_DIAMOND);
            params0["current_diamond"] = playerData.Money.GetMoneyByType(EMoneyType.EMT_DIAMOND);
            params0["current_gold"] = playerData.Money.GetMoneyByType(EMoneyType.EMT_GOLDMONEY);
        }
        // user_id is always written, even when account and player data are absent.
        params0["user_id"] = PlayerPreferenceData.LastAccount;
        data["shuShuSetSuperProperties"] = params0.ToJson();
        ChanConnector.GameEvent(data);
    }

    /// <summary>
    /// Resolves the local host name and returns the first IPv4 address in the list. If none is
    /// found, it returns an empty string.
    /// </summary>
    static string GetLocalIPAddress()
    {
        IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());
        for (int i = 0; i < host.AddressList.Length; i++)
        {
            IPAddress ip = host.AddressList[i];
            if (ip.AddressFamily == AddressFamily.InterNetwork)
            {
                return ip.ToString();
            }
        }
        return "";
    }
    /// <summary>
    /// 自定义事件记录（sdk_event_type：3）
    /// </summary>
    /// <param name="trackName"> 事件名称 </param>
    /// <param name="jsonMsg"> 事件属性（JSON字符串） </param>
    public static void DotShuShuTrack(string trackName, string jsonMsg = "")
    {
        // Checked before the super-properties call, so a blocked build sends neither payload.
        if (!CanUploadEvent()) return;

        // Each track first resends super properties. Through Dot on entering the game, this means
        // the super properties go out twice on the first entry.
        DotShuShuSetSuperProperties();
        JsonData data = ChanConnector.GetJsonData();
        data["sdk_event_type"] = ((int)SdkEventType.ShuShuTrack).ToString();
        data["trackName"] = trackName;
        // jsonMsg is passed through as text, so the caller must supply an already serialized JSON
        // string.
        data["eventPropertiesJson"] = jsonMsg;
        ChanConnector.GameEvent(data);
    }

    /// <summary>
    /// 设置用户属性（sdk_event_type：4，shuShuSetType：0）
    /// </summary>
    /// <param name="jsonMsg"> 用户属性（JSON字符串） </param>
    public static void DotShuShuUserSet(string jsonMsg = "")
    {
        // Same upload gate as the other ShuShu senders. Only shuShuSetType separates this
        // overwriting set from DotShuShuUserSetOnce.
        if (!CanUploadEvent()) return;

        JsonData data = ChanConnector.GetJsonData();
        data["sdk_event_type"] = ((int)SdkEventType.ShuShuUserSet).ToString();
        data["shuShuUserSet"] = jsonMsg;
        data["shuShuSetType"] = 0;
        ChanConnector.GameEvent(data);
    }

    /// <summary>
    /// 设置用户属性，不会替换已存数据（sdk_event_type：4，shuShuSetType：1）
    /// </summary>
    /// <param name="jsonMsg"> 用户属性（JSON字符串） </param>
    public static void DotShuShuUserSetOnce(string jsonMsg = "")
    {
        // Shares the ShuShuUserSet event type with DotShuShuUserSet; shuShuSetType 1 is the only
        // field that distinguishes the two payloads.
        if (!CanUploadEvent()) return;

        JsonData data = ChanConnector.GetJsonData();
        data["sdk_event_type"] = ((int)SdkEventType.ShuShuUserSet).ToString();
        data["shuShuUserSet"] = jsonMsg;
        data["shuShuSetType"] = 1;
        ChanConnector.GameEvent(data);
    }

    /// <summary>
    /// 对接 Adjust，追踪事件（sdk_event_type：5）
    /// </summary>
    /// <param name="trackName"></param>
    public static void DotAdjustTrack(string trackName)
    {
        // The Adjust, Adjust-recharge and Firebase senders have no CanUploadEvent check, so they
        // send on every build version.
        JsonData data = ChanConnector.GetJsonData();
        data["sdk_event_type"] = ((int)SdkEventType.Adjust).ToString();
        data["trackName"] = trackName;
        ChanConnector.GameEvent(data);
    }


    /// <summary>
    /// Adjust 充值打点（sdk_event_type：7）
    /// </summary>
    public static void DotAdjustTrackRechage(string trackName, string price = "", string currency = "")
    {
        JsonData data = ChanConnector.GetJsonData();
        data["sdk_event_type"] = ((int)SdkEventType.AdjustRecharge).ToString();
        data["trackName"] = trackName;
        // Price and currency are forwarded as the strings the caller gives, with no parsing or
        // validation here.
        data["setRevenue"] = price;
        data["currency"] = currency;
        ChanConnector.GameEvent(data);
    }

    /// <summary>
    /// Firebase 充值打点（sdk_event_type：6）
    /// </summary>
    public static void DotFirebaseTrackRechage(string price = "", string currency = "")
    {
        JsonData data = ChanConnector.GetJsonData();
        data["sdk_event_type"] = ((int)SdkEventType.Firebase).ToString();
        // Unlike the Adjust recharge call, this payload carries no trackName, only revenue and
        // currency.
        data["setRevenue"] = price;
        data["currency"] = currency;
        ChanConnector.GameEvent(data);
    }

    /// <summary>
    /// Only Android builds can be blocked. The last dot-separated part of the version is parsed as
    /// an integer: "1.0.26" gives 26 and blocks upload, while "1.0.27" allows it.
    /// </summary>
    private static bool CanUploadEvent()
    {
        if (EnvUtils.IsUNITY_ANDROID())
        {
            // A version with no dots yields one part, so "30" is parsed as 30 in full.
            string[] parts = Application.version.Trim().Split('.');
            var v3 = parts[parts.Length - 1];
            int result;
            if (int.TryParse(v3, out result))
            {
                if (result < 27)
                {
                    return false;
                }
            }
            else
            {
                // An unparsable last part, such as "1.0.b", is only logged, and the method falls
                // through to allow the upload.
                Debug.LogError("输入的字符串不是一个有效的整数");
            }
        }
        return true;
    }

    /// <summary>
    /// Uses the same last-version-part rule with platform thresholds: iOS needs at least 21 and
    /// Android at least 30. Other platforms and unparsable versions return true. For example, iOS
    /// "2.3.20" returns false and Android "1.0.30" returns true.
    /// </summary>
    public static bool CanShowBind()
    {
        if (EnvUtils.IsUNITY_IOS())
        {
            string[] parts = Application.version.Trim().Split('.');
            var v3 = parts[parts.Length - 1];
            int result;
            if (int.TryParse(v3, out result))
            {
                if (result < 21)
                {
                    return false;
                }
            }
            else
            {
                Debug.LogError("输入的字符串不是一个有效的整数");
            }
        }
        // The Android check is a separate if rather than an else, so its result depends only on
        // the Android threshold once the iOS branch has not returned.
        if (EnvUtils.IsUNITY_ANDROID())
        {
            string[] parts = Application.version.Trim().Split('.');
            var v3 = parts[parts.Length - 1];
            int result;
            if (int.TryParse(v3, out result))
            {
                if (result < 30)
                {
                    return false;
                }
            }
            else
            {
                Debug.LogError("输入的字符串不是一个有效的整数");
            }
        }
        return true;
    }
}
