/*
 * Sends one int, Language, as required protobuf member 1 of message number 1812. LanguageSpecified
 * is true once the setter has run, even when the value is 0.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)1812)]
  [global::ProtoBuf.ProtoContract()]
  public class CG_SelectLanguage_Ask
  {
    private bool LanguageHasVal;
    public int _Language;


    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int Language
    {
      get { return _Language; }
      set { _Language = value; LanguageHasVal = true; }
    }
    public bool LanguageSpecified
    {
      get { var x = this.Language; return LanguageHasVal; }
    }
  }
}
