// the QiYuan BaoGe screen (not in this program): whether its reward animation is playing
public class QiYuanBaoGeUILogic
{
    public static bool m_isInAnim;
}
