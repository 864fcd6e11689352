namespace Shark
{
    public class Tab_OperationActivityGift
    {
        public int Id { get; set; }
        public int RMBID { get; set; }
    }
}
