/*
 * Plain data for one goal: its own Id, the ids tying it to a project, area and collection, its
 * title, its active flag and two integer fields.
 */
namespace The_Wheel_Of_Life.DataClasses
{
    public class Checkpoint
    {
        public int Id { get; set; }
        public int Position { get; set; }
        public int ProjectId { get; set; }
        public int AreaId { get; set; }
        public int CollectionId { get; set; }
        public string Title { get; set; }
        public bool IsActive { get; set; }
        public int Priority { get; set; }
    }
}
