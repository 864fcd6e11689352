/*
 * Protobuf contract for ancient seal data: a required UserLevel at field 1 and a list of
 * AncientSealUnit entries at field 2.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::ProtoBuf.ProtoContract()]
  public class AncientSealData
  {
    private bool UserLevelHasVal;
    public int _UserLevel;
    [global::ProtoBuf.ProtoMemberAttribute(2, TypeName = "Shark.AncientSealUnit")]
    public List<AncientSealUnit> AncientSealUnits = new List<AncientSealUnit>();

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int UserLevel
    {
      get { return _UserLevel; }
      set { _UserLevel = value; UserLevelHasVal = true; }
    }
    public bool UserLevelSpecified
    {
      // Reports whether the setter has run; this is true even after setting 0.
      get { var x = this.UserLevel; return UserLevelHasVal; }
    }
  }
}
