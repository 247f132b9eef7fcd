using System;
using System.Collections.Generic;
using System.Management;

using SybeVan.ImageManager.Server;
using SybeVan.Licensing;

namespace SybeVan.Example
{
  /// <summary>
  /// Host of the server: plays the machine's disks for the WMI stand-in, prints the USB drives,
  /// starts the agent factory and waits until Enter.
  /// Usage: Example.exe PORT PASSWORD
  /// </summary>
  public static class Program
  {
    public static void Main(string[] args)
    {
      int port = int.Parse(args[0]);
      AddDisk("USB", @"USBSTOR\DISK&VEN_ACME&PROD_STICK&REV_1.00\20061501", "E:", "STICK");
      AddDisk("IDE", @"IDE\DISK_ACME\5&1A2B&0", "C:", "SYSTEM");
      foreach (UsbDriveInfo drive in UsbDriveInfo.FindAll())
      {
        Console.WriteLine("USB drive {0}: {1}, DeviceId {2}, InstanceId {3}", drive.DriveLetter, drive.VolumeLabel, drive.DeviceId, drive.InstanceId);
      }
      foreach (char letter in "EC")
      {
        UsbDriveInfo found = UsbDriveInfo.Find(letter);
        Console.WriteLine("Find('{0}'): {1}", letter, found == null ? "null" : found.DeviceInstanceId);
      }

      AgentFactory.Start(port, new Agent(args[1]));
      Console.WriteLine("Listening on tcp://localhost:{0}/ImageManager4; press Enter to stop.", port);
      Console.ReadLine();
    }

    #region Private

    /// <summary>
    /// Adds a disk with one partition and logical disk to the WMI stand-in.
    /// </summary>
    private static void AddDisk(string interfaceType, string pnpDeviceId, string letter, string volumeName)
    {
      ManagementObject partition = ManagementClass.AddInstance("Win32_DiskPartition", new Dictionary<string, object>());
      partition.Relate(ManagementClass.AddInstance("Win32_DiskDrive",
        new Dictionary<string, object> { { "InterfaceType", interfaceType }, { "PNPDeviceID", pnpDeviceId } }));
      partition.Relate(ManagementClass.AddInstance("Win32_LogicalDisk",
        new Dictionary<string, object> { { "DeviceID", letter }, { "VolumeName", volumeName } }));
    }

    #endregion
  }
}
