/*
 * Wraps one WELTATROQianKunDuoBaoData as protobuf field 1. That data holds an int, Integral, as
 * field 1 and a repeated int field, RewList, as field 2, which starts empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2107)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_QianKunDuoBao
  {
    private bool DuoBaoDataHasVal;
    public WELTATROQianKunDuoBaoData _DuoBaoData;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public WELTATROQianKunDuoBaoData DuoBaoData
    {
      get { return _DuoBaoData; }
      set { _DuoBaoData = value; DuoBaoDataHasVal = true; }
    }
    public bool DuoBaoDataSpecified
    {
      // This is false until DuoBaoData is set to a non-null object; a null set raises the flag but
      // still reads false.
      get { return DuoBaoData != default(global::Shark.WELTATROQianKunDuoBaoData) && DuoBaoDataHasVal; }
    }
  }

  [global::ProtoBuf.ProtoContract()]
  public class WELTATROQianKunDuoBaoData
  {
    private bool IntegralHasVal;
    public int _Integral;
    /// <summary>
    /// RewList is declared before Integral yet is field 2, because field numbers, not declaration
    /// order, fix the wire layout.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, TypeName = "Shark.int")]
    public List<int> RewList = new List<int>();

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int Integral
    {
      get { return _Integral; }
      set { _Integral = value; IntegralHasVal = true; }
    }
    public bool IntegralSpecified
    {
      get { var x = this.Integral; return IntegralHasVal; }
    }
  }
}
