/*
 * Defines a protobuf-net contract with five fields, numbered 1 to 5, each reached through a
 * property whose setter also raises a private HasVal flag. Each matching XSpecified property
 * reports that flag, and protobuf-net treats a public bool named XSpecified as telling whether X
 * was given. Writing one of the public underscore fields directly skips the flag, so its
 * XSpecified stays false even though the value changed.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2038)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_TianJiBaoGe_Ret
  {
    private bool ResultHasVal;
    public int _Result;
    private bool TypeHasVal;
    public int _Type;
    private bool TianJiBaoGeDataHasVal;
    public TianJiBaoGeData _TianJiBaoGeData;
    private bool ParamHasVal;
    public int _Param;
    private bool WinPrizeHasVal;
    public bool _WinPrize;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int Result
    {
      get { return _Result; }
      set { _Result = value; ResultHasVal = true; }
    }
    public bool ResultSpecified
    {
      get { var x = this.Result; return ResultHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int Type
    {
      get { return _Type; }
      set { _Type = value; TypeHasVal = true; }
    }
    public bool TypeSpecified
    {
      get { var x = this.Type; return TypeHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true)]
    public TianJiBaoGeData TianJiBaoGeData
    {
      get { return _TianJiBaoGeData; }
      set { _TianJiBaoGeData = value; TianJiBaoGeDataHasVal = true; }
    }
    public bool TianJiBaoGeDataSpecified
    {
      // Unlike the int and bool members, this reference member needs both a raised flag and a
      // non-null value. Assigning null still raises the flag but leaves this false.
      get { return TianJiBaoGeData != default(global::Shark.TianJiBaoGeData) && TianJiBaoGeDataHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true)]
    public int Param
    {
      get { return _Param; }
      set { _Param = value; ParamHasVal = true; }
    }
    public bool ParamSpecified
    {
      get { var x = this.Param; return ParamHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true)]
    public bool WinPrize
    {
      get { return _WinPrize; }
      set { _WinPrize = value; WinPrizeHasVal = true; }
    }
    public bool WinPrizeSpecified
    {
      get { var x = this.WinPrize; return WinPrizeHasVal; }
    }
  }
}
