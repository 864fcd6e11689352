/*
 * an IapGiftUI row: PicTitle and PicSlogan strings and a Help integer.
 */
namespace Shark
{
    public class Tab_IapGiftUI
    {
        public int Id { get; set; }
        public string PicTitle { get; set; }
        public string PicSlogan { get; set; }
        public int Help { get; set; }
    }
}
