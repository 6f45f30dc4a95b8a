/*
 * Holds the bindable state of the agent management screen: the TUMedi record, its rebate and
 * protocol price rows, the protocol unit, the selected type, rebate and standard, commission
 * ratios, contract and secrecy fields, and button flags. Each setter notifies by the property's
 * name. Choosing a rebate is the one place where a setter drives another property: it decides
 * whether the ratio field is shown. TUMedi and the two row collections are created on first read;
 * the other object properties stay null until assigned.
 */
using System.Collections.ObjectModel;
using CustomerManagement.Bussiness;
using GalaSoft.MvvmLight;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;

namespace Model.UserModels
{
    /// <summary>
    /// 中介管理model
    /// </summary>
    public class MediaryModel : ModelsBase
    {

        /// <summary>
        /// EditEnable and AlterMediButton start true, so editing and the edit button are on until
        /// turned off.
        /// </summary>
        private bool _editEnable = true;

        /// <summary>
        /// 编辑
        /// </summary>
        public bool EditEnable
        {
            get { return _editEnable; }
            set
            {
                _editEnable = value;
                RaisePropertyChanged("EditEnable");
            }
        }

        private bool _AlterMediButton = true;

        /// <summary>
        /// 是否显示修改按钮
        /// </summary>
        public bool AlterMediButton
        {
            get { return _AlterMediButton; }
            set
            {
                _AlterMediButton = value;
                RaisePropertyChanged("AlterMediButton");
            }
        }

        private TUMedi _uMediField;

        public TUMedi _uMedi
        {
            get
            {
                // Creates a blank TUMedi on first read, without notification, so bindings always
                // have a record to edit.
                if (_uMediField == null)
                {
                    _uMediField = new TUMedi();
                }
                return _uMediField;
            }
            set
            {
                _uMediField = value;
                RaisePropertyChanged("_uMedi");
            }
        }

        private string _salesManField;


        public string _salesMan
        {
            get { return _salesManField; }
            set
            {
                _salesManField = value;
                RaisePropertyChanged("_salesMan");
            }
        }

        private ObservableCollection<uMedRakeBackModel> umedrakebackFiled;

        public ObservableCollection<uMedRakeBackModel> _uMedRakeBack
        {
            get
            {
                // Created empty on first read; item changes raise only the collection's own
                // CollectionChanged event.
                if (umedrakebackFiled == null)
                {
                    umedrakebackFiled = new ObservableCollection<uMedRakeBackModel>();
                }
                return umedrakebackFiled;
            }
            set
            {
                umedrakebackFiled = value;
                RaisePropertyChanged("_uMedRakeBack");
            }
        }

        private TUProtocolUnit _uProtocolUnitField;

        /// <summary>
        /// 协议单位
        /// </summary>
        public TUProtocolUnit _uProtocolUnit
        {
            // Not created on read; null until assigned.
            get { return _uProtocolUnitField; }
            set
            {
                _uProtocolUnitField = value;
                RaisePropertyChanged("_uProtocolUnit");
            }
        }

        private ObservableCollection<uProtocolPriceModel> uprotocolunitFiled;

        public ObservableCollection<uProtocolPriceModel> _uProtocolPrice
        {
            get
            {
                if (uprotocolunitFiled == null)
                {
                    // Lazily created, like _uMedRakeBack, so it never returns null.
                    uprotocolunitFiled = new ObservableCollection<uProtocolPriceModel>();
                }
                return uprotocolunitFiled;
            }
            set
            {
                uprotocolunitFiled = value;
                RaisePropertyChanged("_uProtocolPrice");
            }
        }

        private TUUnitMediType _meditypeitem;

        public TUUnitMediType _MediTypeItem
        {
            get { return _meditypeitem; }
            set
            {
                _meditypeitem = value;
                RaisePropertyChanged("_MediTypeItem");
            }
        }

        private RebateModel rebateitem;

        public RebateModel _RebateItem
        {
            get { return rebateitem; }
            set
            {
                rebateitem = value;
                // The notification for _RebateItem goes out before _IsProportionVis is updated, so
                // a handler of this first event still reads the old visibility.
                RaisePropertyChanged("_RebateItem");
                // A null rebate leaves _IsProportionVis at its previous value instead of hiding
                // the ratio.
                if (rebateitem != null)
                {
                    // Codes "1", "2", "5" and "6" show the ratio and any other code, for example
                    // "3", hides it. Assigning through _IsProportionVis raises that property's own
                    // notification.
                    if (rebateitem._RebateCode.Equals("1") || rebateitem._RebateCode.Equals("2") ||
                        rebateitem._RebateCode.Equals("5") || rebateitem._RebateCode.Equals("6"))
                    {
                        _IsProportionVis = true;
                    }
                    else
                    {
                        _IsProportionVis = false;

                    }
                }
            }
        }

        private bool isproportionvis;

        /// <summary>
        /// 是否显示 比例
        /// </summary>
        public bool _IsProportionVis
        {
            get { return isproportionvis; }
            set
            {
                isproportionvis = value;
                RaisePropertyChanged("_IsProportionVis");
            }
        }

        /// <summary>
        /// _secrecy and _not_secrecy are separate fields; setting one does not clear or invert the
        /// other.
        /// </summary>
        private bool secrecyField;

        public bool _secrecy
        {
            get { return secrecyField; }
            set
            {
                secrecyField = value;
                RaisePropertyChanged("_secrecy");
            }
        }

        /// <summary>
        /// Contract time is kept as a string and is not parsed or checked here.
        /// </summary>
        private string contract_timeField;


        public string _contract_time
        {
            get { return contract_timeField; }
            set
            {
                contract_timeField = value;
                RaisePropertyChanged("_contract_time");
            }
        }

        private bool notsecrecyField;

        public bool _not_secrecy
        {
            get { return notsecrecyField; }
            set
            {
                notsecrecyField = value;
                RaisePropertyChanged("_not_secrecy");
            }
        }

        private string attachitem;

        public string _AttachItem
        {
            get { return attachitem; }
            set
            {
                attachitem = value;
                RaisePropertyChanged("_AttachItem");
            }
        }

        /// <summary>
        /// Both ratios are decimals with no range check; any value, negative included, is stored as
        /// given.
        /// </summary>
        private decimal ratio;

        /// <summary>
        /// 佣金比例
        /// </summary>
        public decimal _ratio
        {
            get { return ratio; }
            set
            {
                ratio = value;
                RaisePropertyChanged("_ratio");
            }
        }

        private decimal backratio;

        public decimal _back_ratio
        {
            get { return backratio; }
            set
            {
                backratio = value;
                RaisePropertyChanged("_back_ratio");
            }
        }

        private THStandard selectstandard;

        /// <summary>
        /// 招待标准
        /// </summary>
        public THStandard _SelectStandard
        {
            // Null until assigned; unlike the _SelectStandard of DestineManagementBusModel, it is
            // not created on read.
            get { return selectstandard; }
            set
            {
                selectstandard = value;
                RaisePropertyChanged("_SelectStandard");
            }
        }

        /// <summary>
        /// Stored as free text; no set of allowed states is enforced here.
        /// </summary>
        private string customerState;

        /// <summary>
        /// 中介状态
        /// </summary>
        public string CustomerState
        {
            get { return customerState; }
            set
            {
                customerState = value;
                RaisePropertyChanged("CustomerState");
            }
        }


    }

}
