/*
 * Checks UsbDriveInfo against WMI instances kept in memory by ManagementClass. Each test adds disk
 * drives, partitions and logical disks joined by Relate. Only logical disks reached from a USB
 * disk drive may count. The instance list is static and shared by all tests, so each test uses its
 * own letters and device ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Resources;

using SybeVan.Licensing;
using Xunit;

namespace SybeVan.Tests
{
    public class UsbDriveInfoTests
    {
        [Fact]
        public void FindAllGivesEachLogicalDiskOfUsbDisksOnly()
        {
            // One USB disk carries F: and G:, and an IDE disk carries H:. The USB id must give
            // exactly F then G, and H must never appear.
            AddDisk("USB", @"USBSTOR\DISK&VEN_A\1", "F:", "G:");
            AddDisk("IDE", @"IDE\DISK\2", "H:");

            List<UsbDriveInfo> drives = UsbDriveInfo.FindAll();
            Assert.Equal(new[] { 'F', 'G' }, drives.Where(d => d.DeviceInstanceId == @"USBSTOR\DISK&VEN_A\1").Select(d => d.DriveLetter));
            Assert.DoesNotContain(drives, d => d.DriveLetter == 'H');
        }

        [Fact]
        public void FindGivesTheUsbDriveBehindALetterElseNull()
        {
            AddDisk("USB", @"USBSTOR\DISK&VEN_B\3", "J:");
            AddDisk("SCSI", @"SCSI\DISK\4", "K:");

            UsbDriveInfo drive = UsbDriveInfo.Find('J');
            // AddDisk labels each logical disk "Label " plus its letter, so J: gives "Label J:".
            Assert.Equal("Label J:", drive.VolumeLabel);
            Assert.Equal(@"USBSTOR\DISK&VEN_B\3", drive.DeviceInstanceId);
            // K: lies on a SCSI disk and Z: on no disk at all, so both give null.
            Assert.Null(UsbDriveInfo.Find('K'));
            Assert.Null(UsbDriveInfo.Find('Z'));
        }

        [Fact]
        public void IdsSplitAtTheLastBackslashAndTheLetterMustBeALetter()
        {
            var drive = new UsbDriveInfo('e', "Stick", @"USBSTOR\DISK&VEN_C\20060615035552");
            // The id splits at its last backslash, with the device id before it and the instance
            // id after. With no backslash, the whole id is the device id and the instance id is
            // empty.
            Assert.Equal(@"USBSTOR\DISK&VEN_C", drive.DeviceId);
            Assert.Equal("20060615035552", drive.InstanceId);
            drive = new UsbDriveInfo('E', "Stick", "USBSTOR");
            Assert.Equal("USBSTOR", drive.DeviceId);
            Assert.Equal("", drive.InstanceId);

            var error = Assert.Throws<ArgumentException>(() => new UsbDriveInfo('1', "Stick", "USBSTOR"));
            var strings = new ResourceManager("SybeVan.Licensing.Properties.Strings", typeof(UsbDriveInfo).Assembly);
            // The expected message is read from the library's own resources, so the comparison
            // does not depend on the wording or the UI culture.
            Assert.Equal(strings.GetString("ErrorDriveLetterMustBeLetter"), error.Message);
        }

        /// <summary>
        /// Plays a disk of the machine, with one partition and logical disk for each letter.
        /// </summary>
        private static void AddDisk(string interfaceType, string pnpDeviceId, params string[] letters)
        {
            ManagementObject disk = ManagementClass.AddInstance("Win32_DiskDrive",
                new Dictionary<string, object> { { "InterfaceType", interfaceType }, { "PNPDeviceID", pnpDeviceId } });
            foreach (string letter in letters)
            {
                ManagementObject partition = ManagementClass.AddInstance("Win32_DiskPartition", new Dictionary<string, object>());
                partition.Relate(disk);
                ManagementClass.AddInstance("Win32_LogicalDisk",
                    new Dictionary<string, object> { { "DeviceID", letter }, { "VolumeName", "Label " + letter } }).Relate(partition);
            }
        }
    }
}
