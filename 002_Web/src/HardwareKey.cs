using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace Web
{
    /// <summary>
    /// The key that identifies this machine in the registration: a hash of the machine name and
    /// the physical addresses of its network adapters, as four groups of four hex digits
    /// ("XXXX-XXXX-XXXX-XXXX").
    /// </summary>
    public static class HardwareKey
    {
        public static string Value()
        {
            string addresses = string.Join(";", NetworkInterface.GetAllNetworkInterfaces()
                                                                .Where(ni => ni.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                                                                .Select(ni => ni.GetPhysicalAddress().ToString())
                                                                .Where(address => address.Length > 0)
                                                                .OrderBy(address => address));

            using (SHA1 sha = SHA1.Create())
            {
                string hex = BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "|" + addresses)), 0, 8).Replace("-", "");

                return string.Join("-", Enumerable.Range(0, 4).Select(i => hex.Substring(i * 4, 4)));
            }
        }
    }
}
