/*
 * a RoleBaseAttr row: CharModelID, Level and Name under its Id.
 */
namespace Shark
{
    public class Tab_RoleBaseAttr
    {
        public int Id { get; set; }
        public int CharModelID { get; set; }
        public int Level { get; set; }
        public string Name { get; set; }
    }
}
