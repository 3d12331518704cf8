// Stand-in for WMI (System.Management), which Mono does not implement. It holds only what
// Player.GetCPUInfo calls: the instances of Win32_Processor, one per processor in /proc/cpuinfo,
// each with its ProcessorId built in hex from that processor's identifying fields.
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementClass : IDisposable
    {
        private readonly string path;

        public ManagementClass(string path)
        {
            this.path = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            if (this.path != "Win32_Processor")
            {
                throw new NotSupportedException(this.path);
            }
            ManagementObjectCollection instances = new ManagementObjectCollection();
            foreach (string block in File.ReadAllText("/proc/cpuinfo").Split(new[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                Dictionary<string, string> fields = new Dictionary<string, string>();
                foreach (string line in block.Split('\n'))
                {
                    int colon = line.IndexOf(':');
                    if (colon > 0)
                    {
                        fields[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                    }
                }
                if (fields.ContainsKey("processor"))
                {
                    ManagementObject processor = new ManagementObject();
                    processor.Properties["ProcessorId"] = new PropertyData(ProcessorId(fields));
                    instances.Add(processor);
                }
            }
            return instances;
        }

        // x86: the CPUID signature from family, model and stepping; Arm: the MIDR from implementer, variant, part and revision.
        private static string ProcessorId(Dictionary<string, string> cpu)
        {
            uint id;
            if (cpu.ContainsKey("cpu family"))
            {
                uint family = Number(cpu["cpu family"]), model = Number(cpu["model"]);
                id = Number(cpu["stepping"]) | (model & 0xF) << 4 | Math.Min(family, 15) << 8 | (model >> 4) << 16 | (family > 15 ? family - 15 : 0) << 20;
            }
            else
            {
                id = Number(cpu["CPU implementer"]) << 24 | Number(cpu["CPU variant"]) << 20 | 0xFu << 16 | Number(cpu["CPU part"]) << 4 | Number(cpu["CPU revision"]);
            }
            return id.ToString("X8");
        }

        public void Dispose()
        {
        }

        private static uint Number(string text)
        {
            return Convert.ToUInt32(text, text.StartsWith("0x") ? 16 : 10);
        }
    }

    public class ManagementObjectCollection : List<ManagementObject>, IDisposable
    {
        public void Dispose()
        {
        }
    }

    public class ManagementObject : IDisposable
    {
        public readonly Dictionary<string, PropertyData> Properties = new Dictionary<string, PropertyData>();

        public void Dispose()
        {
        }
    }

    public class PropertyData
    {
        public PropertyData(object value)
        {
            this.Value = value;
        }

        public object Value { get; private set; }
    }
}
