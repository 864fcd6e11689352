namespace Shark
{
    // a mount: its model and its name
    public class Tab_PetMount
    {
        public int Id { get; set; }
        public int FakeObjID { get; set; }
        public string Name { get; set; }
    }
}
