/*
 * Shows one suit tier as a title line and up to three attribute name/value rows from a
 * Tab_SiXiangSuit row. Each text is wrapped as colorStr + text + [-], the NGUI color markup. Init
 * reports through heigh how tall the visible rows are, 30 per row, so the caller can stack tiers.
 * Awake binds the labels by position before any Init call.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class EquipSiXiangSuitAttrItem : ComponentBase
{
    private string effectName = "WSUIeffect/WS_UI_shuxingtisheng_01";
    UILabel m_TypeLabel;
    List<UILabel> m_AttrNameList;
    List<UILabel> m_AttrValueList;
    List<GameObject> m_AttrEffectList;

    public override void Awake()
    {
        m_AttrNameList = new List<UILabel>();
        m_AttrValueList = new List<UILabel>();
        m_AttrEffectList = new List<GameObject>();
        InitAttr();
    }
    /// <summary>
    /// Labels 0 to 2 are names, 3 to 5 values and 6 the tier title; the first three game objects
    /// are kept only when at least three are present, skipping null ones.
    /// </summary>
    void InitAttr()
    {
        AttributeList tempInfo = GetAttrList();
        var lblList = tempInfo.m_lstLabel;
        var goList = tempInfo.m_lstGameObj;
        m_AttrNameList.Clear();
        m_AttrNameList.Add(lblList[0]);
        m_AttrNameList.Add(lblList[1]);
        m_AttrNameList.Add(lblList[2]);

        m_AttrValueList.Clear();
        m_AttrValueList.Add(lblList[3]);
        m_AttrValueList.Add(lblList[4]);
        m_AttrValueList.Add(lblList[5]);

        m_TypeLabel = lblList[6];

        if (goList != null && goList.Count >= 3)
        {
            m_AttrEffectList.Clear();
            if (goList[0] != null)
            {
                m_AttrEffectList.Add(goList[0]);
            }


            if (goList[1] != null)
            {
                m_AttrEffectList.Add(goList[1]);
            }

            if (goList[2] != null)
            {
                m_AttrEffectList.Add(goList[2]);
            }
        }

    }
    public void Init(out int heigh, int suitIndex, int baseId, string colorStr = null, bool isOtherPlayer = false, int curSuitCount = -1, UICenterOnChild center = null, bool isNeedEffect = false)
    {
        // Starts at 0, so a missing suit row reports no height while the tier title is still set.
        heigh = 0;
        var sb = MyStrBuilder.Get();
        sb.Append(string.Format(StrDictionary.GetClientDictionaryString(60000040, suitIndex))); //60000040
        var str = sb.ToString();
        MyStrBuilder.Recycle(sb);
        // A null colorStr concatenates as an empty string in C#.
        m_TypeLabel.text = colorStr + str + "[-]";

        var sixiangSuite = DataInstance<Tab_SiXiangSuit>.Instance.GetDataById(baseId);
        if (sixiangSuite == null)
        {
            return;
        }

        // Rows are hidden first and shown only for ids other than -1, e.g. ids 101, -1, 205 show
        // rows 0 and 2 and report heigh 60; AttrIdList must have at most three entries, the size
        // of the label lists.
        for (int i = 0; i < sixiangSuite.AttrIdList.Count; i++)
        {
            m_AttrNameList[i].gameObject.SetActive(false);
            m_AttrValueList[i].gameObject.SetActive(false);
            if (sixiangSuite.AttrIdList[i] != -1)
            {
                UITool.AdjustLabelXSpace(m_AttrNameList[i], ":");
                m_AttrNameList[i].text = colorStr + UIManager.GetAttrNameById(sixiangSuite.AttrIdList[i]) + "[-]";
                sb = MyStrBuilder.Get();
                sb.Append("+ ");
                sb.Append(UIManager.GetAttrValueTxt(sixiangSuite.AttrValueList[i], (EPropertyType)sixiangSuite.AttrIdList[i]));
                str = sb.ToString();
                MyStrBuilder.Recycle(sb);
                m_AttrValueList[i].text = colorStr + str + "[-]";

                m_AttrNameList[i].gameObject.SetActive(true);
                m_AttrValueList[i].gameObject.SetActive(true);
                heigh += 30;
            }
        }
    }
}
