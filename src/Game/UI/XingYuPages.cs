// the star map page of the XingYu racing screen
public class XingYuTuPanel : ComponentBase
{
}

// the racing page of the MoYu screen
public class RacingMainUILogic : ComponentBase
{
}

// the notice page of the MoYu screen
public class MoYuNoticePanel : ComponentBase
{
}
