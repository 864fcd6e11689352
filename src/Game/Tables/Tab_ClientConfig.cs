/*
 * a ClientConfig row: an Id with an integer Param and a StringParam.
 */
namespace Shark
{
    public class Tab_ClientConfig
    {
        public int Id { get; set; }
        public int Param { get; set; }
        public string StringParam { get; set; }
    }
}
