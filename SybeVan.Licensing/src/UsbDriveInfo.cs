/*
 * Lists drives that sit on USB-attached disks, using WMI, and records each one's drive letter,
 * volume label and Plug and Play device instance ID. FindAll starts at every disk drive whose
 * InterfaceType is "USB" and walks through its partitions down to its logical disks. Find works
 * the other way, from one logical disk up to its disk drive. Both build results through the
 * constructor, which stores empty strings in place of a null label or ID; DeviceId and InstanceId
 * then split the stored ID at its last backslash.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Security.Cryptography;
using SybeVan.Licensing.Properties;

namespace SybeVan.Licensing
{
    public class UsbDriveInfo
    {
        private char m_driveLetter;
        private string m_volumeLabel;
        private string m_deviceInstanceId;

        public static List<UsbDriveInfo> FindAll()
        {
            List<UsbDriveInfo> found = new List<UsbDriveInfo>();
            foreach (ManagementObject diskdrive_instance in new ManagementClass("Win32_Diskdrive").GetInstances())
            {
                if (Convert.ToString(diskdrive_instance["InterfaceType"]) != "USB")
                    continue;
                foreach (ManagementObject partition_instance in diskdrive_instance.GetRelated("Win32_DiskPartition"))
                {
                    foreach (var logicaldisk_instance in partition_instance.GetRelated("Win32_LogicalDisk"))
                    {
                        // A logical disk's DeviceId has the form "E:", so index 0 is the letter. A
                        // USB disk with two lettered partitions yields two entries that share the
                        // same PNPDeviceID.
                        found.Add(new UsbDriveInfo(Convert.ToString(logicaldisk_instance["DeviceId"])[0], Convert.ToString(logicaldisk_instance["VolumeName"]), Convert.ToString(diskdrive_instance["PNPDeviceID"])));
                    }
                }
            }
            return found;
        }


        public static UsbDriveInfo Find(char driveLetter)
        {
            try
            {
                // The WMI path is keyed on a DeviceID such as 'E:'. Querying a letter that has no
                // logical disk raises ManagementException, and the catch below turns that into
                // null.
                ManagementObject logicaldisk_instance = new ManagementObject(string.Format("Win32_LogicalDisk.DeviceID='{0}:'", driveLetter));
                {
                    foreach (ManagementObject partition_instance in logicaldisk_instance.GetRelated("Win32_DiskPartition"))
                    {
                        foreach (var diskdrive_instance in partition_instance.GetRelated("Win32_DiskDrive"))
                        {
                            if (Convert.ToString(diskdrive_instance["InterfaceType"]) != "USB")
                                continue;
                            return new UsbDriveInfo(Convert.ToString(logicaldisk_instance["DeviceId"])[0], Convert.ToString(logicaldisk_instance["VolumeName"]), Convert.ToString(diskdrive_instance["PNPDeviceID"]));
                        }
                    }
                }
            }
            catch (ManagementException )
            {
                return null;
            }
            // Reached when the letter exists but none of its related disk drives reports USB, for
            // example a letter on an internal fixed disk.
            return null;
        }


        public UsbDriveInfo(char driveLetter, string volumeLabel, string deviceInstanceId)
        {
            // Both cases are accepted: 'E' lowers to 'e' and passes, while '1' or ':' throws.
            if (char.ToLower(driveLetter) < 'a' || char.ToLower(driveLetter) > 'z')
                throw new ArgumentException(Strings.ErrorDriveLetterMustBeLetter);
            m_driveLetter = driveLetter;
            m_volumeLabel = volumeLabel == null ? String.Empty : volumeLabel;
            m_deviceInstanceId = deviceInstanceId == null ? String.Empty : deviceInstanceId;
        }


        /// <summary>
        /// Returns drive letter (eg: "e")
        /// </summary>
        public char DriveLetter 
        {
            get { return m_driveLetter; }
            set { m_driveLetter = value; }
        }

        public string VolumeLabel
        {
            get { return m_volumeLabel; }
            set { m_volumeLabel = value; }
        }

        /// <summary>
        /// Returns Device Instance ID (eg: USBSTOR\DISK", ...")
        /// </summary>
        public string DeviceInstanceId
        {
            get { return m_deviceInstanceId; }
            set { m_deviceInstanceId = value;}
        }

        /// <summary> 
        /// Returns the Device Id portion from the Device Instance ID (eg: USBSTOR\Disk&Ven_SanDisk&Prod_Cruzer_Titanium&Rev_1.27)
        /// </summary>
        public string DeviceId
        {
            get
            {
                // For "USBSTOR\DISK&VEN_X\123", the text before the last backslash is
                // "USBSTOR\DISK&VEN_X". With no backslash, the whole ID is returned.
                int slash = m_deviceInstanceId.LastIndexOf(@"\");
                if (slash < 0)
                    return m_deviceInstanceId;
                return m_deviceInstanceId.Remove(slash);
            }
        }

        /// <summary>
        /// Returns the Device Instance ID portion from the Device Instance ID (eg: 20060615035552)
        /// </summary>
        public string InstanceId
        {
            get
            {
                int slash = m_deviceInstanceId.LastIndexOf(@"\");
                // A missing backslash returns empty, and so does one in the last position, such as
                // "A\". Otherwise, "USBSTOR\DISK&VEN_X\123" gives "123".
                if (slash < 0 || slash >= m_deviceInstanceId.Length - 1)
                    return String.Empty;
                return m_deviceInstanceId.Substring(slash + 1);
            }
        }




    }
}
