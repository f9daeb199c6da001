using System;
using System.Reflection;

namespace The_Wheel_Of_Life.DataClasses
{
    public class UpdateInfo
    {
        public string version { get; set; }
        public string date { get; set; }
        public string size { get; set; }

        public bool IsOutdated()
        {
            if (version != AssemblyName.GetAssemblyName(Assembly.GetExecutingAssembly().Location).Version.ToString())
            {
                return true;
            }
            return false;
        }
    }
}
