/*
 * a StrDictionary row: an integer Id and its StrDictionary string.
 */
namespace Shark
{
    public class Tab_StrDictionary
    {
        public int Id { get; set; }
        public string StrDictionary { get; set; }
    }
}
