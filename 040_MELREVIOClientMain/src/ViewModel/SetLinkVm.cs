/*
 * Lets the user point the client at a server: it loads the server address, HTTP port and TCP port
 * from ConfigProperties, rewrites every client endpoint in the executable's system.serviceModel
 * configuration with them, and probes the result. Link drives the flow: UpdateConfig rewrites the
 * endpoints and records the user-service URL in _linkurl, then IsAccessible fetches that URL over
 * HTTP and opens a TCP connection to the TCP port. When the host is a name rather than an IP
 * address, IsAccessible resolves it to IPv4 and UpdateConfigs rewrites the configuration again
 * with the numeric address. The entered values are then saved back through ConfigProperties.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel.Configuration;
using System.Text;
using System.Text.RegularExpressions;
using GalaSoft.MvvmLight.Command;
using MELREVIO.Client.Services.ServiceConnect;
using Common;
using Common.Event;
using Common.ViewModelBase;
using Model.UserModels;
using AccountsOrder = Model.UserModels.AccountsOrder;

namespace MELREVIO.Client.Main.ViewModel
{
    public class SetLinkVm : BaseViewModel
    {
        /// <summary>
        /// Bound text of the server address, HTTP port and TCP port; Link calls Trim on all three,
        /// so none of them may be null when it runs.
        /// </summary>
        private string _ip;
        private string _port;
        private string _TcpPort;
        private string _errorTip;
        /// <summary>
        /// Backing field for VerifySuccess, which Link sets to true.
        /// </summary>
        private bool _verifySuccess;
        /// <summary>
        /// Backing field for AccountsOrders, created lazily by its getter.
        /// </summary>
        private AccountsOrder _accountsOrders;

        /// <summary>
        /// Default probe URL. UpdateConfig replaces it with the rewritten endpoint whose address
        /// contains "MELREVIO.Server/UserService", so the probe follows the configured service.
        /// </summary>
        private string _linkurl = "http://localhost/MELREVIO.Server/UserService";
        /// <summary>
        /// Fills the bound fields from the saved settings as soon as the view model is built.
        /// </summary>
        public SetLinkVm(AccountsOrder aoOrder)
        {
            Refresh();
        }
        /// <summary>
        /// Reloads the three bound values from ConfigProperties and clears ErrorTip, discarding
        /// anything typed but not yet linked.
        /// </summary>
        public void Refresh()
        {
            ErrorTip = "";
            this.Ip = Common.ConfigProperties.GetWebServiceIp();
            this.Port = Common.ConfigProperties.GetWebServicePort();

            this.TcpPort = Common.ConfigProperties.GetWebServiceTcpPort();

        }
        /// <summary>
        /// 连接服务器操作
        /// </summary>
        /// <returns>连接成功或失败</returns>
        public bool Link()
        {
            // Must run before the probe, because it is what sets _linkurl to the rewritten
            // user-service address; when no endpoint matches, the probe uses the default URL.
            UpdateConfig(Ip.Trim(), Port.Trim(), TcpPort.Trim());
            if (IsAccessible(_linkurl, Port.Trim(), TcpPort.Trim()))
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "设置成功，请重新启动客房管理系统！" });
            }
            else
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.SETLINK });
            }
            // Reached on both branches: the probe only picks the message. Either way the values
            // are saved, VerifySuccess and AccountsOrders.IsVerifyPassword become true, and true
            // is returned.
            VerifySuccess = true;
            Common.ConfigProperties.SetValue(Ip.Trim(),Port.Trim(),TcpPort.Trim());
            this.AccountsOrders.IsVerifyPassword = VerifySuccess;
            return VerifySuccess;
        }
        /// <summary>
        /// 更新配置文件
        /// </summary>
        /// <param name="serverIpAddress"></param>
        /// <param name="serverPort"></param>

        private void UpdateConfig(string serverIpAddress, string serverPort,string tcpport)
        {
            // ConfigurationUserLevel.None opens the configuration file beside the executable
            // rather than a per-user file.
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // The cast yields null when the section group is absent; then no endpoint is touched,
            // but the save and the download-path update below still run.
            ServiceModelSectionGroup group = ((ServiceModelSectionGroup)config.SectionGroups["system.serviceModel"]);

            if (group != null)
            {
                foreach (ChannelEndpointElement endPoints in group.Client.Endpoints)
                {
                    string pattern = "://.*?/";
                    Uri endPointAddress = endPoints.Address;
                    if (endPointAddress != null)
                    {
                        string address = endPointAddress.ToString();
                        if (!string.IsNullOrEmpty(address) && !"" .Equals(address.Trim()))
                        {
                            // Any address containing net.tcp anywhere takes the TCP port; every
                            // other address takes the HTTP port.
                            if (address.Contains("net.tcp"))
                            {
                                // The replacement ends with a slash, restoring the one the pattern
                                // consumed from net.tcp addresses.
                                string rep = string.Format("://{0}:{1}/", serverIpAddress, tcpport);
                                address = Regex.Replace(address, pattern, rep);
                                endPoints.Address = new Uri(address);
                            }
                            else
                            {

                                string replace = string.Format("://{0}:{1}/", serverIpAddress, serverPort);
                                address = Regex.Replace(address, pattern, replace);
                                // Among the HTTP endpoints, the one whose address contains the
                                // user-service path becomes the probe URL; if several match, the
                                // last one in the endpoint list wins.
                                if (address.LastIndexOf("MELREVIO.Server/UserService", StringComparison.Ordinal) > 0)
                                {
                                    _linkurl = address;
                                }
                                endPoints.Address = new Uri(address);
                            }
                        }
                    }

                }
            }
            // Modified writes only the changed settings; RefreshSection then drops the cached
            // section so later reads in this process see the new addresses.
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("system.serviceModel");

            //上传服务器服务地址
            string path = UpdateInfo.Downloadservicepath;
            // The download service path gets the same host:port replacement, always with the HTTP
            // port, and the result is handed to HotelConnect.DownloadServicePath.
            string pattern2 = "://.*?/";
            string rep2 = string.Format("://{0}:{1}/", serverIpAddress, serverPort);
            HotelConnect.DownloadServicePath(Regex.Replace(path, pattern2, rep2));
        }
        /// <summary>
        /// 更新配置文件
        /// </summary>
        /// <param name="serverIpAddress"></param>
        /// <param name="serverPort"></param>
        private void UpdateConfigs(string serverIpAddress, string serverPort, string tcpport)
        {
            // Performs the same rewrite as UpdateConfig and is called from IsAccessible with the
            // resolved IPv4 address. It differs only in that a blank TCP port is replaced by the
            // fixed port in the code before net.tcp addresses are rewritten.
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            ServiceModelSectionGroup group = ((ServiceModelSectionGroup)config.SectionGroups["system.serviceModel"]);

            if (group != null)
            {
                foreach (ChannelEndpointElement endPoints in group.Client.Endpoints)
                {
                    string pattern = "://.*?/";
                    Uri endPointAddress = endPoints.Address;
                    if (endPointAddress != null)
                    {
                        string address = endPointAddress.ToString();
                        if (!string.IsNullOrEmpty(address) && !"".Equals(address.Trim()))
                        {
                            if (address.Contains("net.tcp"))
                            {
                                string rep = string.Format("://{0}:{1}/", serverIpAddress, tcpport);
                                if (string.IsNullOrWhiteSpace(tcpport))
                                {
                                    rep = string.Format("://{0}:{1}/", serverIpAddress, "4530");
                                }
                                address = Regex.Replace(address, pattern, rep);
                                endPoints.Address = new Uri(address);
                            }
                            else
                            {
                                string replace = string.Format("://{0}:{1}/", serverIpAddress, serverPort);
                                address = Regex.Replace(address, pattern, replace);
                                if (address.LastIndexOf("MELREVIO.Server/UserService", StringComparison.Ordinal) > 0)
                                {
                                    // _linkurl is kept in step with the saved configuration here,
                                    // although IsAccessible already probes its own rewritten copy
                                    // of the URL.
                                    _linkurl = address;
                                }
                                endPoints.Address = new Uri(address);
                            }


                        }
                    }

                }
            }
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("system.serviceModel");

            //上传服务器服务地址
            string path = UpdateInfo.Downloadservicepath;
            string pattern2 = "://.*?/";
            string rep2 = string.Format("://{0}:{1}/", serverIpAddress, serverPort);
            HotelConnect.DownloadServicePath(Regex.Replace(path, pattern2, rep2));
        }
        /// <summary>
        /// 函数功能: 检测是否可以联网
        /// </summary>
        /// <param name="webUrl"></param>
        /// <returns></returns>
        private bool IsAccessible(string webUrl, string port, string tcpport)
        {
            var httpWebRequest = new WebClient();
            string ipaddstring = webUrl.Substring(0, webUrl.LastIndexOf(":"));
            string host = ipaddstring.Substring(webUrl.LastIndexOf("//") + 2);
            string hostip = host;
            // A name that does not parse as an IP address is resolved to IPv4, and both the probe
            // URL and the saved configuration are rewritten with that address. A lookup failure in
            // GetIpaddress4 throws out of this method instead of returning false.
            if (!Ipaddress(host))
            {
                string ss = host;
                ss = GetIpaddress4(host);
                // A host with no IPv4 address cannot be written into the endpoints.
                if (string.IsNullOrEmpty(ss)) return false;
                hostip = ss;
                webUrl = webUrl.Replace(host, ss);
                UpdateConfigs(ss, port, tcpport);
            }
            // First probe is an HTTP GET of the service URL. An empty body, or any exception such
            // as a refused connection or an HTTP error status, counts as failure.
            try
            {
                Stream webStream = httpWebRequest.OpenRead(webUrl);
                if (string.IsNullOrEmpty(new StreamReader(webStream, Encoding.GetEncoding("utf-8")).ReadToEnd()))
                {
                    webStream.Close();
                    return false;
                }
                webStream.Close();
            }
            catch (Exception)
            {
                return false;
            }
            // int.Parse throws inside the try block when the port is empty or not numeric.
            try
            {
                // Second probe is a plain TCP connect to the TCP port. Success only shows that
                // something accepts connections there.
                IPEndPoint remoteEp = new IPEndPoint(IPAddress.Parse(hostip), int.Parse(tcpport));
                TcpClient client = new TcpClient();
                client.Connect(remoteEp);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        private string GetIpaddress4(string hostname)
        {
            try
            {
                // Returns the last IPv4 address in the resolved list, or an empty string when the
                // lookup yields no IPv4 address.
                IPAddress[] aryIP = Dns.GetHostByName(hostname).AddressList;
                string strIPList = string.Empty;

                foreach (IPAddress ip in aryIP)
                {
                    if (ip.AddressFamily != AddressFamily.InterNetwork) continue;
                    strIPList = ip.ToString();
                }
                return strIPList;
            }
            catch (Exception)
            {
                // Any lookup failure becomes a plain Exception with a fixed message, which
                // IsAccessible does not catch.
                throw new Exception("该局域网中没有该计算机名");
            }
        }
        /// <summary>
        /// True when IPAddress.TryParse accepts the text, so IPv4 and IPv6 literals both count as
        /// addresses and skip name resolution.
        /// </summary>
        private bool Ipaddress(string ipaddres)
        {
            try
            {
                IPAddress checkip;//定义一个IpAddress来接收输入的IP地址
                bool check = false;
                if (IPAddress.TryParse(ipaddres, out checkip))//通过try.convert直接尝试转换，转换得过了则能通过
                {
                    check = true;
                    //ip通过IpAddress.TryParse(ipaddres, out checkip) 输入的符合IP格式
                }
                else
                {
                    check = false;
                    //ip通过输入的不符合IP格式
                }
                return check;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// The setters of these bound properties raise PropertyChanged with their own names so the
        /// settings view refreshes.
        /// </summary>
        public string Ip
        {
            get { return _ip; }
            set
            {
                _ip = value;
                RaisePropertyChanged("Ip");
            }
        }
        public string Port
        {
            get { return _port; }
            set
            {
                _port = value;
                RaisePropertyChanged("Port");
            }
        }
        public string TcpPort
        {
            get
            {
                return _TcpPort;
            }
            set
            {
                _TcpPort = value;
                RaisePropertyChanged("TcpPort");
            }
        }
        public string ErrorTip
        {
            get { return _errorTip; }
            set
            {
                _errorTip = value;
                RaisePropertyChanged("ErrorTip");
            }
        }

        public bool VerifySuccess
        {
            get { return _verifySuccess; }
            set
            {
                _verifySuccess = value;
                RaisePropertyChanged("VerifySuccess");
            }
        }
        public AccountsOrder AccountsOrders
        {
            get
            {
                // The first read creates an empty AccountsOrder, so Link can set IsVerifyPassword
                // without a null check; this lazy creation raises no change notification.
                return _accountsOrders ?? (_accountsOrders = new AccountsOrder());
            }
            set
            {
                _accountsOrders = value;
                RaisePropertyChanged("AccountsOrders");
            }
        }
    }
}
