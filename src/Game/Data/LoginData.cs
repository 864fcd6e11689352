/*
 * Holds the login state. This is a dictionary of Tab_fwqlist rows keyed by int, plus one
 * AccountData object. AccountData keeps the chosen server, the account names and the channel and
 * SDK session strings as plain public fields. The nested enums give named int values to compare
 * those fields against.
 */
using System.Collections.Generic;
using Shark;

// the login state: account data and the second server list
public class LoginData
{
    public Dictionary<int, Tab_fwqlist> SecServerList = new Dictionary<int, Tab_fwqlist>();
    public AccountData AccData = new AccountData();

    public class AccountData
    {
        /// <summary>
        /// m_IsVisitor is an int whose default is 0. 0 is not a member of this enum, whose values
        /// start at 1.
        /// </summary>
        public enum IsVisitor
        {
            VISITOR = 1,
            IXVIVEX = 2,
        }

        /// <summary>
        /// GUEST is 0, so a zeroed int compared against this enum reads as GUEST.
        /// </summary>
        public enum BindType
        {
            GUEST = 0,
            BOUND = 1,
        }

        public int m_nServerId;
        public string m_strServerName;
        public string m_account;
        public string m_accountName;
        public int m_nIdChannel;
        public string m_strSign;
        public string m_strSession;
        public string m_strToken;
        public string m_strVerifyUrl;
        public string m_strChannelData;
        public string m_strGameId;
        public string m_strGameKey;
        public string m_pf;
        public string m_pfkey;
        public int ysdkLoginType;
        public string m_accessToken;
        public string m_time;
        public string m_sdkUserId;
        public string m_strOaid;
        public string m_strUmid;
        public int m_nUnderAge;
        public string m_CpdPi;
        public int m_IsVisitor;
        public bool m_bIsSavedAccount;
    }
}

// a role the account owns on some server
public class OwnedAccountData
{
    /// <summary>
    /// One role on one server, identified by lCharId. An account can own several of these.
    /// </summary>
    public int nServerId;
    public long lCharId;
    public string charName;
    public int nLevel;
    public int nMenPai;
    public int sex;
}
