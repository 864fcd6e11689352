/*
 * a StrengthenBase row: an Id and its GoalNum integer.
 */
namespace Shark
{
    public class Tab_StrengthenBase
    {
        public int Id { get; set; }
        public int GoalNum { get; set; }
    }
}
