/*
 * Backs the add/edit dialog for a surcharge. The constructor keeps the passed model and, when
 * editing, selects the entries of two fixed option lists that match its stored service charge and
 * minimum charge types. Save validates the time range and the required selections and moves the
 * time-based amount into Servicecharge. It replaces nulls with 0, stamps hotel, site and user, and
 * gets a serial code when adding. Then it calls add or edit and returns true only on
 * Constants.SUCCESS. The table-area and surcharge-area members are bindable properties that Save
 * does not read.
 */
using System;
using System.Collections.ObjectModel;
using ALMERO.Common;
using ALMERO.SvcModel.Dining;
using ALMERO.Services.ServiceConnect;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SysConfig.ViewModel
{
    /// <summary>
    /// 添加附加费管理VM
    /// </summary>
    public class AddSurchargeManageVM : BaseViewModel
    {
        /// <summary>
        /// 是否编辑
        /// </summary>
        private bool _isEdit;
        /// <summary>
        /// 桌台区域对象集合
        /// </summary>
        private ObservableCollection<TableAreaModel> _TableAreaModelList;
        /// <summary>
        /// 选择的桌台区域对象
        /// </summary>
        private TableAreaModel _SelectTableAreaModel;
        /// <summary>
        /// 附加费区域对象集合
        /// </summary>
        private ObservableCollection<SurchargeAreaModel> _YDSurchargeAreaModelList;
        /// <summary>
        /// 选择的附加费区域对象
        /// </summary>
        private SurchargeAreaModel _SelectSurchargeAreaModel;

        /// <summary>
        /// 附加费对象
        /// </summary>
        private SurchargeModel _YDsurchargeModel;
        /// <summary>
        /// 服务费收费标准集合
        /// </summary>
        private ObservableCollection<ChargeStandard> _ChargeStandardList;
        /// <summary>
        /// 选择的服务费收费标准
        /// </summary>
        private ChargeStandard _ChargeStandardItem;
        /// <summary>
        /// 选择的最低消费收费标准集合
        /// </summary>
        private ObservableCollection<MinimumCharge> _MinimumChargeList;
        /// <summary>
        /// 选择的最低消费收费标准
        /// </summary>
        private MinimumCharge _MinimumChargeItem;

        /// <summary>
        /// 服务费按时间
        /// </summary>
        private long? _ServicechargeTime = 0;

        /// <summary>
        /// 添加附加费管理构造方法
        /// </summary>
        /// <param name="surchargeModel"></param>
        /// <param name="isEdit"></param>
        public AddSurchargeManageVM(SurchargeModel surchargeModel,bool isEdit)
        {
            // When editing, Servicecharge is copied into ServicechargeTime only if the stored type
            // is 4.
            _isEdit = isEdit;
            // The setter stores the reference, so Save writes into the caller's object. A null
            // argument leaves the field null, and the getter later creates an empty
            // SurchargeModel.
            YDSurchargeModel = surchargeModel;

            if (isEdit)
            {
                // Reading ChargeStandardList builds its five fixed entries on first use. Their
                // values 0–4 are distinct, so at most one matches. A null or unknown
                // ServicechargeType matches none and leaves ChargeStandardItem as an empty
                // ChargeStandard with a null ChargeValue.
                foreach (ChargeStandard item in ChargeStandardList)
                {
                    if (item.ChargeValue==YDSurchargeModel.ServicechargeType)
                    {
                        // Value 4 is the "按时间" entry. For it, the stored Servicecharge is the
                        // time-based amount: type 4 with Servicecharge 30 puts 30 in
                        // ServicechargeTime.
                        if(item.ChargeValue==4)
                        {
                            ServicechargeTime = YDSurchargeModel.Servicecharge;
                        }
                        ChargeStandardItem = item;
                    }
                }
                // Same matching against the three fixed minimum-charge entries (0–2). No match
                // leaves an empty MinimumCharge with a null MinValue.
                foreach (MinimumCharge item in MinimumChargeList)
                {
                    if (item.MinValue==YDSurchargeModel.MinchargeType)
                    {
                        MinimumChargeItem = item;
                    }
                }
            }
        }

        /// <summary>
        /// 保存方法
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            string result ;
            try
            {
                // Only a begin after the end is refused. Equal times pass.
                if (YDSurchargeModel.BeginTime > YDSurchargeModel.EndTime)
                {
                    NotificationShow.ShowWarningBox("有效开始时间不能大于有效结束时间！");
                    return false;
                }

                // A service-charge standard is required only when IsServicecharge is 1.
                if (YDSurchargeModel.IsServicecharge == 1)
                {
                    // The service fee check rejects both the placeholder value 0 and a null
                    // ChargeValue from an unmatched selection.
                    if (ChargeStandardItem.ChargeValue == null || ChargeStandardItem.ChargeValue == 0)
                    {
                        NotificationShow.ShowWarningBox("请选择服务费计费标准！");
                        return false;
                    }
                }
                // A minimum-charge standard is required only when IsMincharge is 1. Its 0 is the
                // "请选择" placeholder, as with the service charge.
                if (YDSurchargeModel.IsMincharge == 1)
                {
                    if (MinimumChargeItem.MinValue==null||MinimumChargeItem.MinValue==0)
                    {
                        NotificationShow.ShowWarningBox("请选择最低消费计费标准！");
                        return false;
                    }
                }

                result = "";

                // For the time-based standard, the separately bound ServicechargeTime becomes the
                // stored amount. This write happens before the name check below, so a save
                // rejected for an empty name has already changed Servicecharge.
                if (ChargeStandardItem.ChargeValue == 4)
                {
                    YDSurchargeModel.Servicecharge = ServicechargeTime;
                }
                else
                {
                    YDSurchargeModel.Servicecharge = YDSurchargeModel.Servicecharge;
                }

                // An empty SurchargeName is rejected with a warning before it is trimmed.
                if (string.IsNullOrWhiteSpace(YDSurchargeModel.SurchargeName))
                {
                    NotificationShow.ShowWarningBox("附加费名称不能为空！");
                    return false;
                }
                YDSurchargeModel.SurchargeName = YDSurchargeModel.SurchargeName.Trim();

                // Null flags and types are stored as 0. With nothing picked and both charges
                // disabled, ServicechargeType and MinchargeType are both saved as 0.
                YDSurchargeModel.IsOpen = YDSurchargeModel.IsOpen ?? 0;
                YDSurchargeModel.ServicechargeType = ChargeStandardItem.ChargeValue ?? 0;
                YDSurchargeModel.MinchargeType = MinimumChargeItem.MinValue ?? 0;
                // Hotel and site always come from the logged-in user and current site, even when
                // editing, overwriting what the model held.
                YDSurchargeModel.HotelCode = User.GetUser().HotelCode;
                YDSurchargeModel.SiteCode = User.GetSiteCode().SiteCode;
                // A new serial code is requested only when adding; an edited surcharge keeps
                // its SurchargeCode.
                if (!_isEdit)
                {
                    YDSurchargeModel.SurchargeCode = ServiceConnect.SysConnect.GetSerialCode(Constants.DFJF);
                }
                // These three optional amounts are sent as 0 rather than null.
                YDSurchargeModel.ServiceMemberPoint = YDSurchargeModel.ServiceMemberPoint ?? 0;
                YDSurchargeModel.ServiceMinConsume = YDSurchargeModel.ServiceMinConsume ?? 0;
                YDSurchargeModel.MinchargeMemberPoint = YDSurchargeModel.MinchargeMemberPoint ?? 0;

                // Edit stamps Modifier and calls EditSurcharge. Add stamps Creater and calls
                // AddSurcharge.
                if (_isEdit)
                {
                    YDSurchargeModel.Modifier = User.GetUser().UserId;
                    result = ServiceConnect.SysConnect.EditSurcharge(YDSurchargeModel);
                }
                else
                {
                    YDSurchargeModel.Creater = User.GetUser().UserId;
                    result = ServiceConnect.SysConnect.AddSurcharge(YDSurchargeModel);
                }

                // A result ending in Constants.ERROR2 is a warning and an exact Constants.SUCCESS
                // is the only true return. Every other text falls through to the error box below
                // and returns false.
                if (result.EndsWith(Constants.ERROR2))
                {
                    NotificationShow.ShowWarningBox(result);
                    return false;
                }
                else if (result.Equals(Constants.SUCCESS))
                {
                    NotificationShow.ShowSuccessBox(result);
                    return true;
                }
                NotificationShow.ShowErrorBox(result);
                return false;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 桌台区域集合
        /// </summary>
        public ObservableCollection<TableAreaModel> TableAreaModelList
        {
            get
            {
                if (_TableAreaModelList == null)
                {
                    _TableAreaModelList = new ObservableCollection<TableAreaModel>();
                }

                return _TableAreaModelList;
            }
            set
            {
                _TableAreaModelList = value;
                RaisePropertyChanged("TableAreaModelList");
            }
        }
        /// <summary>
        /// 选择的桌台区域对象
        /// </summary>
        public TableAreaModel SelectTableAreaModel
        {
            get
            {
                return _SelectTableAreaModel;
            }
            set
            {
                _SelectTableAreaModel = value;
                RaisePropertyChanged("SelectTableAreaModel");
            }
        }
        /// <summary>
        /// 附加费区域对象集合
        /// </summary>
        public ObservableCollection<SurchargeAreaModel> YDSurchargeAreaModelList
        {
            get
            {
                if (_YDSurchargeAreaModelList == null)
                {
                    _YDSurchargeAreaModelList = new ObservableCollection<SurchargeAreaModel>();
                }

                return _YDSurchargeAreaModelList;
            }
            set
            {
                _YDSurchargeAreaModelList = value;
                RaisePropertyChanged("YDSurchargeAreaModelList");
            }
        }
        /// <summary>
        /// 选择的附加费区域对象
        /// </summary>
        public SurchargeAreaModel SelectSurchargeAreaModel
        {
            get
            {
                // Never returns null, unlike SelectTableAreaModel, which keeps whatever was set,
                // including null.
                return _SelectSurchargeAreaModel ?? (_SelectSurchargeAreaModel = new SurchargeAreaModel());
            }
            set
            {
                _SelectSurchargeAreaModel = value;
                RaisePropertyChanged("SelectSurchargeAreaModel");
            }
        }

        /// <summary>
        /// 附加费对象
        /// </summary>
        public SurchargeModel YDSurchargeModel
        {
            get
            {
                return _YDsurchargeModel ?? (_YDsurchargeModel = new SurchargeModel());
            }
            set
            {
                _YDsurchargeModel = value;
                RaisePropertyChanged("SurchargeModel");
            }
        }
        /// <summary>
        /// 服务费收费标准集合
        /// </summary>
        public ObservableCollection<ChargeStandard> ChargeStandardList
        {
            get
            {
                if (_ChargeStandardList == null)
                {
                    // Built once on first read. Entry 0 ("请选择") is a placeholder that Save treats
                    // as no selection, and only entry 4 makes Save use ServicechargeTime.
                    _ChargeStandardList = new ObservableCollection<ChargeStandard>{
                    new ChargeStandard{
                        ChargeValue=0,
                        ChargeName="请选择"
                    },new ChargeStandard{
                        ChargeValue=1,
                        ChargeName="每桌固定"
                    },new ChargeStandard{
                        ChargeValue=2,
                        ChargeName="商品价格百分比"
                    },new ChargeStandard{
                        ChargeValue=3,
                        ChargeName="按人数"
                    },new ChargeStandard{
                        ChargeValue=4,
                        ChargeName="按时间"
                    }
                };
                }
                return _ChargeStandardList;
            }
            set
            {
                _ChargeStandardList = value;
                RaisePropertyChanged("ChargeStandardList");
            }
        }
        /// <summary>
        /// 选择的服务费收费标准
        /// </summary>
        public ChargeStandard ChargeStandardItem
        {
            // Never returns null, so Save and the constructor can read ChargeValue without a null
            // check. A fresh ChargeStandard has a null ChargeValue, which Save rejects when the
            // service charge is enabled.
            get { return _ChargeStandardItem ?? (_ChargeStandardItem = new ChargeStandard()); }
            set
            {
                _ChargeStandardItem = value;
                RaisePropertyChanged("ChargeStandardItem");
            }
        }
        /// <summary>
        /// 选择的最低消费收费标准集合
        /// </summary>
        public ObservableCollection<MinimumCharge> MinimumChargeList
        {
            get
            {
                if (_MinimumChargeList == null)
                {
                    // Built once on first read. Entry 0 is the placeholder that Save rejects when
                    // the minimum charge is enabled.
                    _MinimumChargeList = new ObservableCollection<MinimumCharge>{
                    new MinimumCharge{
                        MinValue=0,
                        MinName="请选择"
                    },
                    new MinimumCharge{
                        MinValue=1,
                        MinName="固定费用"
                    },
                    new MinimumCharge{
                        MinValue=2,
                        MinName="人均最低消费"
                    }
                };
                }
                return _MinimumChargeList;
            }
            set
            {
                _MinimumChargeList = value;
                RaisePropertyChanged("MinimumChargeList");
            }
        }
        /// <summary>
        /// 选择的最低消费收费标准
        /// </summary>
        public MinimumCharge MinimumChargeItem
        {
            // Never returns null. A fresh MinimumCharge has a null MinValue, which Save stores as
            // 0.
            get { return _MinimumChargeItem ?? (_MinimumChargeItem = new MinimumCharge()); }
            set
            {
                _MinimumChargeItem = value;
                RaisePropertyChanged("MinimumChargeItem");
            }
        }

        /// <summary>
        /// 服务费按时间
        /// </summary>
        public long? ServicechargeTime
        {
            // Starts at 0 and is changed only by the edit-mode constructor for type 4 or by the
            // bound input. Save reads it only when the selected standard is 4.
            get { return _ServicechargeTime; }
            set
            {
                _ServicechargeTime = value;
                RaisePropertyChanged("ServicechargeTime");
            }
        }

        /// <summary>
        /// 服务费计费标准
        /// </summary>
        public class ChargeStandard
        {
            /// <summary>
            /// 值
            /// </summary>
            public int? ChargeValue { get; set; }
            /// <summary>
            /// 名称
            /// </summary>
            public string ChargeName { get; set; }
        }
        /// <summary>
        /// 最低消费计费标准
        /// </summary>
        public class MinimumCharge
        {
            /// <summary>
            /// 值
            /// </summary>
            public int? MinValue { get; set; }
            /// <summary>
            /// 名称
            /// </summary>
            public string MinName { get; set; }
        }
    }
}
