/*
 * Groups a TUTogether record, a TUGuest and certificate data for one companion entry. Together and
 * TuGuest start null and stay null until set. CertModelList and CertModel are created empty on
 * first read, without raising notification. CertModelList is a plain List, so adding items
 * notifies nothing. IsSave is an auto-property, so changing it raises no notification either.
 */
using System.Collections.Generic;

using MELREVIO.Server.Models.User;

namespace Model.UserModels
{
    public class TogetherModel : ModelsBase
    {
        private TUTogether _together;

        public TUTogether Together
        {
            get { return _together; }
            set
            {
                _together = value;
                RaisePropertyChanged("Together");
            }
        }

        private TUGuest _uGuest;

        public TUGuest TuGuest
        {
            get { return _uGuest; }
            set
            {
                _uGuest = value;
                RaisePropertyChanged("TuGuest");
            }
        }

        private List<CertModel> _certModelList;

        public List<CertModel> CertModelList
        {
            get
            {
                if (_certModelList == null)
                {
                    _certModelList = new List<CertModel>();
                }
                return _certModelList;
            }
            set
            {
                _certModelList = value;
                RaisePropertyChanged("CertModelList");
            }
        }

        private CertModel _certModel;

        public CertModel CertModel
        {
            get
            {
                if (_certModel == null)
                {
                    _certModel = new CertModel();
                }
                return _certModel;
            }
            set
            {
                _certModel = value;
                RaisePropertyChanged("CertModel");
            }
        }

        public bool IsSave{get;set;}
        
    }
}
