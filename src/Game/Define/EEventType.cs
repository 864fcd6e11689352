public enum EEventType
{
    Event_UpdatePing,
}
