/*
 * Carries one int Ticket under protobuf tag 1, plus a flag that its setter raises and
 * TicketSpecified reports to the serializer.
 */
using ProtoBuf;

namespace Shark
{
  [global::ProtoBuf.ProtoContract()]
  public class WELTATROArenaUserData
  {
    private bool TicketHasVal;
    public int _Ticket;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int Ticket
    {
      get { return _Ticket; }
      set { _Ticket = value; TicketHasVal = true; }
    }
    public bool TicketSpecified
    {
      get { var x = this.Ticket; return TicketHasVal; }
    }
  }
}
