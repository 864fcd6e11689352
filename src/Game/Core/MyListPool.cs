/*
 * A static stack per element type reuses lists: Recycle empties a list before stacking it for Get.
 */
using System.Collections.Generic;

// pooled lists
public class MyListPool<T>
{
    static readonly Stack<List<T>> s_Pool = new Stack<List<T>>();

    public static List<T> Get()
    {
        return s_Pool.Count > 0 ? s_Pool.Pop() : new List<T>();
    }

    public static void Recycle(List<T> list)
    {
        list.Clear();
        s_Pool.Push(list);
    }
}
