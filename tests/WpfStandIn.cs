// Stand-in, for the tests only, for the few WPF pieces that the data layer touches (WPF does not load
// here): Application with a Current that a test sets, Color, SolidColorBrush, and the program's App
// holding its Database as src/The_Wheel_Of_Life/App.xaml.cs does. It is not part of the program.
using The_Wheel_Of_Life.ServiceClasses;

namespace System.Windows
{
    public class Application
    {
        /// <summary>
        /// Settable, so each test can install a fresh App.
        /// </summary>
        public static Application Current { get; set; }
    }
}

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }
    }

    public class SolidColorBrush
    {
        public SolidColorBrush()
        {
        }

        /// <summary>
        /// Takes the color and keeps no state.
        /// </summary>
        public SolidColorBrush(Color color)
        {
        }
    }
}

namespace The_Wheel_Of_Life
{
    public class App : System.Windows.Application
    {
        /// <summary>
        /// Created per App instance, so a new App gets a new SQLiteDatabase.
        /// </summary>
        public SQLiteDatabase Database = new SQLiteDatabase();
    }
}
