/*
 * Groups a Rating with a completion flag and a description for one goal.
 */
namespace The_Wheel_Of_Life.DataClasses
{
    public class GoalEntry
    {
        public Rating GoalRating { get; set; }
        public bool IsComplete { get; set; }
        public string Description { get; set; }
    }
}
