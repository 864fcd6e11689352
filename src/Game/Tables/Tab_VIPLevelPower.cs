namespace Shark
{
    // a VIP daily-gift tier: the level (Exp) from which it is given
    public class Tab_VIPLevelPower
    {
        public int ID { get; set; }
        public int Exp { get; set; }
    }
}
