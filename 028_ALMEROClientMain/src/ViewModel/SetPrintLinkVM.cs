/*
 * Backs a connection settings screen that holds the print service address plus the main service's
 * IP, port and TCP port. Init makes sure the PrintLink.IP and PrintLink.Port keys exist and loads
 * both sets of values. OkAddOrEdit rejects matching ports, rewrites the endpoint configuration,
 * tests the server connection, and saves the print address only when that test passes.
 */
using ALMERO.Common;
using ALMERO.Common.Config;
using ALMERO.Common.ConfigurationCommon;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using System;

namespace ALMERO.Client.Main.ViewModel
{
    public class SetPrintLinkVM : BaseViewModel
    {
        #region 属性
        /// <summary>
        /// Helper that OkAddOrEdit uses to rewrite endpoints and to test reachability.
        /// </summary>
        ConfigurationMethod configuration = new ConfigurationMethod();

        private string _PrintConfigIP;
        /// <summary>
        /// 打印服务Ip
        /// </summary>
        public string PrintConfigIP
        {
            get { return _PrintConfigIP; }
            set
            {
                _PrintConfigIP = value;
                RaisePropertyChanged("PrintConfigIP");
            }
        }

        private string _PrintConfigPort;
        /// <summary>
        /// 打印服务Port
        /// </summary>
        public string PrintConfigPort
        {
            get { return _PrintConfigPort; }
            set
            {
                _PrintConfigPort = value;
                RaisePropertyChanged("PrintConfigPort");
            }
        }

        private string _ip;
        /// <summary>
        /// 服务IP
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

        private string _port;
        /// <summary>
        /// 服务端口
        /// </summary>
        public string Port
        {
            get { return _port; }
            set
            {
                _port = value;
                RaisePropertyChanged("Port");
            }
        }

        private string _TcpPort;
        /// <summary>
        /// Tcp服务端口
        /// </summary>
        public string TcpPort
        {
            get { return _TcpPort; }
            set
            {
                _TcpPort = value;
                RaisePropertyChanged("TcpPort");
            }
        }

        /// <summary>
        /// Set on every path through OkAddOrEdit and returned from it.
        /// </summary>
        private bool _verifySuccess;
        /// <summary>
        /// 是否测试成功
        /// </summary>
        public bool VerifySuccess
        {
            get { return _verifySuccess; }
            set
            {
                _verifySuccess = value;
                RaisePropertyChanged("VerifySuccess");
            }
        }
        #endregion

        #region 构造函数
        public SetPrintLinkVM()
        {
            Init();
        }
        #endregion

        #region 方法

        /// <summary>
        /// Missing keys are inserted before they are read; the server IP and ports come from
        /// ConfigProperties with no key check.
        /// </summary>
        private void Init()
        {

            bool b1;
            bool b2;
            // 从Config文件中读取
            b1 = PrintLink.IsExistKey("PrintLink.IP");
            b2 = PrintLink.IsExistKey("PrintLink.Port");
            if (!b1)
            {
                PrintLink.InsertProperties("PrintLink.IP");
            }
            if (!b2)
            {
                PrintLink.InsertProperties("PrintLink.Port");
            }
            PrintConfigIP = PrintLink.GetPrintLinkIp();
            PrintConfigPort = PrintLink.GetPrintLinkProt();

            Ip = ConfigProperties.GetWebServiceIp();
            Port = ConfigProperties.GetWebServicePort();
            TcpPort = ConfigProperties.GetWebServiceTcpPort();
        }

        public bool OkAddOrEdit()
        {
            // Ports are compared after trimming, so "8080 " and "8080" conflict; in that case
            // nothing is written and false is returned.
            if (PrintConfigPort.Trim() == Port.Trim())
            {
                NotificationShow.ShowErrorBox("餐饮程序端口:" + PrintConfigPort + "与厨打程序端口:"+Port+"冲突");
                VerifySuccess = false;
                return VerifySuccess;
            }
            string retValue = "";
            // 厨打服务（IPrintService）改到所填的厨打地址，其余终结点改到服务端；连接测试仍以服务端用户服务的地址
            // （SetLinkVm.ServerLink）与 TCP 端口。
            configuration.UpdateConfigs(Ip.Trim(), Port.Trim(), TcpPort.Trim(), ref retValue, PrintConfigIP, PrintConfigPort);
            // The ref value that UpdateConfigs filled in is overwritten here with the address used
            // for the test.
            retValue = SetLinkVm.ServerLink();
            // Only a passing test leads to PrintLink.SetValue saving the print IP and port.
            if (configuration.IsAccessible(retValue, TcpPort.Trim()))// 检查连接
            {
                //保存配置
                PrintLink.SetValue(PrintConfigIP, PrintConfigPort);
                VerifySuccess = true;
            }
            else
            {
                VerifySuccess = false;
            }
            return VerifySuccess;
        }
        #endregion
    }
}
