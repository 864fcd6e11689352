/*
 * Shows a name label and an owner label above a star-soul object, and hides or restores their root
 * node when head info is toggled. The label and root references are resolved once from the
 * attribute list, either in Awake or on the first InitHeadInfo call. SetHeadInfoState saves the
 * root's active state on hide and puts that saved state back on show.
 */
using UnityEngine;

/// <summary>
/// 仙魂星图中的魂玉头顶信息
/// </summary>
public class MaiDianStarSoulHeadInfo : BaseHeadInfo
{
    UILabel m_LabelName;            //魂玉名称
    UILabel m_OnwerName;            //所有者
    GameObject m_HeadInfo;          //数据根节点
    AttributeList m_AttriList;

    /// <summary>
    /// Starts true so that a show arriving before any hide activates the root.
    /// </summary>
    private bool m_OriginState = true;            // 原状态

    public BillBoard m_BillBoard;

    public override void Awake()
    {
        InitAttr();
        OnEnable();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();
        m_LabelName = null;
        m_OnwerName = null;
        m_BillBoard = null;
    }

    /// <summary>
    /// The null check on m_AttriList makes repeated calls from Awake and InitHeadInfo resolve the
    /// references only once. It relies on label slots 0 and 1 and object slot 0 being present.
    /// </summary>
    void InitAttr()
    {
        if (m_AttriList == null)
        {
            m_AttriList = GetAttrList();
            m_LabelName = m_AttriList.m_lstLabel[0];
            m_OnwerName = m_AttriList.m_lstLabel[1];
            m_HeadInfo = m_AttriList.m_lstGameObj[0];
        }
    }

    public void InitHeadInfo(string strName, string strOwner,bool isXingHun)
    {
        // Called again here so labels can be filled even if this runs before Awake.
        InitAttr();
        UIManager.SetLabel(m_LabelName, strName);
        int ID = 43001019;//#{XingHunBtnLable}
        // The owner name is not shown raw; it is inserted into a client dictionary format string.
        UIManager.SetLabel(m_OnwerName, StrDictionary.GetClientDictionaryString(ID, strOwner));
    }

    protected override void SetHeadInfoState(bool bShow)
    {
        if (m_HeadInfo == null)
        {
            return;
        }

        if (bShow)
        {
            m_HeadInfo.SetActive(m_OriginState);
        }
        else
        {
            // Records whether the root was visible before hiding, so the next show restores that
            // state instead of forcing it on.
            m_OriginState = m_HeadInfo.activeSelf;
            m_HeadInfo.SetActive(false);
        }
    }
}
