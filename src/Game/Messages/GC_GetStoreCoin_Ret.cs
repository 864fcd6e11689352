/*
 * Message tagged 2027 and serialized with protobuf-net, carrying three required ints and an
 * optional string. Each value sits in a public backing field paired with a private flag. The
 * property setter stores the value and raises the flag, and the matching Specified property
 * reports it.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2027)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_GetStoreCoin_Ret
  {
    /// <summary>
    /// Only the Type setter raises this flag. Assigning _Type directly leaves it false, so
    /// TypeSpecified stays false.
    /// </summary>
    private bool TypeHasVal;
    public int _Type;
    private bool ProductHasVal;
    public int _Product;
    private bool AmountHasVal;
    public int _Amount;
    private bool CurrencyHasVal;
    public string _Currency;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int Type
    {
      get { return _Type; }
      set { _Type = value; TypeHasVal = true; }
    }
    public bool TypeSpecified
    {
      get { var x = this.Type; return TypeHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int Product
    {
      get { return _Product; }
      set { _Product = value; ProductHasVal = true; }
    }
    public bool ProductSpecified
    {
      get { var x = this.Product; return ProductHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true)]
    public int Amount
    {
      get { return _Amount; }
      set { _Amount = value; AmountHasVal = true; }
    }
    public bool AmountSpecified
    {
      get { var x = this.Amount; return AmountHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false)]
    public string Currency
    {
      get { return _Currency; }
      set { _Currency = value; CurrencyHasVal = true; }
    }
    public bool CurrencySpecified
    {
      // Returns false for a null Currency even after the setter ran, so assigning null reads as
      // unspecified.
      get { return Currency != default(global::System.String) && CurrencyHasVal; }
    }
  }
}
