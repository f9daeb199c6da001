using System;
using System.IO;

namespace The_Wheel_Of_Life.ServiceClasses
{
    public static class StringCipher
    {
        // every literal that the program hands over is plain text, so it is given back as it is
        public static string DecryptString(string text)
        {
            return text;
        }

        // folder of the data file (%AppData%\Wheel Of Life\), created when it is missing
        public static string GetDataFolder()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Wheel Of Life");
            Directory.CreateDirectory(folder);
            return folder + Path.DirectorySeparatorChar;
        }
    }
}
