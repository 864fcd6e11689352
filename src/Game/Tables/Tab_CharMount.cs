/*
 * a CharMount row holding an Id and an integer ModelId.
 */
namespace Shark
{
    public class Tab_CharMount
    {
        public int Id { get; set; }
        public int ModelId { get; set; }
    }
}
