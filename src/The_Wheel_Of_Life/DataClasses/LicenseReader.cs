using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Management;
using System.IO;
using System.Security.Cryptography;

namespace The_Wheel_Of_Life.DataClasses
{
    public class LicenseReader
    {
        public string LicenseeName = "";

        public LicenseReader()
        {
            LicenseeName = "";

            string applicationData = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            if (System.IO.File.Exists(applicationData + @"\Wheel Of Life\wolapp.lic"))
            {
                System.IO.StreamReader myFile = new System.IO.StreamReader(applicationData + @"\Wheel Of Life\wolapp.lic");
                string lic_data = myFile.ReadToEnd();
                myFile.Close();
                lic_data = DecodeBase64(lic_data, System.Text.Encoding.Unicode);

                if (128 < lic_data.Length)
                {
                    string deskHashKey = ComputeMd5Hex(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal));
                    string osHashKey = ComputeMd5Hex(Environment.OSVersion.VersionString);
                    string cpuHashKey = ComputeMd5Hex(Environment.ProcessorCount.ToString());
                    string cpuName = GetCpuName();
                    string hashKey = deskHashKey + osHashKey + cpuHashKey + cpuName;
                    if (lic_data.Substring(lic_data.Length - hashKey.Length, hashKey.Length) == hashKey)
                    {
                        lic_data = lic_data.Remove(lic_data.Length - hashKey.Length);
                        string md5Hash = lic_data.Substring(lic_data.Length - 32, 32);
                        lic_data = lic_data.Remove(lic_data.Length - 32);
                        string[] lic_params = lic_data.Split(':');
                        LicenseeName = DecodeBase64(lic_params[0], System.Text.Encoding.Unicode);
                    }
                }
            }
        }

        /// <summary>
        /// Get Hexdigit value
        /// </summary>
        public int HexDigitValue(char hex)
        {
            if (hex == 'a') { return 10; }
            if (hex == 'b') { return 11; }
            if (hex == 'c') { return 12; }
            if (hex == 'd') { return 13; }
            if (hex == 'e') { return 14; }
            if (hex == 'f') { return 15; }

            int val = 0;
            int.TryParse(hex.ToString(), out val);
            return val;
        }

        /// <summary>
        /// Checks the layout of the license key hex string and returns its length if it is valid
        /// </summary>
        public int CheckLicenseLayout(string data)
        {
            int dataLength = data.Length;

            // If the license is correct the data string contains 160 chars
            if (160 != dataLength) { return 159; }

            // Get tester characters from the data string
            char sym1 = data[128];
            char sym2 = data[127];

            // Get the indexes in the data string
            int index1 = 90 - (HexDigitValue(sym1) * 5);
            int index2 = index1 + (HexDigitValue(sym2) * 4);

            // Get the characters from the data string by the indexes
            char control1 = data[index1];
            char control2 = data[index2];

            // Test the control values
            if (control1 != control2) { return ((data.Length * 2) - 7); }

            return dataLength;
        }

        /// <summary>
        /// Converts a string to base64
        /// </summary>
        public string EncodeBase64(string data, System.Text.Encoding encoding)
        {
            byte[] plainData = encoding.GetBytes(data);
            return System.Convert.ToBase64String(plainData);
        }

        /// <summary>
        /// Converts a base64 encoded string to a default string
        /// </summary>
        public string DecodeBase64(string data, System.Text.Encoding encoding)
        {
            byte[] cryptoData = System.Convert.FromBase64String(data);
            return encoding.GetString(cryptoData);
        }

        /// <summary>
        /// Computes the MD5 hash of a string as a hex string
        /// </summary>
        public string ComputeMd5Hex(string input)
        {
            MD5 md5Hash = MD5.Create();
            byte[] data = md5Hash.ComputeHash(Encoding.Default.GetBytes(input));
            StringBuilder sBuilder = new StringBuilder();

            for (int i = 0; i < data.Length; i++)
            {
                sBuilder.Append(data[i].ToString("x2"));
            }
            return sBuilder.ToString();
        }

        /// <summary>
        /// Reads different parameters (CPU, mainboard, memory) from the computer and calculates the resulting key
        /// </summary>
        public static string GetHardwareIdentity()
        {
            string sInfo = "";
            sInfo += "|p" + getProp("Win32_Processor", "Name");
            sInfo += "|m" + getProp("Win32_BaseBoard", "SerialNumber");
            sInfo += "|r" + getProp("Win32_PhysicalMemory", "Capacity");
            return sInfo;
        }
        private static string getProp(string request, string data)
        {
            string sOut = "";
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(@"select * from " + request);
            foreach (ManagementObject share in searcher.Get())
            {
                try
                {
                    sOut += share[data].ToString() + ";";
                }
                catch
                { }
            }
            return sOut;
        }

        /// <summary>
        /// Gets the computer CPU name
        /// </summary>
        public static string GetCpuName()
        {
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from Win32_Processor");

            foreach (ManagementObject share in searcher.Get())
            {
                try
                {
                    return share["Name"].ToString();
                }
                catch
                { }
            }
            return "Unknown";
        }
    }
}
