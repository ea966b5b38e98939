using System.Net.NetworkInformation;

namespace HyperSync.Methods
{
    /// <summary>
    /// Reads the hardware address of this machine.
    /// </summary>
    public class MacAddress
    {
        /// <summary>
        /// The address of the first interface that is up and not loopback, as hex digits, or an
        /// empty string when there is none.
        /// </summary>
        public string GetMacAddress()
        {
            foreach (var nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.OperationalStatus == OperationalStatus.Up &&
                    nic.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                    return nic.GetPhysicalAddress().ToString();
            }
            return string.Empty;
        }
    }
}
