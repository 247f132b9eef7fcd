// Stand-in for WMI's System.Management, which is part of Windows and not on this machine.
using System.Collections.Generic;

namespace System.Management
{
    /// <summary>
    /// A WMI instance: its class, its properties and the instances related to it.
    /// </summary>
    public class ManagementObject
    {
        private string m_className;
        private Dictionary<string, object> m_properties;
        private List<ManagementObject> m_related;

        /// <summary>
        /// Binds to the instance at a path of the form Class.Key='Value'.
        /// </summary>
        public ManagementObject(string path)
        {
            int dot = path.IndexOf('.');
            int equals = path.IndexOf('=');
            string key = path.Substring(dot + 1, equals - dot - 1);
            string value = path.Substring(equals + 1).Trim('\'');
            ManagementObject instance = new ManagementClass(path.Remove(dot)).GetInstances().Find(
                i => string.Equals(Convert.ToString(i.m_properties[key]), value, StringComparison.OrdinalIgnoreCase));
            if (instance == null)
                throw new ManagementException(string.Format("Not found: {0}", path));
            m_className = instance.m_className;
            m_properties = instance.m_properties;
            m_related = instance.m_related;
        }

        internal ManagementObject(string className, IDictionary<string, object> properties)
        {
            m_className = className;
            m_properties = new Dictionary<string, object>(properties, StringComparer.OrdinalIgnoreCase);
            m_related = new List<ManagementObject>();
        }

        public object this[string propertyName]
        {
            get { return m_properties[propertyName]; }
        }

        /// <summary>
        /// Returns the instances of the given class related to this one.
        /// </summary>
        public List<ManagementObject> GetRelated(string className)
        {
            return m_related.FindAll(i => i.IsOf(className));
        }

        /// <summary>
        /// Relates two instances, seen from both sides, to play the machine.
        /// </summary>
        public void Relate(ManagementObject other)
        {
            m_related.Add(other);
            other.m_related.Add(this);
        }

        internal bool IsOf(string className)
        {
            return string.Equals(m_className, className, StringComparison.OrdinalIgnoreCase);
        }
    }
}
