namespace Shark
{
    public class Tab_RoleBaseAttr
    {
        public int Id { get; set; }
        public int CharModelID { get; set; }
    }
}
