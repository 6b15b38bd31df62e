using System;
using System.Net;
using System.Net.Sockets;

namespace LanroRix
{
    /// <summary>
    /// Sistemske metode licenciranja: točno vrijeme s mreže (SNTP), da provjera datuma ne ovisi o satu računala.
    /// </summary>
    public class SystemMethods
    {
        /// <summary>
        /// NTP poslužitelj (time.windows.com); ne dolazi iz postavki.
        /// </summary>
        public static string NtpServer = "time.windows.com";

        /// <summary>
        /// Današnji datum s NTP poslužitelja u obliku "yyyyMMdd"; prazno ako vrijeme nije dohvaćeno.
        /// </summary>
        public static string GetNetworkTime()
        {
            try
            {
                byte[] ntpData = new byte[48];
                ntpData[0] = 0x1B; // LI = 0, verzija 3, način 3 (klijent)

                using (var socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
                {
                    socket.ReceiveTimeout = 3000;
                    socket.Connect(new IPEndPoint(Dns.GetHostAddresses(NtpServer)[0], 123));
                    socket.Send(ntpData);
                    socket.Receive(ntpData);
                }

                // vrijeme odašiljanja: sekunde od 1.1.1900. na bajtovima 40..43 (big-endian)
                ulong sekunde = ((ulong)ntpData[40] << 24) | ((ulong)ntpData[41] << 16) | ((ulong)ntpData[42] << 8) | ntpData[43];
                DateTime vrijeme = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(sekunde).ToLocalTime();
                return vrijeme.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return string.Empty;
            }
        }
    }
}
