/// <summary>
/// Holds a Begin and End pair of integers as auto-properties on a component.
/// </summary>
public class CommonServerBtnInfo : ComponentBase
{
    private int m_begin;

    private int m_End;

    public int Begin
    {
        get;
        set;
    }

    public int End
    {
        get;
        set;
    }
}
