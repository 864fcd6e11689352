/*
 * a TaoZhuangAttr row: an ID and its Quantity integer.
 */
namespace Shark
{
    public class Tab_TaoZhuangAttr
    {
        public int ID { get; set; }
        public int Quantity { get; set; }
    }
}
