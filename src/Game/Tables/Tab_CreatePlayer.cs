/*
 * a CreatePlayer row under its ID: CharModelID, ShowAniID and TaoZhuangCharModelID.
 */
namespace Shark
{
    public class Tab_CreatePlayer
    {
        public int ID { get; set; }
        public int CharModelID { get; set; }
        public int ShowAniID { get; set; }
        public int TaoZhuangCharModelID { get; set; }
    }
}
