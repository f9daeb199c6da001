/*
 * Holds display options for summary columns and the wheel name. The defaults are one summary
 * column, with both show flags turned on.
 */
namespace The_Wheel_Of_Life.DataClasses
{
    public class DisplaySettings
    {
        public int MaximumSummaryColumns { get; set; }
        public bool IsShowWheelName { get; set; }
        public bool IsShowActiveInSummary { get; set; }

        public DisplaySettings()
        {
            MaximumSummaryColumns = 1;
            IsShowWheelName = IsShowActiveInSummary = true;
        }
    }
}
