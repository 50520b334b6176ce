/*
 * Works out whether the AXISVM COM type library registered on this machine matches the
 * Interop.AxisVM version this plug-in was built against. DoCheckReference reads the referenced
 * assembly version. DoCheckRegistry walks the type library's registry entries and fills the shared
 * static lists. CompareRegistryAndReference runs both, writes warnings to the Rhino command line
 * and sets Checked. ToCloseAtAPIMismatch reuses those results to decide whether the add-on must
 * refuse to connect, showing a message box at most once while WarningToShow stays true.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace GrassHopperToAxisVM
{
    public static class CheckAPIVersion
    {
        /// <summary>
        /// Set at the end of CompareRegistryAndReference so ToCloseAtAPIMismatch does not start the
        /// scan again.
        /// </summary>
        public static bool Checked = false;
        public static bool WarningToShow = true;

        /// <summary>
        /// The lists below are filled in the same loop iteration, so index i of apiVersions,
        /// mainVersions, axisRegKeys and apiFilePaths describes the same registered version.
        /// </summary>
        public static List<string> apiVersions = new List<string>();
        public static List<string> mainVersions = new List<string>();
        public static List<RegistryKey> axisRegKeys = new List<RegistryKey>();
        public static List<List<string>> apiFilePaths = new List<List<string>>();
        /// <summary>
        /// Total number of file paths over all versions, compared with apiVersions.Count to spot
        /// extra registrations.
        /// </summary>
        public static int filePathCount = 0;

        public static string referenceVersion = "";
        public static string referenceVersionShort = "";

        /// <summary>
        /// Keys are decimal main versions as stored in mainVersions, so the message lookup only
        /// succeeds for main versions 16 to 18.
        /// </summary>
        public static Dictionary<string, string> apiAXISVersionPairs = new Dictionary<string, string>() { { "16", "X6" }, { "17", "X7" }, { "18", "X8" } };

        //0AA46C32-04EF-46E3-B0E4-D2DA28D0AB08: AXISVM type library
        public static void DoCheckRegistry()
        {
            // Any exception inside the scan is swallowed, so the lists keep whatever was gathered
            // before the failure and the method returns normally.
            try
            {
                string regPath
                    = @"TypeLib\{0AA46C32-04EF-46E3-B0E4-D2DA28D0AB08}";
                RegistryKey cmkAXISVM
                    = Registry.ClassesRoot.OpenSubKey(regPath);
                if (cmkAXISVM != null)
                {
                    string[] subKeyNames = cmkAXISVM.GetSubKeyNames();
                    int subKeyCount = subKeyNames.Count();

                    if (subKeyCount > 0)
                    {
                        for (int k = 0; k < subKeyCount; k++)
                        {
                            var subKeyValues = subKeyNames[k];
                            // Subkey names are two hexadecimal parts separated by a dot; both are
                            // turned into decimal, so a subkey "11.3" is stored as main version
                            // "17" and version "17.3".
                            var mainRegName = subKeyValues.Split('.')[0];
                            var lastRegName = subKeyValues.Split('.')[1];
                            int apiItmMainVersionInt
                                        = Convert.ToInt32(mainRegName, 16);
                            int apiItmLastVersionInt
                                            = Convert.ToInt32(lastRegName, 16);
                            mainVersions.Add(apiItmMainVersionInt.ToString());
                            string apiItmVersion
                                            = apiItmMainVersionInt.ToString()
                                            + "." + apiItmLastVersionInt.ToString();
                            apiVersions.Add(apiItmVersion);
                            RegistryKey axisRegKey = cmkAXISVM.OpenSubKey(subKeyValues);
                            axisRegKeys.Add(axisRegKey);
                            string[] apiSubKeyNames = axisRegKey.GetSubKeyNames();
                            // Only the first child of each version key is read; its own children
                            // each hold one file path.
                            RegistryKey apiREgKey = axisRegKey.OpenSubKey(apiSubKeyNames[0]);
                            string[] apiSubSubKeyNames = apiREgKey.GetSubKeyNames();
                            List<string> apiFilePath = new List<string>();
                            for (int i = 0; i < apiSubSubKeyNames.Count(); i++)
                            {
                                RegistryKey apiSubREgKey = apiREgKey.OpenSubKey(apiSubSubKeyNames[i]);
                                // The first value of each child key is taken as the file path,
                                // whatever its name.
                                var filePath = apiSubREgKey.GetValue(apiSubREgKey.GetValueNames()[0]).ToString();
                                apiFilePath.Add(filePath);
                                filePathCount++;
                                apiSubREgKey.Close();
                            }
                            apiFilePaths.Add(apiFilePath);
                            axisRegKey.Close();
                            apiREgKey.Close();
                        }
                    }

                    cmkAXISVM.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Leaves referenceVersion and referenceVersionShort unchanged when the plug-in does not
        /// reference Interop.AxisVM.
        /// </summary>
        public static void DoCheckReference()
        {
            // GH_sec_Text is used only to reach this plug-in's own assembly.
            Assembly thisAssembly = typeof(GH_sec_Text).Assembly;
            AssemblyName[] thisRefAss = thisAssembly.GetReferencedAssemblies();
            var refAxis = thisRefAss.FirstOrDefault(x => x.Name == "Interop.AxisVM");

            if (refAxis != null)
            {
                referenceVersion = refAxis.Version.ToString();
                var splitted = referenceVersion.Split('.');
                referenceVersionShort = splitted[0] + "." + splitted[1];
            }
        }

        /// <summary>
        /// Must run before apiVersions is used elsewhere, because only the scan here fills the
        /// shared lists.
        /// </summary>
        public static void CompareRegistryAndReference()
        {
            DoCheckReference();
            DoCheckRegistry();

            if (apiVersions.Count == 0)
            {
                Rhino.RhinoApp.Write("\n AXISVM type library registry is completely missing. " +
                "Register AXISVM starting the appropriate *.bat files in the AXISVM installation folder as administrator.\n" +
                "For 64-bit version: run !REGISTER_AXISVM_X64.BAT, for 32-bit version: run !REGISTER_AXISVM.BAT\n\n");

            }
            else if (!apiVersions.Contains(referenceVersionShort))
            {
                Rhino.RhinoApp.Write("\n" + "GrasshopperToAXISVM add-on uses Interop.AxisVM.dll type library Version " + referenceVersion + ".\n"
                + "Registered AXISVM type library: Version ");
                for (int i = 0; i < apiVersions.Count(); i++)
                {
                    Rhino.RhinoApp.Write(apiVersions[i] + " ");

                    
                    Rhino.RhinoApp.Write("(File path: ");
                    for (int j = 0; j < apiFilePaths[i].Count(); j++)
                    {
                        Rhino.RhinoApp.Write(apiFilePaths[i][j] + " ");
                    }
                    Rhino.RhinoApp.Write(")\n");
                }
                Rhino.RhinoApp.Write("NOTE: Some features of the GrasshopperToAXISVM add-on may not work or may not work correctly due to the difference of type library versions.\n" +
                "Use and register the latest version of AXISVM to have access to the full functionality and achieve best performance. \n\n");
            }

            // Triggers both for several versions and for one version with more than one file path,
            // for example one version with two paths gives 2 > 1.
            if (apiVersions.Count > 1 || filePathCount > apiVersions.Count)
            {
              Rhino.RhinoApp.Write("\nNOTE: Multiple AXISVM type library registrations have been found and this may cause uncertinities during the usage of GrasshopperToAXISVM. \n"
                                + "Please, remove all current AXISVM type library registrations (run !UnregAxisVMComServer.bat from the AXISVM installation folder as administrator)\n"
                                + "and register only one single AXISVM version to be used together with GrasshopperToAXISVM:\n"
                                + "for 64-bit version: run !REGISTER_AXISVM_X64.BAT, for 32-bit version: run !REGISTER_AXISVM.BAT\n\n");
            }
              Checked = true;
       
        }

        /// <summary>
        /// Returns true, meaning the add-on should not connect, when nothing is registered or every
        /// registered main version is lower than the referenced one; a newer or equal main version
        /// is accepted even if the minor part differs. Example: reference "17.3" with registered
        /// mains 16 and 17 returns false, while registered main 16 alone returns true.
        /// </summary>
        public static bool ToCloseAtAPIMismatch()
        {
            if (!Checked) CompareRegistryAndReference();
            string refMainVersionStr = referenceVersionShort.Split('.')[0];
            // Only the first character of the minor part is shown, so reference "17.3" appears as
            // "AXISVM X7R3".
            char refSubVersionChr = referenceVersionShort.Split('.')[1][0];
            List<int> convertedMainVersions = mainVersions.ConvertAll(x => Convert.ToInt32(x));
            int refMainVersionInt = Convert.ToInt32(refMainVersionStr);

            if (apiVersions.Count == 0 || convertedMainVersions.TrueForAll(x => x < refMainVersionInt))
            {
                if (WarningToShow)
                {
                    string message = String.Format("GrasshopperToAXISVM add-on uses Interop.AxisVM.dll type library Version {0} (AXISVM {1}R{2}).\n", referenceVersionShort, apiAXISVersionPairs[refMainVersionStr],refSubVersionChr) +
                    "It is not compatible with any of the registered type libraries, therefore the add-on cannot connect to AXISVM.\n\nPossible countermeasures:\n  * update the AXISVM software and/or\n  * cross-check the type library registration, or\n  * use an earlier version of the add-on.\n\nRead the Rhino command history for further details.\nRestart Rhino/Grasshopper after performing the updates.";
                    MessageBox.Show(message, "Error - API version mismatch", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Clearing the flag keeps later calls quiet while still returning true.
                    WarningToShow = false;
                }

                return true;
            }
            else
            {
                return false;
            }
            
        }
    }

}
