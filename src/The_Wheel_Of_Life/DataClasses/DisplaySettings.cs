namespace The_Wheel_Of_Life.DataClasses
{
    public class DisplaySettings
    {
        public int SliceCount { get; set; }
        public bool ShowLabels { get; set; }
        public bool ShowValues { get; set; }

        public DisplaySettings()
        {
            SliceCount = 1;
            ShowLabels = ShowValues = true;
        }
    }
}
