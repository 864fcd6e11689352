/*
 * Text row: an Id with its Title and Content strings.
 */
namespace Shark
{
    public class Tab_gonggao
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
    }
}
