/// <summary>
/// One lazily created System.Random supplies integers; Range(1, 4) yields 1, 2 or 3.
/// </summary>
public class RandomHelper
{
    static RandomHelper s_Instance;
    public static RandomHelper Instance
    {
        get { return s_Instance ?? (s_Instance = new RandomHelper()); }
    }

    readonly System.Random m_Random = new System.Random();

    // max exclusive, as UnityEngine.Random.Range for ints
    public int Range(int min, int max)
    {
        return m_Random.Next(min, max);
    }
}
