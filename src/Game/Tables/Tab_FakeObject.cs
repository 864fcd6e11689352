namespace Shark
{
    // a model the screens show through the fake-object camera
    public class Tab_FakeObject
    {
        public int Id { get; set; }
    }
}
