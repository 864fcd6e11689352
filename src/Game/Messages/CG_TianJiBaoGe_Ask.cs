/*
 * Holds two ints as protobuf fields, Type as field 1 and Param as field 2, each with a flag that
 * tells whether it was set; the enum names one Type value.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2039)]
  [global::ProtoBuf.ProtoContract()]
  public class CG_TianJiBaoGe_Ask
  {
    private bool TypeHasVal;
    public int _Type;
    private bool ParamHasVal;
    public int _Param;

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
    public int Param
    {
      get { return _Param; }
      set { _Param = value; ParamHasVal = true; }
    }
    public bool ParamSpecified
    {
      get { var x = this.Param; return ParamHasVal; }
    }
  }

  public enum TianJiBaoGeAskType
  {
    /// <summary>
    /// TianJiBaoGe_OpenCell has the value 5; it needs a cast to int before it can go into Type.
    /// </summary>
    TianJiBaoGe_OpenCell = 5,
  }
}
