/*
 * protobuf-net contract under MessageAttribute number 2008 carrying scene and position data. It
 * holds required ints sceneclass and sceneinst (fields 1 and 2), required floats posX, posY and
 * posZ (3 to 5), required ints mainplayerserverid and defaultpkmode (6 and 7), and a required bool
 * isFlying (8). It also holds an optional int CopySceneId (9), an int list CopySceneParam (10), a
 * required Change_Scene_Model_EffectType (11) and an optional long Hp (12). Each scalar member
 * pairs a public backing field with a private flag that its setter sets and its Specified property
 * returns.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2008)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_ENTER_SCENE
  {
    private bool sceneclassHasVal;
    public int _sceneclass;
    private bool sceneinstHasVal;
    public int _sceneinst;
    private bool posXHasVal;
    public float _posX;
    private bool posYHasVal;
    public float _posY;
    private bool posZHasVal;
    public float _posZ;
    private bool mainplayerserveridHasVal;
    public int _mainplayerserverid;
    private bool defaultpkmodeHasVal;
    public int _defaultpkmode;
    private bool isFlyingHasVal;
    public bool _isFlying;
    private bool CopySceneIdHasVal;
    public int _CopySceneId;
    private bool sceneeffecttypeHasVal;
    /// <summary>
    /// Holds 0, which Change_Scene_Model_EffectType does not name, until sceneeffecttype is
    /// assigned; CSMET_Fly is 1.
    /// </summary>
    public Change_Scene_Model_EffectType _sceneeffecttype;
    private bool HpHasVal;
    public long _Hp;
    /// <summary>
    /// Declared first but numbered 10, between CopySceneId and sceneeffecttype; it starts empty and
    /// has no Specified flag.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(10, TypeName = "Shark.int")]
    public List<int> CopySceneParam = new List<int>();

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int sceneclass
    {
      get { return _sceneclass; }
      set { _sceneclass = value; sceneclassHasVal = true; }
    }
    public bool sceneclassSpecified
    {
      get { var x = this.sceneclass; return sceneclassHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int sceneinst
    {
      get { return _sceneinst; }
      set { _sceneinst = value; sceneinstHasVal = true; }
    }
    public bool sceneinstSpecified
    {
      get { var x = this.sceneinst; return sceneinstHasVal; }
    }

    /// <summary>
    /// posX, posY and posZ are separate members with separate flags, so setting posX alone leaves
    /// posYSpecified and posZSpecified false.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true)]
    public float posX
    {
      get { return _posX; }
      set { _posX = value; posXHasVal = true; }
    }
    public bool posXSpecified
    {
      get { var x = this.posX; return posXHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true)]
    public float posY
    {
      get { return _posY; }
      set { _posY = value; posYHasVal = true; }
    }
    public bool posYSpecified
    {
      get { var x = this.posY; return posYHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true)]
    public float posZ
    {
      get { return _posZ; }
      set { _posZ = value; posZHasVal = true; }
    }
    public bool posZSpecified
    {
      get { var x = this.posZ; return posZHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true)]
    public int mainplayerserverid
    {
      get { return _mainplayerserverid; }
      set { _mainplayerserverid = value; mainplayerserveridHasVal = true; }
    }
    public bool mainplayerserveridSpecified
    {
      get { var x = this.mainplayerserverid; return mainplayerserveridHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = true)]
    public int defaultpkmode
    {
      get { return _defaultpkmode; }
      set { _defaultpkmode = value; defaultpkmodeHasVal = true; }
    }
    public bool defaultpkmodeSpecified
    {
      get { var x = this.defaultpkmode; return defaultpkmodeHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = true)]
    public bool isFlying
    {
      get { return _isFlying; }
      set { _isFlying = value; isFlyingHasVal = true; }
    }
    public bool isFlyingSpecified
    {
      get { var x = this.isFlying; return isFlyingHasVal; }
    }

    /// <summary>
    /// When field 9 is missing, CopySceneIdSpecified stays false and CopySceneId reads 0.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false)]
    public int CopySceneId
    {
      get { return _CopySceneId; }
      set { _CopySceneId = value; CopySceneIdHasVal = true; }
    }
    public bool CopySceneIdSpecified
    {
      get { var x = this.CopySceneId; return CopySceneIdHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = true)]
    public Change_Scene_Model_EffectType sceneeffecttype
    {
      get { return _sceneeffecttype; }
      set { _sceneeffecttype = value; sceneeffecttypeHasVal = true; }
    }
    /// <summary>
    /// Example: a new instance reports false and sceneeffecttype reads 0. After sceneeffecttype =
    /// Change_Scene_Model_EffectType.CSMET_Fly it reports true and the value is 1.
    /// </summary>
    public bool sceneeffecttypeSpecified
    {
      get { var x = this.sceneeffecttype; return sceneeffecttypeHasVal; }
    }

    /// <summary>
    /// Optional long on field 12; HpSpecified tells a missing Hp apart from an explicit 0.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = false)]
    public long Hp
    {
      get { return _Hp; }
      set { _Hp = value; HpHasVal = true; }
    }
    public bool HpSpecified
    {
      get { var x = this.Hp; return HpHasVal; }
    }
  }
}
