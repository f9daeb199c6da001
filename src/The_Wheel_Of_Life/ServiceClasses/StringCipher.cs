using System;
using System.IO;

namespace The_Wheel_Of_Life.ServiceClasses
{
    // stand-in for the routine that decoded the program's hidden strings, which is not part of the project;
    // it decodes nothing and gives back the text that it is handed
    public static class StringCipher
    {
        /// <summary>
        /// Returns its argument unchanged; every query text in WheelService passes through here.
        /// </summary>
        public static string DecryptString(string text)
        {
            return text;
        }

        // folder of the data file (%AppData%\Wheel Of Life\), created when it is missing
        public static string GetDataFolder()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Wheel Of Life");
            // Does nothing when the folder already exists.
            Directory.CreateDirectory(folder);
            // The trailing separator lets callers append a file name directly.
            return folder + Path.DirectorySeparatorChar;
        }
    }
}
