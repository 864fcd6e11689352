/*
 * Table row: ID, PayItemID, PayItem and the IsLevelHundred flag.
 */
namespace Shark
{
    public class Tab_MaiDianPart
    {
        public int ID { get; set; }
        public int PayItemID { get; set; }
        public int PayItem { get; set; }
        public bool IsLevelHundred { get; set; }
    }
}
