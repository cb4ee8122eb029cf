/*
 * Finds a manager node name for this machine by following nested registry keys under the local
 * machine SOFTWARE hive to one holding a data-directory value, then reading manager_locations.dat
 * from that directory. Any exception is logged and answered with a fixed fallback name.
 */
using System;
using Microsoft.Win32;
using CalroDor_Logging;

namespace LicensingFunctions.D3
{
    public static class CDCMSource
    {
        private static readonly Logger log = new Logger(typeof(CDCMSource));
        public static string GetCDCM()
        {
            try
            {
                RegistryKey localMachineKey = Registry.LocalMachine;
                RegistryKey softwareKey = localMachineKey.OpenSubKey("SOFTWARE");
                RegistryKey wellanoSystemsKey = softwareKey.OpenSubKey("WELLANO SYSTEMS");
                RegistryKey d3WellanoKey = wellanoSystemsKey.OpenSubKey("D3SETUP");
                // If D3SETUP is absent, the result is "". An absent SOFTWARE or WELLANO SYSTEMS
                // key instead throws on the next OpenSubKey call, and the catch returns
                // "TESTCDCM".
                if (d3WellanoKey == null)
                    return "";
                // Value D3DDS names the directory holding the file; a non-string value makes this
                // cast throw into the catch.
                string dataDir = (string)d3WellanoKey.GetValue("D3DDS");
                string myManagerNode = "";
                if (System.IO.File.Exists(dataDir + @"\manager_locations.dat"))
                {
                    string[] managerLocations = System.IO.File.ReadAllLines(dataDir + @"\manager_locations.dat");
                    // Only the second line counts, so lines "a" and "node7" yield "NODE7"; a
                    // missing file or fewer than two lines leaves the result empty.
                    if (managerLocations.Length >= 2)
                        myManagerNode = managerLocations[1].ToUpper();
                }

                d3WellanoKey.Close();
                wellanoSystemsKey.Close();
                softwareKey.Close();
                localMachineKey.Close();
                log.LogDebugMessage("myManagerNode=" + myManagerNode);
                return myManagerNode;
            }
            catch (Exception ex)
            {
                log.LogException(ex);
                return "TESTCDCM";
            }
        }
    }
}
