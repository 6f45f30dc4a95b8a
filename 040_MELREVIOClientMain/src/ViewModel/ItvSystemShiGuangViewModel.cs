using System.Windows;
using System.Windows.Controls;
using Common.ViewModelBase;
using Common;

namespace MELREVIO.Client.Main.ViewModel
{
    /// <summary>
    /// MELREVIO.Client.Main.ViewModel.ItvSystemShiGuangViewModel
    /// </summary>
    public class ItvSystemShiGuangViewModel : BaseViewModel
    {
        /// <summary>
        /// ITV地址
        /// </summary>
        private string _url;
        /// <summary>
        /// ITV的端口
        /// </summary>
        private string _port;

        /// <summary>
        /// MELREVIO.Client.Main.ViewModel.ItvSystemShiGuangViewModel
        /// </summary>
        /// <param name="address">地址</param>
        public ItvSystemShiGuangViewModel(string address)
        {
            // Assigning through the property rather than the field raises the change notice, so a
            // bound view shows the address passed in.
            url = address;
        }

        /// <summary>
        /// ITV地址
        /// </summary>
        public string url { get { return _url; } set { _url = value; RaisePropertyChanged("url"); } }
        /// <summary>
        /// ITV的端口
        /// </summary>
        public string Port { get { return _port; } set { _port = value; RaisePropertyChanged("Port"); } }
    }
}
