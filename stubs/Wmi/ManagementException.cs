// Stand-in for WMI's System.Management, which is part of Windows and not on this machine.

namespace System.Management
{
    /// <summary>
    /// Error of a WMI call, such as a path that names no instance.
    /// </summary>
    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message)
        {
        }
    }
}
