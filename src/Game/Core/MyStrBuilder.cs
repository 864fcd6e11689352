/*
 * A static stack reuses StringBuilders: Get pops one or creates one, and Recycle pushes it back.
 */
using System.Collections.Generic;
using System.Text;

// pooled StringBuilders
public class MyStrBuilder
{
    static readonly Stack<StringBuilder> s_Pool = new Stack<StringBuilder>();

    public static StringBuilder Get()
    {
        return s_Pool.Count > 0 ? s_Pool.Pop() : new StringBuilder();
    }

    public static void Recycle(StringBuilder builder)
    {
        // Setting Length to 0 empties the text but keeps the capacity.
        builder.Length = 0;
        s_Pool.Push(builder);
    }
}
