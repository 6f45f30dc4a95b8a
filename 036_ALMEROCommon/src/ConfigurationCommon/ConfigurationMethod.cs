/*
 * Points the WCF client endpoints in the application's own config file at a chosen server and
 * checks whether that server answers. UpdateConfig and UpdateConfigs walk every client endpoint,
 * replace the host:port text between "://" and the next '/', and save the modified config. net.tcp
 * endpoints get the TCP port and others the HTTP port; UpdateConfigs also sends PrintService
 * endpoints to a print host. The linkurl reference hands one rewritten address back to the caller.
 * IsAccessible first reads a URL over HTTP, then opens a TCP connection to the same host, using
 * Ipaddress and GetIpaddress4 to turn a host name into an IPv4 address.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel.Configuration;
using System.Text;
using System.Text.RegularExpressions;

namespace ALMERO.Common.ConfigurationCommon
{
    public class ConfigurationMethod
    {
        public void UpdateConfig(string serverIpAddress, string serverPort, string tcpport, ref string linkurl, string printConfigIP, string printConfigPort)
        {
            // Opens the config file of the running executable; changes reach disk only through the
            // Save call at the end.
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            ServiceModelSectionGroup serviceModelSectionGroup = config.SectionGroups["system.serviceModel"] as ServiceModelSectionGroup;
            if (serviceModelSectionGroup != null)
                foreach (ChannelEndpointElement endpointElement in serviceModelSectionGroup.Client.Endpoints)
                {
                    var pattern = @"://.*?/";
                    var address = endpointElement.Address;
                    if (address != null)
                    {
                        var strAddress = address.ToString();
                        if (!string.IsNullOrEmpty(strAddress) && !("" == strAddress.Trim()))
                        {
                            // "net.tcp" is searched anywhere in the address text, not only in the
                            // scheme.
                            if (strAddress.Contains("net.tcp"))
                            {
                                var str = string.Format("://{0}:{1}/", serverIpAddress, tcpport);
                                strAddress = Regex.Replace(strAddress, pattern, str);
                                endpointElement.Address = new Uri(strAddress);
                            }
                            else
                            {
                                var str = string.Format("://{0}:{1}/", serverIpAddress, serverPort);
                                strAddress = Regex.Replace(strAddress, pattern, str);
                                // linkurl takes the address only when the service path appears
                                // after position 0; with several matching endpoints the last one
                                // in config order wins, and with none linkurl keeps its incoming
                                // value.
                                if (strAddress.LastIndexOf("MELREVIO.Server/YUserService", StringComparison.Ordinal) > 0)
                                {
                                    linkurl = strAddress;
                                }
                                endpointElement.Address = new Uri(strAddress);
                            }
                        }
                    }
                }

            // ConfigurationSaveMode.Modified writes only the properties that were changed.
            config.Save(ConfigurationSaveMode.Modified);
        }


        public void UpdateConfigs(string serverIpAddress, string serverPort, string tcpport, ref string linkurl, string printConfigIP, string printConfigPort)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            ServiceModelSectionGroup serviceModelSectionGroup = config.SectionGroups["system.serviceModel"] as ServiceModelSectionGroup;
            if (serviceModelSectionGroup != null)
                foreach (ChannelEndpointElement endpointElement in serviceModelSectionGroup.Client.Endpoints)
                {
                    var pattern = @"://.*?/";
                    var address = endpointElement.Address;
                    if (address != null)
                    {
                        var strAddress = address.ToString();
                        if (!string.IsNullOrEmpty(strAddress) && !("" == strAddress.Trim()))
                        {
                            // A PrintService endpoint gets the print address and skips the
                            // server rewrite below.
                            if (strAddress.Contains("PrintService"))
                            {
                                //   打印处理地址
                                var print = string.Format("://{0}:{1}/", printConfigIP, printConfigPort);
                                if (string.IsNullOrWhiteSpace(printConfigPort))
                                {
                                    print = string.Format("://{0}:{1}/", printConfigIP, "9090");
                                }

                                strAddress = Regex.Replace(strAddress, pattern, print);
                                // linkurl is set for every PrintService endpoint, so whichever of
                                // these and the YUserService endpoint comes last in config order
                                // decides its final value.
                                linkurl = strAddress;
                                endpointElement.Address = new Uri(strAddress);
                                // Skips the server rewrite, so a PrintService address that also
                                // contains net.tcp keeps the print host.
                                continue;
                            }

                            if (strAddress.Contains("net.tcp"))
                            {
                                var str = string.Format("://{0}:{1}/", serverIpAddress, tcpport);
                                // An empty or whitespace TCP port falls back to 4530.
                                if (string.IsNullOrWhiteSpace(tcpport))
                                {
                                    str = string.Format("://{0}:{1}/", serverIpAddress, "4530");
                                }
                                strAddress = Regex.Replace(strAddress, pattern, str);
                                endpointElement.Address = new Uri(strAddress);
                            }
                            else
                            {
                                var str = string.Format("://{0}:{1}/", serverIpAddress, serverPort);
                                strAddress = Regex.Replace(strAddress, pattern, str);
                                if (strAddress.LastIndexOf("MELREVIO.Server/YUserService", StringComparison.Ordinal) > 0)
                                {
                                    linkurl = strAddress;
                                }
                                endpointElement.Address = new Uri(strAddress);
                            }
                        }
                    }
                }

            config.Save(ConfigurationSaveMode.Modified);
        }

        public bool IsAccessible(string webUrl, string tcpport)
        {
            try
            {
                // Any exception from the HTTP read, including a non-success status, returns false
                // through the outer catch; an empty response body also counts as unreachable.
                var wc = new WebClient();
                Stream stream = wc.OpenRead(webUrl);
                var reader = new StreamReader(stream, Encoding.GetEncoding("utf-8"));
                var str = reader.ReadToEnd();
                stream.Close();
                if (string.IsNullOrEmpty(str))
                    return false;

                try
                {
                    string ipaddress = webUrl.Substring(0, webUrl.LastIndexOf(":")).Substring(webUrl.LastIndexOf("//") + 2);
                    string _Ipadress = ipaddress;
                    if (!Ipaddress(ipaddress))
                    {
                        // Host names are resolved to an IPv4 address; when none is found, parsing
                        // the empty string throws and the check returns false.
                        _Ipadress = GetIpaddress4(ipaddress);
                    }
                    // A non-numeric tcpport makes Int32.Parse throw, and a refused or unreachable
                    // connection throws in Connect; both return false through the inner catch.
                    var ep = new IPEndPoint(IPAddress.Parse(_Ipadress), Int32.Parse(tcpport));
                    var client = new TcpClient();
                    client.Connect(ep);
                    client.Close();
                }
                catch
                {
                    return false;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 是否为IP地址
        /// </summary>
        /// <param name="ipaddres">要判断的字符串</param>
        /// <returns>是与否</returns>
        public bool Ipaddress(string ipaddres)
        {
            try
            {
                var isIPAddress = false;
                IPAddress address;
                // TryParse accepts IPv6 text as well, so such a host skips the DNS lookup.
                if (IPAddress.TryParse(ipaddres, out address))
                {
                    isIPAddress = true;
                }
                else
                {
                    isIPAddress = false;
                }
                return isIPAddress;
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// 获取计算机IPADRESS
        /// </summary>
        /// <param name="hostname">计算机名</param>
        /// <returns>IPv4地址</returns>
        /// <exception cref="Exception">该局域网中没有该计算机名</exception>
        public string GetIpaddress4(string hostname)
        {
            try
            {
                IPAddress[] IPs = Dns.GetHostEntry(hostname).AddressList;
                string str = string.Empty;
                foreach (IPAddress ip in IPs)
                {
                    // The loop overwrites str each time, so the last IPv4 address in the list is
                    // returned; with none the result is an empty string.
                    if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    {
                        str =ip.ToString();
                    }
                }

                return str;
            }
            catch (Exception)
            {
                // Any lookup failure becomes a plain Exception with a fixed message, so the
                // original error detail is dropped.
                throw new Exception("该局域网中没有该计算机名");
            }
        }
    }
}
