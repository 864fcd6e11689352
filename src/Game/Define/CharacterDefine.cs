/// <summary>
/// Names the four MenPai values, spaced by ten from 10 to 40.
/// </summary>
public class CharacterDefine
{
    public enum MenPai
    {
        FEIYUN = 10,
        SHENFENG = 20,
        DUANQING = 30,
        MENGWU = 40,
    }
}
