/*
 * Describes one rated area: a level on a 1–9 scale, a title, a colour with a matching brush, and a
 * progress value. StatusText turns the level into a text label and parses a label back into the
 * level. The Colour setter rebuilds the brush so that the two stay in step.
 */
using System;
using System.Windows.Media;

namespace The_Wheel_Of_Life.DataClasses
{
    public class Rating
    {
        private Color _Colour = new Color();
        private SolidColorBrush _ColourBrush = new SolidColorBrush();
        public int Id { get; set; }
        public int ProjectId { get; set; }
        public int Level { get; set; }
        /// <summary>
        /// The getter maps 1–9 to labels and any other level, including the default 0, to an empty
        /// string. The setter ignores text it does not recognise and leaves Level unchanged, so
        /// assigning "" keeps the level at 0.
        /// </summary>
        public string StatusText 
        {
            get
            {
                switch (Level)
                {
                    case 1:
                        return "Very Bad";
                    case 2:
                        return "Very Bad - Bad";
                    case 3:
                        return "Bad";
                    case 4:
                        return "Bad - Normal";
                    case 5:
                        return "Normal";
                    case 6:
                        return "Normal - Good";
                    case 7:
                        return "Good";
                    case 8:
                        return "Good - Excellent";
                    case 9:
                        return "Excellent";
                  default:
                        return "";
                }
            }
            set
            {
                switch (value)
                {
                    case "Very Bad":
                        Level = 1;
                        break;
                    case "Very Bad - Bad":
                        Level = 2;
                        break;
                    case "Bad":
                        Level = 3;
                        break;
                    case "Bad - Normal":
                        Level = 4;
                        break;
                    case "Normal":
                        Level = 5;
                        break;
                    case "Normal - Good":
                        Level = 6;
                        break;
                    case "Good":
                        Level = 7;
                        break;
                    case "Good - Excellent":
                        Level = 8;
                        break;
                    case "Excellent":
                        Level = 9;
                        break;
                }
            }
        }
        public string Title { get; set; }
        public Color Colour
        {
            get { return _Colour; }
            set
            {
                _Colour = value;
                _ColourBrush = new SolidColorBrush(_Colour);
            }
        }
        public float Progress { get; set; }
        public int RoundedProgress
        {
            // Math.Round by default rounds halves to the even number, so 2.5 gives 2 and 3.5 gives
            // 4.
            get { return (int)Math.Round(Progress); }
        }
        public SolidColorBrush ColourBrush
        {
            get { return _ColourBrush; }
            set { _ColourBrush = value; }
        }

        /// <summary>
        /// Level 0 lies outside the 1–9 scale, so a new rating has an empty StatusText until a
        /// level is set.
        /// </summary>
        public Rating()
        {
            Progress = 0;
            Level = 0;
       }
    }
}
