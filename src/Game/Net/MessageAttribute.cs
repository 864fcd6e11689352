/*
 * Attribute that tags a class with a 16-bit message id.
 */
using System;

[AttributeUsage(AttributeTargets.Class)]
public class MessageAttribute : Attribute
{
    public ushort Id;

    public MessageAttribute(ushort id)
    {
        Id = id;
    }
}
