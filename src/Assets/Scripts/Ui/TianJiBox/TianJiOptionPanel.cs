/*
 * Drives the nine TianJiOption cells. Open stores the prize and filler items and sets each cell as
 * closed or already opened according to cellState, and OnEvent_TianJiBaoHe_OpenCell plays one
 * cell's reveal with either the prize or the filler.
 */
using UnityEngine;
using Games.Item;
using Shark;
using Games.GlobeDefine;
using Games.UI;


/// <summary>
/// 天机宝箱的选项界面，照理来说跟UI没啥关系，
///     这里是当玩家已经打开天机宝箱点击确认购买之后，就会弹出一个界面让玩家从几个
///     宝箱中选择一个离自己最近的宝箱打开，
///     代码主要负责：
///     1、打开界面的动画特效
///     2、宝箱的动画（抖动宝箱 or 宝箱弹出物品）
///     
/// </summary>
public class TianJiOptionPanel : ComponentBase
{

    /// <summary>
    /// Cell i comes from game object i of the attribute list; Open and the event index into this
    /// array, so indexes must be 0 to 8.
    /// </summary>
    private TianJiOption[] m_Options = new TianJiOption[9];    //所有的物品组件

    private int m_ItemID = 0;           //选中的物品ID和数量
    private int m_FillerId = 0;         //填充的物品ID和数量
    private int m_ItemNumber = 0;
    private int m_FillerNumber = 0;
    private int[] m_CellState = null;

    private void InitInspector()
    {
        AttributeList attr = GetAttrList();

        //button
        attr.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickClose));

        for (int idx = 0; idx < 9; ++idx)
        {
            m_Options[idx] = CheckAndAddComp<TianJiOption>(attr.m_lstGameObj[idx]);
        }
    }

    public override void Awake()
    {
        InitInspector();
        OnEnable();
        Start();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();
    }

    private void Start()
    {

    }

    public override void OnEnable()
    {

    }

    public override void OnDisable()
    {

    }


    /// <summary>
    /// 打开界面
    /// item and filler都是需要的参数
    /// </summary>
    public void Open(int itemId, int itemNumber, int fillerId, int fillerNumber, int[] cellState, int winIndex, int money, int moneyType)
    {
        UIAnimationUtil.AddPopUIAnimation((int)AnimationType.PopUp, gameObject, false);
        m_ItemID = itemId;
        m_FillerId = fillerId;
        m_ItemNumber = itemNumber;
        m_FillerNumber = fillerNumber;
        m_CellState = cellState;

        for(int idx = 0; idx < 9; ++idx)
        {
            // Init always resets the cell to closed first, so the state check below only has to
            // open cells.
            m_Options[idx].Init(idx, money, moneyType);

            // cellState needs at least nine entries; 0 keeps a cell closed, and any other value
            // shows it opened.
            if (cellState[idx] == 0)
            {
                m_Options[idx].SetLock();
            }
            else
            {
                // An opened cell shows the prize only at winIndex and filler elsewhere: with
                // winIndex 4, cellState[4] = 1 shows the prize in cell 4, and cellState[2] = 1
                // shows filler in cell 2.
                m_Options[idx].SetUnlock(winIndex == idx ? m_ItemID : m_FillerId, winIndex == idx ? m_ItemNumber : m_FillerNumber);
            }
        }
    }

    //退出按钮
    private void OnClickClose()
    {
        // Hides the root object instead of closing through UIManager.
        SetRootObjActive(false);
    }


    public void OnEvent_TianJiBaoHe_OpenCell(int index, bool win)
    {
        // win picks the prize id and count, and inside PlayUnlockAnim it also picks the red
        // effect.
        m_Options[index].PlayUnlockAnim(win ? m_ItemID : m_FillerId, win ? m_ItemNumber : m_FillerNumber, win);
    }
}
