/*
 * Message tagged 2089 holding one repeated field of WELTATROJuBaoRecord entries, which starts as
 * an empty list rather than null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2089)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_OpenNiuDanJi_Ret
  {
    [global::ProtoBuf.ProtoMemberAttribute(1, TypeName = "Shark.WELTATROJuBaoRecord")]
    public List<WELTATROJuBaoRecord> NiuDanJiBigRecord = new List<WELTATROJuBaoRecord>();

  }
}
