/*
 * View model for adding or editing one TUCallFeeSetting, whose bindable properties raise change
 * notifications and whose collections and SelectType are created on first read, so their getters
 * never return null. The parameterless constructor starts an add. The other constructor takes an
 * existing setting, marks an edit and splits its 8-character DiscountPeriod into four 2-character
 * fields. Init fills TypeList with four fixed entries, and TypeId 0 means no type chosen. Save
 * runs Validate, joins the four discount fields back into DiscountPeriod, copies the chosen TypeId
 * and scales ServiceCharge, then inserts or updates through ServiceConnect.UserConnect depending
 * on isEdit.
 */
using Common.Event;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using MELREVIO.Server.NewModel.User;
using MELREVIO.Client.Services.ServiceConnect;
using Common.ViewModelBase;
using System.Windows;
using MELREVIO.Server.NewModel;
using Model.UserModels;
using MELREVIO.Server.Models.Room;
using System.Windows.Interop;

namespace Common.TelephoneFee.ViewModel
{
    public class AddAreaVM : BaseViewModel
    {
        /// <summary>
        /// Picks UpdateCallFeeSetting when true and InsertCallFeeSetting when false in Save. The
        /// constructors set it and Reset clears it.
        /// </summary>
        public bool isEdit = false;

        /// <summary>
        /// The four discount fields hold characters 0-1, 2-3, 4-5 and 6-7 of DiscountPeriod in this
        /// order; e.g. "08001800" gives "08", "00", "18" and "00".
        /// </summary>
        private string _DiscountPeriodStartMin;

        public string DiscountPeriodStartMin
        {
            get { return _DiscountPeriodStartMin; }
            set { _DiscountPeriodStartMin = value; RaisePropertyChanged("DiscountPeriodStartMin"); }
        }
        private string _DiscountPeriodStartSec;

        public string DiscountPeriodStartSec
        {
            get { return _DiscountPeriodStartSec; }
            set { _DiscountPeriodStartSec = value; RaisePropertyChanged("DiscountPeriodStartSec"); }
        }

        private string _DiscountPeriodEndMin;

        public string DiscountPeriodEndMin
        {
            get { return _DiscountPeriodEndMin; }
            set { _DiscountPeriodEndMin = value; RaisePropertyChanged("DiscountPeriodEndMin"); }
        }
        private string _DiscountPeriodEndSec;

        public string DiscountPeriodEndSec
        {
            get { return _DiscountPeriodEndSec; }
            set { _DiscountPeriodEndSec = value; RaisePropertyChanged("DiscountPeriodEndSec"); }
        }

        private TUCallFeeSetting _CallFeeSetting;

        public TUCallFeeSetting CallFeeSetting
        {
            get { return _CallFeeSetting; }
            set { _CallFeeSetting = value; RaisePropertyChanged("CallFeeSetting"); }
        }


        private Type _SelectType;

        public Type SelectType
        {
            // A lazily made Type has TypeId 0, which Validate rejects as no type chosen. This also
            // happens when the edit constructor's lookup finds no match and assigns null.
            get { return _SelectType ?? (_SelectType = new Type()); }
            set { _SelectType = value; RaisePropertyChanged("SelectType"); }
        }

        private ObservableCollection<Type> _typeList;

        public ObservableCollection<Type> TypeList
        {
            get { return _typeList ?? (_typeList = new ObservableCollection<Type>()); }
            set { _typeList = value; RaisePropertyChanged("TypeList"); }
        }

        private ObservableCollection<OrderInquiryDate> _orderdateList;
        public ObservableCollection<OrderInquiryDate> OrderDateList
        {
            get { return _orderdateList ?? (_orderdateList = new ObservableCollection<OrderInquiryDate>()); }
            set { _orderdateList = value; RaisePropertyChanged("OrderDateList"); }
        }

        private OrderInquiryDate _selectOrderDate;
        public OrderInquiryDate SelectOrderDate
        {
            get { return _selectOrderDate ?? (_selectOrderDate = new OrderInquiryDate()); }
            set
            {
                _selectOrderDate = value;
                RaisePropertyChanged("SelectOrderDate");
            }
        }

        private ObservableCollection<string> _StateList;

        public ObservableCollection<string> StateList
        {
            get { return _StateList ?? (_StateList = new ObservableCollection<string>()); }
            set { _StateList = value; RaisePropertyChanged("StateList"); }
        }

        private string _SelectState;
        public string SelectState
        {
            get { return _SelectState; }
            set { _SelectState = value; RaisePropertyChanged("SelectState"); }
        }

        /// <summary>
        /// Starts at midnight of the day the view model is created; the end time starts null.
        /// </summary>
        private DateTime? _InStartTime = DateTime.Now.Date;

        public DateTime? InStartTime
        {
            get { return _InStartTime; }
            set { _InStartTime = value; RaisePropertyChanged("InStartTime"); }
        }

        private DateTime? _InEndTime;
        public DateTime? InEndTime
        {
            get { return _InEndTime; }
            set { _InEndTime = value; RaisePropertyChanged("InEndTime"); }
        }

        private Visibility _CustomInTimeVis;
        public Visibility CustomInTimeVis
        {
            get { return _CustomInTimeVis; }
            set { _CustomInTimeVis = value; RaisePropertyChanged("CustomInTimeVis"); }
        }

        private string _ismore = "更多<<";
        public string IsMore
        {
            get { return _ismore; }
            set
            {
                _ismore = value; RaisePropertyChanged("IsMore");
            }
        }

        private bool _isVisible;
        public bool IsVisible
        {
            get
            {
                return _isVisible;
            }
            set
            {
                _isVisible = value; RaisePropertyChanged("IsVisible");
            }
        }

        private string _RoomNo;
        public string RoomNo
        {
            get { return _RoomNo; }
            set { _RoomNo = value; RaisePropertyChanged("RoomNo"); }
        }


        public AddAreaVM()
        {
            CallFeeSetting = new TUCallFeeSetting();
            isEdit = false;
            Init();
        }

        public AddAreaVM(TUCallFeeSetting callFeeSetting)
        {
            // The given object is used, not copied, so the scaling below also changes the caller's
            // setting.
            CallFeeSetting = callFeeSetting;
            // The stored service charge is shown in its entered form, which Save divides by 100.
            CallFeeSetting.ServiceCharge = CallFeeSetting.ServiceCharge * 100;
            isEdit = true;
            // Init runs before the lookup below because it refills TypeList and resets SelectType
            // to the first entry.
            Init();

            // A null DiscountPeriod, or one of any other length, leaves the four discount fields
            // null, and Save then writes an empty DiscountPeriod unless they are filled in.
            if (!string.IsNullOrEmpty(callFeeSetting.DiscountPeriod) &&
                callFeeSetting.DiscountPeriod.Length == 8)
            {
                DiscountPeriodStartMin = CallFeeSetting.DiscountPeriod.Substring(0, 2);
                DiscountPeriodStartSec = CallFeeSetting.DiscountPeriod.Substring(2, 2);
                DiscountPeriodEndMin = CallFeeSetting.DiscountPeriod.Substring(4, 2);
                DiscountPeriodEndSec = CallFeeSetting.DiscountPeriod.Substring(6, 2);
            }
            // A stored Type outside 0-3 finds no entry, and the null then reads back as a new Type
            // with TypeId 0.
            SelectType = TypeList.Where(p => p.TypeId == callFeeSetting.Type).FirstOrDefault();
        }


        #region 方法


        public void Init()
        {
            // Clearing first keeps repeated calls, from Reset or the edit constructor, from adding
            // the entries twice.
            TypeList.Clear();
            TypeList.Add(new Type { TypeId = 0, TypeName = "请选择" });
            TypeList.Add(new Type { TypeId = 1, TypeName = "本地通话" });
            TypeList.Add(new Type { TypeId = 2, TypeName = "国内长途" });
            TypeList.Add(new Type { TypeId = 3, TypeName = "国际长途" });
            SelectType = TypeList[0];
        }

        /// <summary>
        /// Returns to add mode with the first type entry selected and a new empty setting.
        /// </summary>
        public void Reset()
        {
            isEdit = false;
            Init();
            CallFeeSetting = new TUCallFeeSetting();
        }

        /// <summary>
        /// The checks run in order, and the first failure shows its message and returns false, so
        /// only one message appears per attempt.
        /// </summary>
        private bool Validate()
        {
            if (string.IsNullOrEmpty(CallFeeSetting.AreaNumber))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "区号不能为空" });
                return false;
            }
            if (string.IsNullOrEmpty(CallFeeSetting.AreName))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "说明不能为空" });
                return false;
            }
            if (SelectType.TypeId == 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请选择通话类型" });
                return false;
            }
            // UnitLength and UnitPrice are checked for null before UnitLength is checked for 0,
            // and a UnitPrice of 0 is accepted.
            if (CallFeeSetting.UnitLength == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "单位时长不能为空" });
                return false;
            }
            if (CallFeeSetting.UnitPrice == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "单位价格不能为空" });
                return false;
            }
            if (CallFeeSetting.UnitLength == 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "单位时长不能为0" });
                return false;
            }
            // The discount period is optional but all-or-nothing: all four empty passes and all
            // four filled passes, while e.g. only the two start fields filled is rejected.
            if (!string.IsNullOrEmpty(DiscountPeriodStartMin) || !string.IsNullOrEmpty(DiscountPeriodStartSec) || !string.IsNullOrEmpty(DiscountPeriodEndMin) || !string.IsNullOrEmpty(DiscountPeriodEndSec))
            {
                if (string.IsNullOrEmpty(DiscountPeriodStartMin) || string.IsNullOrEmpty(DiscountPeriodStartSec) || string.IsNullOrEmpty(DiscountPeriodEndMin) || string.IsNullOrEmpty(DiscountPeriodEndSec))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请填写完整的优惠时段" });
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 保存
        /// </summary>
        public bool Save()
        {
            if (!Validate())
            {
                return false;
            }

            bool RS = false;
            // String concatenation treats null parts as empty, so with no discount period entered
            // DiscountPeriod becomes an empty string.
            CallFeeSetting.DiscountPeriod = DiscountPeriodStartMin + DiscountPeriodStartSec + DiscountPeriodEndMin
                                             + DiscountPeriodEndSec;
            CallFeeSetting.Type = SelectType.TypeId;
            // The entered service charge is divided by 100, e.g. 15 becomes 0.15. A failed save
            // puts the entered value back.
            var enteredServiceCharge = CallFeeSetting.ServiceCharge;
            CallFeeSetting.ServiceCharge = CallFeeSetting.ServiceCharge / 100;


            if (isEdit)
            {
                // Each service call counts as a success only when it returns a value above 0.
                if (ServiceConnect.UserConnect.UpdateCallFeeSetting(CallFeeSetting) > 0)
                {
                    RS = true;
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.SUCCESS });
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR0 });
                }
            }
            else
            {
                if (ServiceConnect.UserConnect.InsertCallFeeSetting(CallFeeSetting) > 0)
                {
                    RS = true;
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.SUCCESS });
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR0 });
                }
            }
            // Only the service charge is restored on failure; DiscountPeriod and Type keep the
            // values just written.
            if (!RS)
            {
                CallFeeSetting.ServiceCharge = enteredServiceCharge;
            }
            return RS;
        }
        #endregion
        /// <summary>
        /// Entry in the call type list; TypeId is the value Save stores in CallFeeSetting.Type, and
        /// TypeName is the text shown for it.
        /// </summary>
        public class Type
        {
            public int TypeId { get; set; }
            public string TypeName { get; set; }
        }
    }
}
