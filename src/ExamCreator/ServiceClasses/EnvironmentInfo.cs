/*
 * Gathers a snapshot of the running environment into public fields when an EnvironmentInfo is
 * constructed. It records version numbers found under a local-machine registry key, the executing
 * assembly's version, the current culture name, OS text and the licensee name from LicenseReader.
 * The registry walk visits each child subkey and two nested keys under it, adding a Version for
 * every key whose install value reads "1". ExamNode is a plain node with a parent link, title and
 * description, and EnvironmentInfo only creates an empty root of it.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Win32;
using System.Globalization;
using System.Reflection;

namespace ExamCreator.ServiceClasses
{
    public class ExamNode
    {
        /// <summary>
        /// Parent link; it stays null for a node created on its own, such as RootNode.
        /// </summary>
        public ExamNode Parent;
        public string Title = "";
        public string Description = "";
    }

    public class EnvironmentInfo
    {
        /// <summary>
        /// Gets the locale string
        /// </summary>
        private static string _L(string _l)
        {
            // Returns the argument unchanged; no lookup happens here.
            return _l;
        }

        /// <summary>
        /// Used to list currently installed .NET framework versions
        /// </summary> 
        private static Collection<Version> RetrieveOnV4AndAbove()
        {
            RegistryKey ndpKey;
            Collection<Version> installedVersions = new Collection<Version>();

            // The assignment inside the condition keeps the key open for the loop; if the key is
            // absent, an empty collection is returned.
            if ((ndpKey = Registry.LocalMachine.OpenSubKey(The_Wheel_Of_Life.ServiceClasses.StringCipher.DecryptString(@"001xXG1PtjJ4F17Ir2L2H27B+fA5incUnT79acAreGmL3Tawg4nmVpN+gvN9Ed6x"))) != null)
            {
                String[] subKeyNames = ndpKey.GetSubKeyNames();
                foreach (string Str in subKeyNames)
                {
                    // Each child is checked itself and then through two nested keys, and a nested
                    // key that is missing arrives as null, which RetrieveOnAndAbove ignores.
                    RetrieveOnAndAbove(ndpKey.OpenSubKey(Str), Str, installedVersions);
                    RetrieveOnAndAbove(ndpKey.OpenSubKey(Str).OpenSubKey(The_Wheel_Of_Life.ServiceClasses.StringCipher.DecryptString(@"00W69Qo3BFMhVtvcGddL5vcQM3QE+3Hn22ujXVJ2BB0l9ZQuwicMdwoTcCJ62MaI")), Str, installedVersions);
                    RetrieveOnAndAbove(ndpKey.OpenSubKey(Str).OpenSubKey(The_Wheel_Of_Life.ServiceClasses.StringCipher.DecryptString(@"zUn8KKUZCSw=")), Str, installedVersions);
                }
            }
            return installedVersions;
        }

        private static void RetrieveOnAndAbove(RegistryKey versionKey, string versionKeyName, Collection<Version> installedVersions)
        {
            if (versionKey != null)
            {
                // A missing value becomes "" through Convert.ToString, so such keys fail the "1"
                // test and are skipped.
                string Install = Convert.ToString(versionKey.GetValue(The_Wheel_Of_Life.ServiceClasses.StringCipher.DecryptString(@"5dcSCDKXIdU=")));
                if (Install == "1")
                {
                    string Version = Convert.ToString(versionKey.GetValue(The_Wheel_Of_Life.ServiceClasses.StringCipher.DecryptString(@"AKJSyXpiq7Q=")));
                    if (string.IsNullOrEmpty(Version))
                    {
                        // With no version value, the key name is used and a leading "v" is
                        // dropped, so "v4.0" becomes "4.0".
                        if (versionKeyName.StartsWith("v"))
                        {
                            Version = versionKeyName.Substring(1);
                        }
                        else
                        {
                            Version = versionKeyName;
                        }
                    }
                    // The text must parse as a Version with at least major and minor parts, or the
                    // constructor throws.
                    Version installedversion = new Version(Version);
                    // Version compares by value, so a version reached through several keys is
                    // added once.
                    if (!installedVersions.Contains(installedversion))
                    {
                        installedVersions.Add(installedversion);
                    }
                }
            }
        }

        public string AppVersion = "";

        public string CultureName = "";

        /// <summary>
        /// Filled by the constructor with Version.ToString text in the order the keys were visited.
        /// </summary>
        public ObservableCollection<string> InstalledFrameworkVersions = new ObservableCollection<string>();

        public string OsDescription = "";

        public string LicenseeName = "";

        public ExamNode RootNode = new ExamNode();

        public EnvironmentInfo()
        {
            Collection<Version> netVersList = RetrieveOnV4AndAbove();
            foreach (Version version in netVersList)
            {
                InstalledFrameworkVersions.Add(version.ToString());
            }

            // Read from the assembly file at the executing assembly's path.
            AppVersion = AssemblyName.GetAssemblyName(Assembly.GetExecutingAssembly().Location).Version.ToString();

            CultureName = CultureInfo.CurrentCulture.Name;

            OperatingSystem OS = Environment.OSVersion;

            // The OS version string and the platform name are joined by a separator returned by
            // StringCipher.DecryptString.
            OsDescription = OS.VersionString + The_Wheel_Of_Life.ServiceClasses.StringCipher.DecryptString(@"plpMcmYIJuI=") + OS.Platform.ToString();

            // LicenseeName stays empty unless the license file exists and its machine-bound suffix
            // matches.
            The_Wheel_Of_Life.DataClasses.LicenseReader objInfo = new The_Wheel_Of_Life.DataClasses.LicenseReader();
            LicenseeName = objInfo.LicenseeName;
        }
    }
}
