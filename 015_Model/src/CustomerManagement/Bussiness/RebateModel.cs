/*
 * Carries rebate fields for display. Code, title and detail raise change notifications, while
 * Remark and RebateThirdCardID are plain properties that do not.
 */
using MELREVIO.Server.Models.Hotel;
using Model;

namespace CustomerManagement.Bussiness
{
    public class RebateModel : ModelsBase
    {
        private string _remark;
        private string rebateThirdCardID;
        /// <summary>
        /// Its setter raises no PropertyChanged, so a bound view won't refresh when the value
        /// changes after binding.
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        public string RebateThirdCardID
        {
            get { return rebateThirdCardID; }
            set { rebateThirdCardID = value; }
        }
        private string rebatecode;
        public string _RebateCode
        {
            get { return rebatecode; }
            set { rebatecode = value; RaisePropertyChanged("_RebateCode"); }
        }

        private string rebatetitle;
        public string _RebateTitle
        {
            get { return rebatetitle; }
            set { rebatetitle = value; RaisePropertyChanged("_RebateTitle"); }
        }

        /// <summary>
        /// Spelled _RebateDetial in both the property and the notification; binding paths must
        /// match that spelling.
        /// </summary>
        private string rebatedetial;
        public string _RebateDetial
        {
            get { return rebatedetial; }
            set { rebatedetial = value; RaisePropertyChanged("_RebateDetial"); }
        }
    }
}
