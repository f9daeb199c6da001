/*
 * Holds a titled step value that belongs to a project, identified by its id and project id fields.
 */
namespace The_Wheel_Of_Life.DataClasses
{
    public class ScoreRange
    {
        public int Id;
        public int ProjectId;
        public int StepValue;
        public string Title { get; set; }
    }
}
