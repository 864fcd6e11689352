/*
 * protobuf-net contract under MessageAttribute number 2094 with a required int Type (field 1) and
 * an optional WELTATRODreamlandFetterData (field 2).
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2094)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_DreamlandFetter_Ret
  {
    private bool TypeHasVal;
    public int _Type;
    private bool DataHasVal;
    public WELTATRODreamlandFetterData _Data;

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

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false)]
    public WELTATRODreamlandFetterData Data
    {
      get { return _Data; }
      set { _Data = value; DataHasVal = true; }
    }
    /// <summary>
    /// A message carrying only Type leaves this false, because the Data setter never runs and Data
    /// keeps its default.
    /// </summary>
    public bool DataSpecified
    {
      get { return Data != default(global::Shark.WELTATRODreamlandFetterData) && DataHasVal; }
    }
  }
}
