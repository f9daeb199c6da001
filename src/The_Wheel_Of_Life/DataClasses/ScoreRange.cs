namespace The_Wheel_Of_Life.DataClasses
{
    public class ScoreRange
    {
        public int MinValue;
        public int MaxValue;
        public int StepValue;
        public string Title { get; set; }
    }
}
