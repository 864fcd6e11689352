/*
 * a CommonItem row holding its Id, ClassID, Name and Quality.
 */
namespace Shark
{
    public class Tab_CommonItem
    {
        public int Id { get; set; }
        public int ClassID { get; set; }
        public string Name { get; set; }
        public int Quality { get; set; }
    }
}
