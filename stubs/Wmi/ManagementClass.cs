// Stand-in for WMI's System.Management, which is part of Windows and not on this machine.
// It keeps the machine's WMI instances in memory; AddInstance puts them there.
using System.Collections.Generic;

namespace System.Management
{
    /// <summary>
    /// A WMI class, whose instances are those added with AddInstance.
    /// </summary>
    public class ManagementClass
    {
        private static List<ManagementObject> s_instances = new List<ManagementObject>();
        private string m_className;

        public ManagementClass(string className)
        {
            m_className = className;
        }

        /// <summary>
        /// Adds an instance of a class with its properties, to play the machine.
        /// </summary>
        public static ManagementObject AddInstance(string className, IDictionary<string, object> properties)
        {
            var instance = new ManagementObject(className, properties);
            s_instances.Add(instance);
            return instance;
        }

        /// <summary>
        /// Returns the instances of this class.
        /// </summary>
        public List<ManagementObject> GetInstances()
        {
            return s_instances.FindAll(i => i.IsOf(m_className));
        }
    }
}
