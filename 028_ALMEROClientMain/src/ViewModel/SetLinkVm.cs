/*
 * Edits the client's connection settings. Refresh loads the web service IP, port and TCP port and
 * the print service IP and port into bindable properties. Link writes them into the endpoint
 * addresses of the application configuration through ConfigurationMethod, tests whether the server
 * answers, shows the outcome and saves the server values through ConfigProperties. The print
 * values take part only in the endpoint update.
 */
using ALMERO.Common.ConfigurationCommon;
using MELREVIO.Shared.BaseModel;
using System.Configuration;
using System.Linq;
using System.ServiceModel.Configuration;
using System.Windows;
using ALMERO.Common.Config;

namespace ALMERO.Client.Main.ViewModel
{
    public class SetLinkVm : BaseViewModel
    {
        /// <summary>
        /// Shared helper that Link uses both to rewrite endpoints and to test reachability.
        /// </summary>
        ConfigurationMethod configuration=new ConfigurationMethod();
        #region 变量  
        private string _ip;
        private string _port;
        private string _TcpPort;
        private string _errorTip;
        private bool _verifySuccess;
        private string _PrintConfigIP;
        private string _PrintConfigPort;
        #endregion
        #region 初始化
        public SetLinkVm()
        {
            Refresh();
        }
        public void Refresh()
        {
            // Clears any earlier tip before the values are reloaded.
            ErrorTip = "";
            Ip = ConfigProperties.GetWebServiceIp();
            Port = ConfigProperties.GetWebServicePort();
            TcpPort = ConfigProperties.GetWebServiceTcpPort(); 
            // The print address comes from PrintLink, not from ConfigProperties.
            PrintConfigIP = ALMERO.Common.PrintLink.GetPrintLinkIp();
            PrintConfigPort = ALMERO.Common.PrintLink.GetPrintLinkProt();
        }
        #endregion
        #region 功能
        /// <summary>
        /// 链接
        /// </summary>
        /// <returns></returns>
        public bool Link()
        {
            // Filled by UpdateConfigs, then replaced by the address ServerLink reads.
            string msgTips = "";
            // Ip, Port and TcpPort must not be null, because Trim is called on them.
            // 厨打服务（IPrintService）按 PrintLink.properties 的厨打地址另设，其余终结点改到所填的服务端
            configuration.UpdateConfigs(Ip.Trim(), Port.Trim(), TcpPort.Trim(), ref msgTips, PrintConfigIP, PrintConfigPort);
            msgTips = ServerLink();
            // Passes the user-service address and the TCP port to the reachability test.
            if (configuration.IsAccessible(msgTips, TcpPort.Trim()))
            {
                MessageBox.Show("设置成功，请重新启动餐饮管理系统！");
            }
            else
            {
                MessageBox.Show("设置连接不成功！1、服务端未启动；2、IP或端口错误！");
            }
            // The values are saved and true is returned whether or not the test passed, so a
            // failed test still keeps the new settings.
            VerifySuccess = true;
            ConfigProperties.SetValue(Ip.Trim(), Port.Trim(), TcpPort.Trim());
            return VerifySuccess;
        }

        /// <summary>
        /// 补写：首次提交把连接测试的地址取自 UpdateConfig 交回的 linkurl（用户服务的地址）；UpdateConfigs 改到厨打终结点
        /// （排在最后）时把 linkurl 换成厨打地址，故从改写后的配置里取用户服务（含 MELREVIO.Server/YUserService，
        /// ConfigurationMethod 以它探测服务端）的地址，连接测试仍测服务端。
        /// </summary>
        internal static string ServerLink()
        {
            // Opens the executable's configuration at call time and reads its client endpoints.
            var client = (ClientSection)ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).GetSection("system.serviceModel/client");
            // Throws InvalidOperationException when no endpoint address contains that path.
            return client.Endpoints.Cast<ChannelEndpointElement>().First(x => x.Address.ToString().Contains("MELREVIO.Server/YUserService")).Address.ToString();
        }
        #endregion
        #region 属性
        /// <summary>
        /// Ip
        /// </summary>
        public string Ip
        {
            get
            {
                return _ip;
            }

            set
            {
                _ip = value;
                RaisePropertyChanged("Ip");
            }
        }
        /// <summary>
        /// 端口
        /// </summary>
        public string Port
        {
            get
            {
                return _port;
            }

            set
            {
                _port = value;
                RaisePropertyChanged("Port");
            }
        }

        /// <summary>
        /// Tcp端口
        /// </summary>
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
        /// <summary>
        /// 错误提示
        /// </summary>
        public string ErrorTip
        {
            get
            {
                return _errorTip;
            }

            set
            {
                _errorTip = value;
                RaisePropertyChanged("ErrorTip");
            }
        }
        public bool VerifySuccess
        {
            get
            {
                return _verifySuccess;
            }

            set
            {
                _verifySuccess = value;
                RaisePropertyChanged("VerifySuccess");
            }
        }
        /// <summary>
        /// 打印服务器IP
        /// </summary>
        public string PrintConfigIP
        {
            get { return _PrintConfigIP; }
            set { _PrintConfigIP = value; RaisePropertyChanged("PrintConfigIP"); }
        }

        /// <summary>
        /// 打印服务器端口
        /// </summary>
        public string PrintConfigPort
        {
            get { return _PrintConfigPort; }
            set { _PrintConfigPort = value; RaisePropertyChanged("PrintConfigPort"); }
        }
        #endregion
    }
}
