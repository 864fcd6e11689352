/*
 * Message tagged 2044 carrying one AncientSealData object marked required. Its Specified property
 * is false while the object is null, so a null value reads as absent despite the required flag.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2044)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_OpenSearchAncientSealUI
  {
    private bool AncientSealDataHasVal;
    public AncientSealData _AncientSealData;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public AncientSealData AncientSealData
    {
      get { return _AncientSealData; }
      set { _AncientSealData = value; AncientSealDataHasVal = true; }
    }
    public bool AncientSealDataSpecified
    {
      get { return AncientSealData != default(global::Shark.AncientSealData) && AncientSealDataHasVal; }
    }
  }
}
