// the star map page of the XingYu racing screen
public class XingYuTuPanel : ComponentBase
{
}
