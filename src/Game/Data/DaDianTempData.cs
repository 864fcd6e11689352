// an analytics point waiting for the reply of a quick pass (mop-up) of a stage
public class DaDianTempData
{
    public static bool DaDian_MopUp;
    public static int DaDian_SceneID;
}
