// Stand-in for WMI (System.Management), which Mono lacks: only what GetMACADDR calls, listing
// this machine's network adapters as Win32_NetworkAdapterConfiguration does.
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace System.Management
{
    class ManagementClass
    {
        /// <summary>
        /// This stub ignores the path and always lists network adapters, whereas real WMI
        /// enumerates whatever class the path names.
        /// </summary>
        public ManagementClass(string path)
        {
        }

        public ManagementObjectCollection GetInstances()
        {
            ManagementObjectCollection moc = new ManagementObjectCollection();
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                moc.Add(new ManagementObject
                {
                    ["IPEnabled"] = nic.OperationalStatus == OperationalStatus.Up && nic.NetworkInterfaceType != NetworkInterfaceType.Loopback
                        && nic.GetIPProperties().UnicastAddresses.Any(a => a.Address.AddressFamily == AddressFamily.InterNetwork),
                    ["MacAddress"] = string.Join(":", nic.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2")))
                });
            }
            return moc;
        }
    }

    class ManagementObjectCollection : List<ManagementObject> { }

    class ManagementObject : Dictionary<string, object> { }
}
