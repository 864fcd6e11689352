/*
 * Table row holding two separate int keys, Id and ID.
 */
namespace Shark
{
    public class Tab_FunctionBase
    {
        public int Id { get; set; }
        public int ID { get; set; }
    }
}
