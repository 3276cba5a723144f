/*
 * Reads hardware identifiers through WMI, checks whether the network is reachable with pings, and
 * reads and writes registry values. The WMI helpers take a property from the first matching
 * instance of a class, and each composite ID joins several such values with no separator. The
 * registry methods share the static BaseKey: each public method sets it to LocalMachine or
 * CurrentUser just before calling AddKey or GetKey, which act on whatever it holds at that moment.
 * Registry and ping errors are caught, and are either shown through MessageHelper or ignored, so
 * callers get null, false or no effect instead of an exception.
 */
namespace ObbeLia
{
    using Common;
    using Microsoft.Win32;
    using System;
    using System.Management;
    using System.Net.NetworkInformation;

    public class SystemManager
    {
        /// <summary>
        /// Hive used by AddKey and GetKey; each caller sets it first, so the most recent assignment
        /// decides which hive is touched.
        /// </summary>
        private static RegistryKey BaseKey;

        #region ID Methods

        /// <summary>
        /// Returns the requested property of the first instance whose filter property prints as
        /// "True". For example, MACID takes the MAC address of the first adapter configuration with
        /// IPEnabled true. A property read that throws is skipped and the search goes on; an empty
        /// string means no instance matched.
        /// </summary>
        private static string Identifier(string wmiClass, string wmiProperty, string wmiMustBeTrue)
        {
            string str = "";
            ManagementClass managementClass = new ManagementClass(wmiClass);
            foreach (ManagementObject instance in managementClass.GetInstances())
            {
                if (((instance[wmiMustBeTrue].ToString() == "True") && (str == "")) && (str == ""))
                {
                    try
                    {
                        str = instance[wmiProperty].ToString();
                        break;
                    }
                    catch
                    {
                    }
                }
            }
            return str;
        }

        /// <summary>
        /// Returns the property of the first instance where it is non-null. With two disk drives,
        /// for example, only the first drive's Model is used. Reads that are null or throw are
        /// skipped, and an empty string means none had a value.
        /// </summary>
        private static string Identifier(string wmiClass, string wmiProperty)
        {
            string str = "";
            ManagementClass managementClass = new ManagementClass(wmiClass);

            foreach (ManagementObject instance in managementClass.GetInstances())
            {
                if (str == "")
                {
                    try
                    {
                        object p = instance[wmiProperty];

                        if (p != null)
                        {
                            str = p.ToString();
                            break;
                        }
                    }
                    catch
                    {
                    }
                }
            }
            return str;
        }


        /// <summary>
        /// Tries UniqueId, then ProcessorId, then Name, falling back to Manufacturer when Name is
        /// empty, and appends MaxClockSpeed only on that last path. For example, with no UniqueId
        /// or ProcessorId, a Name of "X" and a speed of 3000 give "X3000". The license service
        /// receives this value on both register and unregister.
        /// </summary>
        public static string CPUID
        {
            get
            {
                string str = Identifier("Win32_Processor", "UniqueId");

                if (str == "")
                {
                    str = Identifier("Win32_Processor", "ProcessorId");
                    
                    if (str == "")
                    {
                        str = Identifier("Win32_Processor", "Name");
                        
                        if (str == "")
                        {
                            str = Identifier("Win32_Processor", "Manufacturer");
                        }
                        str = str + Identifier("Win32_Processor", "MaxClockSpeed");
                    }
                }
                return str;
            }
        }

        public static string BIOSID
        {
            get
            {
                // Joins six BIOS properties with no separator, so an empty property simply drops
                // out: "A", "" and "B" give "AB".
                return (Identifier("Win32_BIOS", "Manufacturer") + Identifier("Win32_BIOS", "SMBIOSBIOSVersion") + Identifier("Win32_BIOS", "IdentificationCode") + Identifier("Win32_BIOS", "SerialNumber") + Identifier("Win32_BIOS", "ReleaseDate") + Identifier("Win32_BIOS", "Version"));
            }
        }

        public static string DISKID
        {
            get
            {
                // Only the first disk drive that has each property contributes, and the values are
                // joined with no separator.
                return (Identifier("Win32_DiskDrive", "Model") + Identifier("Win32_DiskDrive", "Manufacturer") + Identifier("Win32_DiskDrive", "Signature") + Identifier("Win32_DiskDrive", "TotalHeads"));
            }
        }

        public static string BASEID
        {
            get
            {
                // Joins four baseboard properties with no separator.
                return (Identifier("Win32_BaseBoard", "Model") + Identifier("Win32_BaseBoard", "Manufacturer") + Identifier("Win32_BaseBoard", "Name") + Identifier("Win32_BaseBoard", "SerialNumber"));
            }
        }

        public static string VIDEOID
        {
            get
            {
                // Driver version followed by name, each from the first video controller that has
                // the value.
                return (Identifier("Win32_VideoController", "DriverVersion") + Identifier("Win32_VideoController", "Name"));
            }
        }

        /// <summary>
        /// MAC address of the first network adapter configuration with IP enabled, or an empty
        /// string when there is none.
        /// </summary>
        public static string MACID
        {
            get
            {
                return Identifier("Win32_NetworkAdapterConfiguration", "MACAddress", "IPEnabled");
            }
        }

        /// <summary>
        /// Pings each host with a 100 ms timeout and counts failed replies. The result is true
        /// unless every host failed: the first failing and the second answering gives a count of 1
        /// of 2, so true. If Send throws, the result is true only when some earlier host had
        /// replied. For example, a first success followed by a throw gives 0 failures against 1
        /// host tried, so true, while a throw on the first host gives false.
        /// </summary>
        public static bool ISNetworkAvailable()
        {
            bool flag = false;

            string[] strArray = new string[] { "203.0.113.10", "www.google.com" };

            Ping p = new Ping();
            Int32 piCount = 0;
            int index = 0;
            try
            {
                while (index < strArray.Length)
                {
                    PingReply reply = p.Send(strArray[index], 100);
                    if (reply.Status != IPStatus.Success)
                    {
                        piCount++;
                    }
                    if (piCount == strArray.Length)
                    {
                        flag = false;
                    }
                    else
                    {
                        flag = true;
                    }
                    index++;
                }
            }
            catch (Exception exception)
            {
                flag = piCount < index;
                MessageHelper.ShowMessage(exception.ToString());
            }
            p.Dispose();
            return flag;
        }

        #endregion

        /// <summary>
        /// Works on LocalMachine only. When keyPath exists it deletes the child key strSubkey. A
        /// missing child, or a child that has subkeys of its own, makes DeleteSubKey throw; the
        /// handler closes the key and shows the message. A missing keyPath does nothing.
        /// </summary>
        public static void RemoveRegistrySubKey(string keyPath, string strSubkey)
        {
            RegistryKey subKey = null;
            try
            {
                BaseKey = Registry.LocalMachine;
                subKey = BaseKey.OpenSubKey(keyPath, true);
                if (subKey != null)
                {
                    subKey.DeleteSubKey(strSubkey);
                    subKey.Close();
                }
            }
            catch (Exception exception)
            {
                if (subKey != null)
                {
                    subKey.Close();
                }
                MessageHelper.ShowMessage(exception.ToString());
            }
        }

        /// <summary>
        /// Writes the value under both LocalMachine and CurrentUser. Each attempt has its own
        /// catch, so a failure in one hive does not stop the write to the other.
        /// </summary>
        public static void ADDRegistrySubKeyValue(string keyPath, string strSubkey, string value)
        {
            try
            {
                try
                {
                    BaseKey = Registry.LocalMachine;
                    AddKey(keyPath, strSubkey, value);
                }
                catch
                {
                }

                try
                {
                    BaseKey = Registry.CurrentUser;
                    AddKey(keyPath, strSubkey, value);
                }
                catch
                {
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// When the key exists, the value is written only if it is not already present, so an
        /// existing value is kept. When the key is missing, only its last path segment is created
        /// under the parent. For example, "SOFTWARE\A\B" creates B when "SOFTWARE\A" exists and
        /// writes nothing when it does not. A path with no backslash makes Substring throw, and the
        /// handler shows the message.
        /// </summary>
        private static void AddKey(string keyPath, string strSubkey, string value)
        {
            RegistryKey key = null;
            try
            {
                key = BaseKey.OpenSubKey(keyPath, true);
                if (key != null)
                {
                    object existingValue = key.GetValue(strSubkey);

                    if (existingValue == null)
                    {
                        key.SetValue(strSubkey, value);
                    }

                    key.Close();
                }
                else
                {
                    int idx = keyPath.LastIndexOf(@"\");
                    string path = keyPath.Substring(0, idx);
                    RegistryKey parentKey = BaseKey.OpenSubKey(path, true);
                    if (parentKey != null)
                    {
                        key = parentKey.CreateSubKey(keyPath.Substring(idx + 1));
                        parentKey.Close();
                    }
                    if (key != null)
                    {
                        key.SetValue(strSubkey, value);
                        key.Close();
                    }
                }
            }
            catch (Exception exception)
            {
                if (key != null)
                {
                    key.Close();
                }
                MessageHelper.ShowMessage(exception.ToString());
            }
        }

        /// <summary>
        /// Writes to one fixed key under SOFTWARE in LocalMachine and creates its two levels as
        /// needed. Unlike AddKey, it overwrites an existing value.
        /// </summary>
        public static void ADDRegistrySubKeyValue(string strSubkey, string value)
        {
            RegistryKey key = null;
            try
            {
                BaseKey = Registry.LocalMachine;
                key = BaseKey.OpenSubKey("SOFTWARE\\Alrovia\\ADOVIEW", true);

                if (key == null)
                {
                    RegistryKey parentKey = BaseKey.OpenSubKey("SOFTWARE\\Alrovia", true);

                    if (parentKey == null)
                    {
                        RegistryKey softwareKey = BaseKey.OpenSubKey("SOFTWARE", true);
                        parentKey = softwareKey.CreateSubKey("Alrovia");
                        softwareKey.Close();
                    }
                   
                    key = parentKey.CreateSubKey("ADOVIEW");
                    parentKey.Close();
                }
                key.SetValue(strSubkey, value);
                key.Close();
            }

            catch (Exception exception)
            {
                if (key != null)
                {
                    key.Close();
                }

                MessageHelper.ShowMessage(exception.ToString());
            }
        }

        /// <summary>
        /// LocalMachine is read first and CurrentUser only when that gives null, so a LocalMachine
        /// value hides a CurrentUser one.
        /// </summary>
        public static object GetRegistrySubKeyValue(string keyPath, string strSubkey)
        {
            object result = null;

            RegistryKey key = null;
            try
            {
                try
                {
                    BaseKey = Registry.LocalMachine;
                    result = GetKey(keyPath, strSubkey);
                }
                catch
                {
                }

                if (result == null)
                {
                    try
                    {
                        BaseKey = Registry.CurrentUser;
                        result = GetKey(keyPath, strSubkey);
                    }
                    catch
                    {

                    }
                }
            }
            catch (Exception exception)
            {
                if (key != null)
                {
                    key.Close();
                }
                MessageHelper.ShowMessage(exception.ToString());
            }

            return result;
        }

        /// <summary>
        /// The key is opened writable, so a hive the process may not write to makes OpenSubKey
        /// throw. The message is shown and null is returned, which sends GetRegistrySubKeyValue on
        /// to CurrentUser.
        /// </summary>
        private static object GetKey(string keyPath, string strSubkey)
        {
            object result = null;
            RegistryKey key = null;
            try
            {
                key = BaseKey.OpenSubKey(keyPath, true);
                if (key != null)
                {
                    result = key.GetValue(strSubkey);
                    key.Close();
                }
            }
            catch (Exception exception)
            {
                if (key != null)
                {
                    key.Close();
                }
                MessageHelper.ShowMessage(exception.ToString());
            }

            return result;
        }

    }
}
