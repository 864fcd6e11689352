/*
 * Table row with only an ID, which CoinSceneSelectCard sends as ChooseType.
 */
namespace Shark
{
    public class Tab_GoldCopyAward
    {
        public int ID { get; set; }
    }
}
