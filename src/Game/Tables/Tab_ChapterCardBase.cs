/*
 * a ChapterCardBase row under its ID: ChapterID, CardIconName, CardName and InitQuality.
 */
namespace Shark
{
    public class Tab_ChapterCardBase
    {
        public int ID { get; set; }
        public int ChapterID { get; set; }
        public string CardIconName { get; set; }
        public int InitQuality { get; set; }
        public string CardName { get; set; }
    }
}
