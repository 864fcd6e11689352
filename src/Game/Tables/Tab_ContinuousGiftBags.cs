/*
 * a ContinuousGiftBags row: ShowLevel, UiInfoId, RMBID and ImportantItemId under its Id.
 */
namespace Shark
{
    public class Tab_ContinuousGiftBags
    {
        public int Id { get; set; }
        public int ShowLevel { get; set; }
        public int UiInfoId { get; set; }
        public int RMBID { get; set; }
        public int ImportantItemId { get; set; }
    }
}
