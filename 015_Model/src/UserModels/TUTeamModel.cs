/*
 * Extends the TUTeam record with display fields: a state text, anti-checkout and checkout flags,
 * and receptionist and salesperson names. It inherits from TUTeam rather than ModelsBase, so the
 * RaisePropertyChanged these setters call comes through TUTeam's hierarchy. Both flags start false
 * and are independent. Nothing here prevents IsAntiSet and IsCheckout from both being true, or
 * ties State to either of them. The names are plain strings and are not looked up or checked here.
 */
using MELREVIO.Server.Models.User;

namespace Model.UserModels
{
    public class TUTeamModel : TUTeam
    {
        private string _State;
        /// <summary>
        /// 团体状态（入住 预订）
        /// </summary>
        public string State
        {
            get { return _State; }
            set
            {
                _State = value;
                RaisePropertyChanged("State");
            }
        }
        private bool _isAntiSet;
        /// <summary>
        /// 是否反结账
        /// </summary>
        public bool IsAntiSet
        {
            get { return _isAntiSet; }
            set
            {
                _isAntiSet = value;
                RaisePropertyChanged("IsAntiSet");
            }
        }
        private bool _isCheckout;
        /// <summary>
        /// 是否结账
        /// </summary>
        public bool IsCheckout
        {
            get { return _isCheckout; }
            set
            {
                _isCheckout = value;
                RaisePropertyChanged("IsCheckout");
            }
        }
        private string _ReceptionistName;
        /// <summary>
        /// 接待人姓名
        /// </summary>
        public string ReceptionistName
        {
            get { return _ReceptionistName; }
            set
            {
                _ReceptionistName = value;
                RaisePropertyChanged("ReceptionistName");
            }
        }
        private string _SalesManName;
        /// <summary>
        /// 销售人姓名
        /// </summary>
        public string SalesManName
        {
            get { return _SalesManName; }
            set
            {
                _SalesManName = value;
                RaisePropertyChanged("SalesManName");
            }
        }
        
    }
}
