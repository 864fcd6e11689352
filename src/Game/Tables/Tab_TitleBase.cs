namespace Shark
{
    public class Tab_TitleBase
    {
        public int ID { get; set; }
    }
}
