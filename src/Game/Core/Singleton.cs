/// <summary>
/// Instance and GetInstance both create one T on first use and return it afterwards; each T has its
/// own static copy.
/// </summary>
public class Singleton<T> where T : new()
{
    static T s_Instance;
    public static T Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new T();
            }
            return s_Instance;
        }
    }

    public static T GetInstance()
    {
        return Instance;
    }
}
