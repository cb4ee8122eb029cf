// Stand-in for the SoftwareKey PLUSManaged system identifier algorithms and system validation
// (com.softwarekey.Client.Licensing), written from their callers: each algorithm reads one
// property of this computer and gives it as a hashed identifier; the clock validation looks for
// files dated in the future.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;
using com.softwarekey.Client.Utils;

namespace com.softwarekey.Client.Licensing
{
    public class SystemIdentifier
    {
        public SystemIdentifier(string type, string value)
        {
            IdentifierType = type;
            Value = value;
        }

        public string IdentifierType { get; private set; }
        public string Value { get; private set; }
    }

    public abstract class SystemIdentifierAlgorithm
    {
        public abstract string AlgorithmName { get; }

        protected abstract IEnumerable<string> GetRawValues();

        public List<SystemIdentifier> GetIdentifiers()
        {
            List<SystemIdentifier> ids = new List<SystemIdentifier>();
            try
            {
                foreach (string raw in GetRawValues())
                    if (!string.IsNullOrEmpty(raw)) ids.Add(new SystemIdentifier(AlgorithmName, HashUtils.Sha1Hex(raw)));
            }
            catch (Exception)
            {
                // a property that can't be read gives no identifier
            }
            return ids;
        }
    }

    /// <summary>
    /// The physical addresses of the network adapters.
    /// </summary>
    public class NicIdentifierAlgorithm : SystemIdentifierAlgorithm
    {
        public override string AlgorithmName { get { return "NicIdentifier"; } }

        protected override IEnumerable<string> GetRawValues()
        {
            List<string> values = new List<string>();
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.NetworkInterfaceType == NetworkInterfaceType.Loopback) continue;
                string mac = nic.GetPhysicalAddress().ToString();
                if (mac != "" && !values.Contains(mac)) values.Add(mac);
            }
            return values;
        }
    }

    public class ComputerNameIdentifierAlgorithm : SystemIdentifierAlgorithm
    {
        public override string AlgorithmName { get { return "ComputerNameIdentifier"; } }

        protected override IEnumerable<string> GetRawValues()
        {
            return new[] { Environment.MachineName.ToUpperInvariant() };
        }
    }

    /// <summary>
    /// The volume that holds the system folder: its label, format and size.
    /// </summary>
    public class HardDiskVolumeSerialIdentifierAlgorithm : SystemIdentifierAlgorithm
    {
        public override string AlgorithmName { get { return "HardDiskVolumeSerialIdentifier"; } }

        protected override IEnumerable<string> GetRawValues()
        {
            string root = Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.System));
            if (string.IsNullOrEmpty(root)) root = Path.GetPathRoot(Environment.CurrentDirectory);
            DriveInfo drive = new DriveInfo(root);
            return new[] { drive.VolumeLabel + "|" + drive.DriveFormat + "|" + drive.TotalSize };
        }
    }

    /// <summary>
    /// A network location (the licence file's folder on a share).
    /// </summary>
    public class NetworkNameIdentifierAlgorithm : SystemIdentifierAlgorithm
    {
        private readonly string networkName;

        public NetworkNameIdentifierAlgorithm(string networkName)
        {
            this.networkName = networkName;
        }

        public override string AlgorithmName { get { return "NetworkNameIdentifier"; } }

        protected override IEnumerable<string> GetRawValues()
        {
            return new[] { networkName };
        }
    }

    public abstract class SystemValidation
    {
        public LicenseError LastError { get; protected set; } = new LicenseError(LicenseError.ERROR_NONE);

        public abstract bool Validate();
    }

    /// <summary>
    /// Fails when files in the temporary and application data folders are dated more than a day
    /// after the system clock, the trace of a clock turned back.
    /// </summary>
    public class SystemClockValidation : SystemValidation
    {
        public override bool Validate()
        {
            DateTime limit = DateTime.UtcNow.AddDays(1);
            string[] folders = { Path.GetTempPath(), Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) };
            foreach (string folder in folders)
            {
                try
                {
                    if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder)) continue;
                    foreach (string entry in Directory.GetFileSystemEntries(folder))
                    {
                        if (File.GetLastWriteTimeUtc(entry) > limit)
                        {
                            LastError = new LicenseError(LicenseError.ERROR_SYSTEM_TIME_INVALID);
                            return false;
                        }
                    }
                }
                catch (Exception)
                {
                    // an unreadable folder proves nothing either way
                }
            }
            LastError = new LicenseError(LicenseError.ERROR_NONE);
            return true;
        }
    }
}

namespace com.softwarekey.Client.Utils
{
    public static class HashUtils
    {
        public static string Sha1Hex(string text)
        {
            using (System.Security.Cryptography.SHA1 sha = System.Security.Cryptography.SHA1.Create())
            {
                byte[] hash = sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(text));
                return BitConverter.ToString(hash).Replace("-", "");
            }
        }
    }
}
