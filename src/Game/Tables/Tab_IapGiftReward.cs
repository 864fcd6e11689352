/*
 * an IapGiftReward row: an Id with an RmbId and a LimitValue.
 */
namespace Shark
{
    public class Tab_IapGiftReward
    {
        public int Id { get; set; }
        public int RmbId { get; set; }
        public int LimitValue { get; set; }
    }
}
