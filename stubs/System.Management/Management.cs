// Stand-in for the System.Management (WMI) assembly, whose queries throw
// NotImplementedException under Mono. It answers a "SELECT * FROM Win32_Processor" query
// with one object per processor that this machine's /proc/cpuinfo lists (its fields, and
// its number as ProcessorId).
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        private readonly string query;

        public ManagementObjectSearcher(string queryString)
        {
            query = queryString;
        }

        public ManagementObjectCollection Get()
        {
            var result = new ManagementObjectCollection();
            if (!query.EndsWith("Win32_Processor", StringComparison.OrdinalIgnoreCase) || !File.Exists("/proc/cpuinfo"))
                return result;
            ManagementObject current = null;
            foreach (string line in File.ReadAllLines("/proc/cpuinfo"))
            {
                int colon = line.IndexOf(':');
                if (colon < 0) continue;
                string name = line.Substring(0, colon).Trim(), value = line.Substring(colon + 1).Trim();
                if (name == "processor") result.Add(current = new ManagementObject());
                if (current != null) current.Properties[name == "processor" ? "ProcessorId" : name] = value;
            }
            return result;
        }
    }

    public class ManagementObjectCollection : List<ManagementObject>
    {
    }

    public class ManagementObject
    {
        internal readonly Dictionary<string, object> Properties = new Dictionary<string, object>();

        public object this[string propertyName]
        {
            get { object value; return Properties.TryGetValue(propertyName, out value) ? value : null; }
        }
    }
}
