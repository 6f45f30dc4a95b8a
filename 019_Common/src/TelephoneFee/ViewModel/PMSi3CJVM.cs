using Common.Event;

namespace Common.TelephoneFee.ViewModel
{
    /// <summary>
    /// View model for an IP and port pair, both kept as strings exactly as given to the
    /// constructor. Neither value is parsed or checked here.
    /// </summary>
    public class PMSi3CJVM : MELREVIO.Shared.BaseModel.BaseViewModel
    {
        #region  private

        private string _ipAddress;

        private string _port;

        #endregion

        #region public

        public string IpAddress
        {
            get { return _ipAddress; }
            set { _ipAddress = value; RaisePropertyChanged("IpAddress"); }
        }

        public string Port
        {
            get { return _port; }
            set { _port = value; RaisePropertyChanged("Port"); }
        }

        #endregion

        #region structor

        public PMSi3CJVM(string ip,string port)
        {
            IpAddress = ip;
            Port = port;
        }

        #endregion
    }
}
