/*
 * Builds a suit tip block and tracks its pixel Height for the caller. Init reads the player's own
 * SiXiang equipment: it counts the worn pieces sharing the item's JieLvl, then gives each suit
 * tier from Tab_SiXiangSuitInfo its own EquipSiXiangSuitAttrItem, green once enough pieces are
 * worn and grey otherwise. InitOtherPlayer instead uses the equip fusion tables and fills the
 * block's own three attribute rows, colored by whether the other player's fusion data has that
 * attribute active. Both end by moving the divider line to -Height and repositioning the table.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class SiXiangTipsItem : ComponentBase
{
    /// <summary>
    /// Rebuilt from 25 on each Init or InitOtherPlayer call; the divider line is placed at -Height.
    /// </summary>
    public int Height { get; set; }
    UILabel m_SuitTitle;
    UILabel m_SuitCountTitle;
    List<UILabel> m_AttrNameList;
    List<UILabel> m_AttrValueList;
    List<EquipSiXiangSuitAttrItem> m_AttrItems;
    UITable m_table;
    GameObject m_Line;

    public override void Awake()
    {
        m_AttrNameList = new List<UILabel>();
        m_AttrValueList = new List<UILabel>();
        m_AttrItems = new List<EquipSiXiangSuitAttrItem>();

        // Labels 0 and 1 are the suit title and count title, 2 to 4 names, 5 to 7 values; game
        // object 5 is the tier table and 6 the divider line.
        var neededLst = GetAttrList();
        m_SuitTitle = neededLst.m_lstLabel[0];
        m_SuitCountTitle = neededLst.m_lstLabel[1];
        // The count title starts hidden; Init only recolors it, while InitOtherPlayer also writes
        // its text.
        m_SuitCountTitle.gameObject.SetActive(false);
        m_AttrNameList.Clear();
        m_AttrNameList.Add(neededLst.m_lstLabel[2]);
        m_AttrNameList.Add(neededLst.m_lstLabel[3]);
        m_AttrNameList.Add(neededLst.m_lstLabel[4]);

        m_AttrValueList.Clear();
        m_AttrValueList.Add(neededLst.m_lstLabel[5]);
        m_AttrValueList.Add(neededLst.m_lstLabel[6]);
        m_AttrValueList.Add(neededLst.m_lstLabel[7]);
        m_table = neededLst.m_lstGameObj[5].GetComponent<UITable>();
        m_Line = neededLst.m_lstGameObj[6];
        m_AttrItems.Clear();
        // Every child of the table becomes a tier item in child order, so there must be at least
        // as many children as entries in any SuitIDList passed to Init.
        for (int i = 0; i < m_table.transform.childCount; i++)
        {
            m_AttrItems.Add(CheckAndAddComp<EquipSiXiangSuitAttrItem>(m_table.transform.GetChild(i).gameObject));
        }
    }
    public void Init(int baseId)
    {
        Height = 25;
        // 套装名称和名称颜色
        var sixiangBase = DataInstance<Tab_SixiangEquipAttr>.Instance.GetDataById(baseId);
        if (sixiangBase == null)
        {
            return;
        }
        // 角色已穿戴的套装装备
        var sixiangEquips = GameManager.gameManager.PlayerDataPool.SiXiangData.SXEquipDic[sixiangBase.Component / 10 - 1];
        // 当前装备的套装Id
        var suitId = sixiangBase.SuitId;
        // The SXEquipDic key above is Component / 10 - 1 with integer division, e.g. Component 23
        // gives 1; a worn piece counts when its own table row has this item's JieLvl, e.g. two of
        // three worn pieces matching give 2.
        var equipCount = 0;
        for (int i = 0; i < sixiangEquips.Count; i++)
        {
            if (DataInstance<Tab_SixiangEquipAttr>.Instance.GetDataById(sixiangEquips[i].ItemId).JieLvl == sixiangBase.JieLvl)
                equipCount += 1;
        }
        var suitBase = DataInstance<Tab_SiXiangSuitInfo>.Instance.GetDataById(suitId);
        if (suitBase == null)
        {
            return;
        }
        var activeCount = suitBase.ActiveCount;
        var activeColor = "[5fffb9ff]";
        // Red when the suit's ActiveCount is 0, green otherwise; the color goes to the count
        // title.
        if (activeCount == 0)
        {
            activeColor = "[FF5D6Bff]";
        }
        m_SuitTitle.text = StrDictionary.GetClientDictionaryString(30003009, suitBase.Name);
        UIManager.SetLabelColor(m_SuitCountTitle, activeColor);
        //属性item  属性
        List<int> list = new List<int>();
        for (int i = 0; i < suitBase.SuitIDList.Count; i++)
        {
            if (suitBase.SuitIDList[i] != -1)
            {
                list.Add(suitBase.SuitIDList[i]);
            }

        }

        var addHeigh = 0;
        var equipNameColor = "[818181ff]";
        // Tier i + 1 is green once at least that many matching pieces are worn: with equipCount 2,
        // tiers 1 and 2 are green and tier 3 grey; entries of -1 keep their tier item hidden.
        for (int i = 0; i < suitBase.SuitIDList.Count; i++)
        {
            m_AttrItems[i].gameObject.SetActive(false);
            if (suitBase.SuitIDList[i] != -1)
            {
                m_AttrItems[i].gameObject.SetActive(true);

                int attrHeigh = 0;
                equipNameColor = (equipCount >= (i + 1) ? "[34BA45]" : "[7D7D7D]");
                m_AttrItems[i].Init(out attrHeigh, i + 1, suitBase.SuitIDList[i], equipNameColor);
                addHeigh += attrHeigh;
                Height += 10;
            }
        }
        // Height is 25 plus 10 per shown tier plus each tier's row heights, e.g. two tiers of two
        // rows each give 25 + 20 + 120 = 165, so the line sits at y -165.
        Height += addHeigh;

        m_Line.transform.localPosition = new UnityEngine.Vector3(0, -Height, 0);
        m_table.Reposition();
    }

    public void InitOtherPlayer(int baseId, int componentId, WELTATROEquipFusionData efData, List<WELTATROEquipFusionData> vList)
    {
        Height = 25;
        var suiteBase = DataInstance<Tab_EquipFusionBase>.Instance.GetDataById(baseId);
        if (suiteBase == null)
        {
            return;
        }
        //当前已装备的伙炼装备数目
        var suitCount = GameManager.gameManager.EquipFusionManager.GetOtherPlayerSuitCount(baseId, vList);

        // 套装名称和名称颜色
        var activeColor = "[5fffb9ff]";
        // The count title turns red when the other player wears no matching pieces and green
        // otherwise.
        if (suitCount == 0)
        {
            activeColor = "[FF5D6Bff]";
        }
        m_SuitTitle.text = StrDictionary.GetClientDictionaryString(30003009, suiteBase.Name);
        m_SuitCountTitle.text = StrDictionary.GetClientDictionaryString(30003012, suitCount.ToString());
        UIManager.SetLabelColor(m_SuitCountTitle, activeColor);

        // 套装效果属性
        var suiteAttrId = baseId * 100 + componentId;// 属性的ID号为 基础ID+套装附加部件ID
        // Under the ID rule above, baseId 12 and componentId 3 give 1203.
        var suiteAttr = DataInstance<Tab_EquipFusionAttr>.Instance.GetDataById(suiteAttrId);
        if (suiteAttr == null)
        {
            return;
        }
        // All three rows are grey unless the other player's fusion data marks this attribute ID
        // active, then green; the color is applied even to hidden rows.
        activeColor = "[818181ff]";
        if (GameManager.gameManager.EquipFusionManager.OtherPlayerIsActivited(suiteAttrId, efData))
        {
            activeColor = "[5fffb9ff]";
        }
        // Each attribute id other than -1 shows its row and adds 30, so Height is 25 plus 30 per
        // shown row, e.g. 85 for two rows; AttrIdList must have at most three entries.
        for (int i = 0; i < suiteAttr.AttrIdList.Count; i++)
        {
            if (suiteAttr.AttrIdList[i] != -1)
            {
                m_AttrNameList[i].text = UIManager.GetAttrNameById(suiteAttr.AttrIdList[i]);
                UITool.AdjustLabelXSpace(m_AttrNameList[i], "：");
                var sb = MyStrBuilder.Get();
                sb.Append("+ ");
                sb.Append(UIManager.GetAttrValueTxt(suiteAttr.AttrValueList[i], (EPropertyType)suiteAttr.AttrIdList[i]));
                var str = sb.ToString();
                MyStrBuilder.Recycle(sb);
                m_AttrValueList[i].text = str;
                m_AttrNameList[i].gameObject.SetActive(true);
                m_AttrValueList[i].gameObject.SetActive(true);
                Height += 30;
            }
            else
            {
                m_AttrNameList[i].gameObject.SetActive(false);
                m_AttrValueList[i].gameObject.SetActive(false);
            }
            UIManager.SetLabelColor(m_AttrNameList[i], activeColor);
            UIManager.SetLabelColor(m_AttrValueList[i], activeColor);
        }

        var addHeigh = 0;
        for (int i = 0; i < m_AttrItems.Count; i++)
        {
            int attrHeigh = 0;
            addHeigh += attrHeigh;
        }
        Height += addHeigh;

        m_Line.transform.localPosition = new UnityEngine.Vector3(0, -Height, 0);
        m_table.Reposition();
    }

    public void HideLine()
    {
        m_Line.SetActive(false);
    }
}
