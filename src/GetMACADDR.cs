/*
 * Reads the MAC address of the first IP-enabled network adapter through WMI and returns it, or a
 * fixed fallback string if the query throws.
 */
using System;
using System.Management;

namespace ADGoMaster
{
    class GetMACADDR
    {
        public static string GetNetworkAdpaterID()
        {
            try
            {
                string netnum = "";
                ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    // Only the first IP-enabled adapter is used; with none, an empty string is
                    // returned.
                    if ((bool)mo["IPEnabled"])
                    {
                        netnum += mo["MacAddress"].ToString() + " ";
                        break;
                    }
                }
                moc = null;
                mc = null;

                netnum = netnum.Trim();
                return netnum;
            }
            catch (Exception)
            {

                return "uMnIk";
            }

        }

    }
}
