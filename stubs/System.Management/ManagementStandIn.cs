// Stand-in for Windows Management Instrumentation (System.Management). WMI is a Windows service that
// Linux and Mono do not have (Mono's System.Management throws NotImplementedException), so this
// assembly answers the few classes and properties that CApplications asks for from this machine:
// Win32_NetworkAdapterConfiguration from the network interfaces, Win32_Processor and
// Win32_LogicalDisk from /etc/machine-id (Linux has no processor or volume serial number).
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace System.Management
{
    /// <summary>
    /// A WMI class, by name; its instances are computed when asked.
    /// </summary>
    public class ManagementClass
    {
        private string m_ClassName;

        public ManagementClass(string path)
        {
            m_ClassName = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            return new ManagementObjectCollection(GetInstances(m_ClassName));
        }

        internal static List<ManagementObject> GetInstances(string p_className)
        {
            List<ManagementObject> instances = new List<ManagementObject>();
            switch (p_className.ToLowerInvariant())
            {
                case "win32_networkadapterconfiguration":
                    foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
                    {
                        if (adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback) continue;
                        string[] addresses = adapter.GetIPProperties().UnicastAddresses
                            .OrderBy(a => a.Address.AddressFamily == AddressFamily.InterNetwork ? 0 : 1)
                            .Select(a => a.Address.ToString()).ToArray();
                        ManagementObject mo = new ManagementObject();
                        mo.Properties.Add("IPEnabled", adapter.OperationalStatus == OperationalStatus.Up && addresses.Length > 0);
                        mo.Properties.Add("MACAddress", string.Join(":", adapter.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2"))));
                        mo.Properties.Add("IPAddress", addresses);
                        instances.Add(mo);
                    }
                    break;
                case "win32_processor":
                    ManagementObject processor = new ManagementObject();
                    processor.Properties.Add("ProcessorId", MachineId().Substring(0, 16));
                    instances.Add(processor);
                    break;
                case "win32_logicaldisk":
                    ManagementObject disk = new ManagementObject();
                    // DeviceID is fixed to "C:" and this is the only disk returned, whereas WMI
                    // returns an instance for each logical disk with its own drive letter and
                    // serial number.
                    disk.Properties.Add("DeviceID", "C:");
                    string id = MachineId();
                    disk.Properties.Add("VolumeSerialNumber", id.Substring(id.Length - 8));
                    instances.Add(disk);
                    break;
                default:
                    // An unknown class name throws ArgumentException here, where System.Management
                    // throws ManagementException.
                    throw new ArgumentException("Invalid class: " + p_className);
            }
            return instances;
        }

        private static string MachineId()
        {
            return File.ReadAllText("/etc/machine-id").Trim().ToUpperInvariant();
        }
    }

    /// <summary>
    /// The instances that ManagementClass.GetInstances found.
    /// </summary>
    public class ManagementObjectCollection : IEnumerable
    {
        private List<ManagementObject> m_Objects;

        internal ManagementObjectCollection(List<ManagementObject> p_objects)
        {
            m_Objects = p_objects;
        }

        public IEnumerator GetEnumerator()
        {
            return m_Objects.GetEnumerator();
        }
    }

    /// <summary>
    /// One WMI instance; a path such as win32_logicaldisk.deviceid="c:" is found by Get().
    /// </summary>
    public class ManagementObject
    {
        private string m_Path;
        private PropertyDataCollection m_Properties = new PropertyDataCollection();

        internal ManagementObject()
        {
        }

        public ManagementObject(string path)
        {
            m_Path = path;
        }

        public PropertyDataCollection Properties
        {
            get { return m_Properties; }
        }

        public object this[string propertyName]
        {
            get { return GetPropertyValue(propertyName); }
        }

        public object GetPropertyValue(string propertyName)
        {
            return m_Properties[propertyName].Value;
        }

        public void Get()
        {
            // Only a single key="value" pair after the first dot is parsed, whereas WMI object
            // paths can name several keys.
            int dot = m_Path.IndexOf('.');
            int equals = m_Path.IndexOf('=', dot + 1);
            string key = m_Path.Substring(dot + 1, equals - dot - 1);
            string value = m_Path.Substring(equals + 1).Trim('"');
            foreach (ManagementObject mo in ManagementClass.GetInstances(m_Path.Substring(0, dot)))
            {
                if (string.Equals(mo[key].ToString(), value, StringComparison.OrdinalIgnoreCase))
                {
                    m_Properties = mo.Properties;
                    return;
                }
            }
            // A path with no matching instance throws ArgumentException here, where WMI throws
            // ManagementException with the code NotFound.
            throw new ArgumentException("Not found: " + m_Path);
        }
    }

    /// <summary>
    /// The properties of an instance; names match whatever their case, as in WMI.
    /// </summary>
    public class PropertyDataCollection
    {
        private Dictionary<string, PropertyData> m_Properties = new Dictionary<string, PropertyData>(StringComparer.OrdinalIgnoreCase);

        internal void Add(string p_name, object p_value)
        {
            m_Properties.Add(p_name, new PropertyData(p_value));
        }

        public PropertyData this[string propertyName]
        {
            // A property name that is not present throws KeyNotFoundException from the dictionary,
            // where System.Management throws ManagementException.
            get { return m_Properties[propertyName]; }
        }
    }

    /// <summary>
    /// One property's value.
    /// </summary>
    public class PropertyData
    {
        private object m_Value;

        internal PropertyData(object p_value)
        {
            m_Value = p_value;
        }

        public object Value
        {
            get { return m_Value; }
        }
    }
}
