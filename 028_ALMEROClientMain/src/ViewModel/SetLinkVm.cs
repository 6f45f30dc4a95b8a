using ALMERO.Common.ConfigurationCommon;
using MELREVIO.Shared.BaseModel;
using System.Windows;
using ALMERO.Common.Config;

namespace ALMERO.Client.Main.ViewModel
{
    public class SetLinkVm : BaseViewModel
    {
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
            ErrorTip = "";
            Ip = ConfigProperties.GetWebServiceIp();
            Port = ConfigProperties.GetWebServicePort();
            TcpPort = ConfigProperties.GetWebServiceTcpPort(); 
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
            string msgTips = "";
            // msgTips is filled by UpdateConfig and then passed to IsAccessible. Ip, Port and
            // TcpPort must not be null, because Trim is called on them.
            configuration.UpdateConfig(Ip.Trim(), Port.Trim(), TcpPort.Trim(), ref msgTips, PrintConfigIP, PrintConfigPort);
            if (configuration.IsAccessible(msgTips, TcpPort.Trim()))
            {
                MessageBox.Show("设置成功，请重新启动餐饮管理系统！");
            }
            else
            {
                MessageBox.Show("设置连接不成功！1、服务端未启动；2、IP或端口错误！");
            }
            // Returns true and saves the values even when the connection test fails, so the user
            // can keep settings for a server that is not running yet.
            VerifySuccess = true;
            ConfigProperties.SetValue(Ip.Trim(), Port.Trim(), TcpPort.Trim());
            return VerifySuccess;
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
