/*
 * Backs a dialog that creates or edits a points activity. It fills pick lists for member type,
 * order channel and activity mode, and binds the form fields. On save it copies those fields into
 * a TMActivities and a TMPointsRule and sends the two together to the member service. The
 * parameterless constructor prepares an empty form; the other runs the same setup and then loads
 * an existing TMPointsActivities, so the lists exist before selections are matched against them.
 * Saving validates first, calls the create or update service depending on isEdit, shows the result
 * and asks the dialog to close through the messenger.
 */
using Common;
using Common.Event;
using Common.ViewModelBase;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.User;
using log4net;
using MemberManagement.ChildWindow;
using Microsoft.Practices.Prism.Commands;
using Model.Member;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace MemberManagement.ViewModel
{
    /// <summary>
    ///添加和编辑的ViewModel
    /// </summary>
    public class AddAndEditPointsRuleVM : BaseViewModel
    {
        /// <summary>
        /// Used only in the catch of ExecSave, to record the exception before the user sees a
        /// generic error message.
        /// </summary>
        ILog log = LogManager.GetLogger(typeof(AddAndEditPointsRuleVM));
        /// <summary>
        /// 判断是添加还是编辑
        /// </summary>
        private Boolean isEdit;

        /// <summary>
        /// 编辑传进来的对象
        /// </summary>
        TMPointsActivities model;

        /// <summary>
        /// 判断是否可以保存（操作的中间判断）
        /// </summary>
        bool isSave = true;

        /// <summary>
        /// 积分和活动的逻辑实体
        /// </summary>
        private TMPointsRule _tmpointsrule = new TMPointsRule();
        /// <summary>
        /// One instance lives as long as the view model; ExecSave fills it on each save and sends
        /// it together with tmActivities.
        /// </summary>
        public TMPointsRule tmPointsRule
        {
            get { return _tmpointsrule; }
            set { _tmpointsrule = value; RaisePropertyChanged("tmPointsRule"); }
        }
       
       
        /// <summary>
        /// 活动的逻辑实体
        /// </summary>
        private TMActivities _tmactivities = new TMActivities();
        /// <summary>
        /// Filled from the bound fields in ExecSave; its Id is set only on the update path.
        /// </summary>
        public TMActivities tmActivities
        {
            get { return _tmactivities; }
            set { _tmactivities = value; RaisePropertyChanged("tmActivities"); }
        }


        /// <summary>
        /// 积分规则中的活动类实体
        /// </summary>
        private TMPointsActivities _MainModel = new TMPointsActivities();
        /// <summary>
        /// Holds the edited record after InitEventMain; ExecSave reads the form properties, not
        /// this object.
        /// </summary>
        public TMPointsActivities MainModel
        {
            get { return _MainModel; }
            set { _MainModel = value; RaisePropertyChanged("MainModel"); }
        }


        /// <summary>
        /// 会员类型集合
        /// </summary>
        private ObservableCollection<TUMemberType> _MemberTypeList = new ObservableCollection<TUMemberType>();
        public ObservableCollection<TUMemberType> MemberTypeList
        {
            get { return _MemberTypeList; }
            set { _MemberTypeList = value; RaisePropertyChanged("MemberTypeList"); }
        }

        /// <summary>
        /// 会员类型选中项
        /// </summary>
        private TUMemberType _SelectedMemberType;
        /// <summary>
        /// Its Id becomes CardTypeId on save; the "全部" entry added in Init carries Id -1.
        /// </summary>
        public TUMemberType SelectedMemberType
        {
            get { return _SelectedMemberType; }
            set { _SelectedMemberType = value; RaisePropertyChanged("SelectedMemberType"); }
        }

        /// <summary>
        /// 活动名称
        /// </summary>
        private string _ActivityName;
        public string ActivityName
        {
            get { return _ActivityName; }
            set { _ActivityName = value; RaisePropertyChanged("ActivityName"); }
        }


        /// <summary>
        /// 是否激活
        /// </summary>
        private Boolean _IsEnable = true;
        public Boolean IsEnable
        {
            get { return _IsEnable; }
            set { _IsEnable = value; RaisePropertyChanged("IsEnable"); }
        }


        /// <summary>
        /// 订单渠道
        /// </summary>
        private ObservableCollection<OrderChannel> _OrderChannelList = new ObservableCollection<OrderChannel>();
        public ObservableCollection<OrderChannel> OrderChannelList
        {
            get { return _OrderChannelList; }
            set { _OrderChannelList = value; RaisePropertyChanged("OrderChannelList"); }
        }

        /// <summary>
        /// 订单类型选中项
        /// </summary>
        private OrderChannel _SelectedOrderChannel;
        public OrderChannel SelectedOrderChannel
        {
            get { return _SelectedOrderChannel; }
            set { _SelectedOrderChannel = value; RaisePropertyChanged("SelectedOrderChannel"); }
        }


        /// <summary>
        /// 活动方式
        /// </summary>
        private ObservableCollection<ActivityMode> _ActivityModeList = new ObservableCollection<ActivityMode>();
        public ObservableCollection<ActivityMode> ActivityModeList
        {
            get { return _ActivityModeList; }
            set { _ActivityModeList = value; RaisePropertyChanged("ActivityModeList"); }
        }

        /// <summary>
        /// 活动方式选中项
        /// </summary>
        private ActivityMode _SelectedActivityMode;
        public ActivityMode SelectedActivityMode
        {
            get { return _SelectedActivityMode; }
            set { _SelectedActivityMode = value; RaisePropertyChanged("SelectedActivityMode"); }
        }

        /// <summary>
        /// 额度
        /// </summary>
        private int? _LimitMoney;
        /// <summary>
        /// Nullable so an empty box differs from zero: DataVerify rejects null, while zero passes.
        /// </summary>
        public int? LimitMoney
        {
            get { return _LimitMoney; }
            set { _LimitMoney = value; RaisePropertyChanged("LimitMoney"); }
        }


        /// <summary>
        /// 事件开始时间
        /// </summary>
        private DateTime? _BeginTimeStart = DateTime.Now;
        public DateTime? BeginTimeStart
        {
            get { return _BeginTimeStart; }
            set { _BeginTimeStart = value; RaisePropertyChanged("BeginTimeStart"); }
        }

        /// <summary>
        /// 事件结束时间
        /// </summary>
        private DateTime? _EndTimeStart = DateTime.Now;
        public DateTime? EndTimeStart
        {
            get { return _EndTimeStart; }
            set { _EndTimeStart = value; RaisePropertyChanged("EndTimeStart"); }
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        private DateTime? _EventStartTime;
        /// <summary>
        /// This and EventEndTime, not BeginTimeStart and EndTimeStart, are validated and saved.
        /// Both start null in add mode, so the user must fill them.
        /// </summary>
        public DateTime? EventStartTime
        {
            get { return _EventStartTime; }
            set { _EventStartTime = value; RaisePropertyChanged("EventStartTime"); }
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        private DateTime? _EventEndTime;
        public DateTime? EventEndTime
        {
            get { return _EventEndTime; }
            set { _EventEndTime = value; RaisePropertyChanged("EventEndTime"); }
        }


        /// <summary>
        /// 初始化
        /// </summary>
        public AddAndEditPointsRuleVM()
        {
            Init();
        }


        /// <summary>
        /// 编辑中的构造方法
        /// </summary>
        public AddAndEditPointsRuleVM(TMPointsActivities tmpa)
        {
            // Init must run first because it fills the lists that InitEventMain searches. It also
            // resets isEdit, which is why isEdit is set last.
            Init();
            model = tmpa;
            InitEventMain(tmpa);
            isEdit = true;
        }

        private void InitEventMain(TMPointsActivities tmpa)
        {
            MainModel = tmpa;

            // FirstOrDefault leaves the selection null when no entry has the stored id, for
            // example a card type with SystemDefault "0" that Init filtered out. DataVerify then
            // blocks the save with a message.
            SelectedMemberType = MemberTypeList.Where(p => p.Id == tmpa.CardTypeId).FirstOrDefault();

            SelectedActivityMode = ActivityModeList.Where(p => p.id == tmpa.ActivityMode).FirstOrDefault();

            SelectedOrderChannel = OrderChannelList.Where(p => p.id == tmpa.OrderChannel).FirstOrDefault();

            ActivityName = tmpa.ActivitiesName;

            EventStartTime = tmpa.BeginTime;

            EventEndTime = tmpa.EndTime;

            // Stored as an int: 1 means enabled and any other value disabled, the inverse of
            // Convert.ToInt32 in ExecSave.
            IsEnable = tmpa.IsEnable == 1 ? true : false;

            LimitMoney = tmpa.LimitMoney;

        }


        private void Init()
        {
            isEdit = false;
            // Overrides the field's initial true, so a new rule starts disabled.
            IsEnable = false;

            // Types whose SystemDefault is "0" are left out. A "全部" entry with Id -1 is put first
            // and selected by default, so a new rule saves CardTypeId -1 unless the user picks a
            // type.
            List<TUMemberType> MemberTypeTempList = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType()).Where(p => p.SystemDefault != "0").ToList();
            MemberTypeList.Add(new TUMemberType() { Id = -1, TypeName = "全部" });
            MemberTypeTempList.ForEach(p =>
            {
                MemberTypeList.Add(p);
            });

            if (MemberTypeList.Count > 0)
            {
                SelectedMemberType = MemberTypeList[0];
            }


            // Fixed channel ids; InitEventMain matches an edited rule's OrderChannel against them,
            // and the first entry is the default.
            OrderChannelList.Add(new OrderChannel() { id = 1, name = "微网站" });
            OrderChannelList.Add(new OrderChannel() { id = 7, name = "官网" });
            SelectedOrderChannel = OrderChannelList[0];



            // Fixed mode ids, matched against the edited rule's ActivityMode; the first entry is
            // the default.
            ActivityModeList.Add(new ActivityMode() { id = 1, name = "多倍积分" });
            ActivityModeList.Add(new ActivityMode() { id = 2, name = "额外赠送" });
            SelectedActivityMode = ActivityModeList[0];

        }




        /// <summary>
        /// 保存
        /// </summary>
        public DelegateCommand SaveCommand
        {
            get
            {
                // A new command is built on each read. CanExecSave always allows execution, so the
                // only guards are isSave and DataVerify.
                return new DelegateCommand(ExecSave, CanExecSave);
            }
        }

        private void ExecSave()
        {
            if (!isSave)
            {
                return;
            }

            if (!DataVerify()) { return; }

            // One timestamp is shared by the activity and the rule, so both records carry the same
            // modification time.
            DateTime thedate = DateTime.Now;

            string HotelCode = ((THUser)User.GetUser()).HotelCode;

            string thisOperator = ((THUser)User.GetUser()).UserId;


            tmActivities.ActivitiesName = ActivityName;//活动名称
            tmActivities.ActivityType = 4;//活动类型
            tmActivities.BeginTime = EventStartTime;//活动开始时间
            tmActivities.EndTime = EventEndTime;//活动结束时间
            tmActivities.LastModTime = thedate;//活动最后修改时间
            tmActivities.CardTypeId = SelectedMemberType.Id;//适用卡种卡种Id

            tmActivities.Operator = thisOperator;
            tmActivities.HotelCode = HotelCode;




            tmPointsRule.Order_channel = SelectedOrderChannel.id;//订单渠道id 
            tmPointsRule.Limit_money = LimitMoney;//额度
            tmPointsRule.Activity_mode = SelectedActivityMode.id;//活动方式id 
            tmPointsRule.Last_modtime = thedate;
            tmPointsRule.Modifier = thisOperator;
            // Convert.ToInt32 maps true to 1 and false to 0.
            tmPointsRule.IsEnable = Convert.ToInt32(IsEnable);
            try
            {
                if (!isEdit)
                {
                    // Operator and CreateTime are set only when creating; an update sends only
                    // Modifier and Last_modtime for the rule.
                    tmPointsRule.Operator = thisOperator;
                    tmPointsRule.CreateTime = thedate;

                    // The service replies with the string "success" or with a message that is
                    // shown to the user unchanged. The dialog is closed in both cases.
                    string result = ServiceConnect.MemberConnect.SaveTMPointsActivities(tmActivities, tmPointsRule);

                    if (result == "success")
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = isEdit ? "修改成功" : "保存成功" });
                        Messenger.Default.Send<String, AddAndEditPointsRule>("CloseAddAndEditPointsRule");
                    }
                    else
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = result });
                        Messenger.Default.Send<String, AddAndEditPointsRule>("CloseAddAndEditPointsRule");
                    }
                }
                else
                {
                    // Ids from the record passed to the editing constructor tie the update to the
                    // existing activity and rule rows.
                    tmActivities.Id = model.Id;
                    tmPointsRule.Id = model.PId;

                    string result = ServiceConnect.MemberConnect.UpdateTMPointsActivities(tmActivities, tmPointsRule);
                    if (result == "success")
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = isEdit ? "修改成功" : "保存成功" });
                        Messenger.Default.Send<String, AddAndEditPointsRule>("CloseAddAndEditPointsRule");
                    }
                    else
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = result });
                        Messenger.Default.Send<String, AddAndEditPointsRule>("CloseAddAndEditPointsRule");
                    }

                }




            }
            catch (Exception ex)
            {
                // An exception from the service call is logged and reported with a generic add or
                // edit error message, and the dialog is still closed.
                log.Error(ex.Message, ex);
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = isEdit ? "修改异常" : "保存异常" });
                Messenger.Default.Send<String, AddAndEditPointsRule>("CloseAddAndEditPointsRule");
            }
            // Reached after success, failure or exception, so this instance will not send a second
            // save.
            isSave = false;



        }

        /// <summary>
        /// Checks the fields in a fixed order and stops at the first problem, showing its message
        /// and returning false. A start equal to the end passes; a start on the 10th with an end on
        /// the 9th fails only at the last check.
        /// </summary>
        private Boolean DataVerify()
        {
            bool flag = true;


            if (String.IsNullOrWhiteSpace(ActivityName))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "活动名称不能为空" });
                flag = false;
                return flag;
            }
            if (!EventStartTime.HasValue)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "开始时间不能为空" });
                flag = false;
                return flag;
            }

            if (!EventEndTime.HasValue)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "结束时间不能为空" });
                flag = false;
                return flag;
            }

            if (SelectedMemberType == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "会员类型不能为空" });
                flag = false;
                return flag;
            }

            if (SelectedOrderChannel == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "订单渠道不能为空" });
                flag = false;
                return flag;
            }

            if (SelectedActivityMode == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "活动方式不能为空" });
                flag = false;
                return flag;
            }

            if (LimitMoney == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "额度不能为空" });
                flag = false;
                return flag;
            }

            // Both values are known to be set at this point; a lifted comparison involving null
            // would otherwise yield false and let the pair through.
            if (EventStartTime > EventEndTime)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "开始时间不能大于结束时间" });
                flag = false;
                return flag;
            }

            return flag;
        }

        private Boolean CanExecSave()
        {
            return true;
        }

        /// <summary>
        /// 取消
        /// </summary>
        public DelegateCommand CancelCommand
        {
            get
            {
                return new DelegateCommand(ExecCancel, CanExecCancel);
            }
        }

        private void ExecCancel()
        {
            // Closes without saving by sending the same message ExecSave sends, addressed to
            // recipients of type AddAndEditPointsRule.
            Messenger.Default.Send<String, AddAndEditPointsRule>("CloseAddAndEditPointsRule");
        }

        private Boolean CanExecCancel()
        {
            return true;
        }


        /// <summary>
        /// Id and display name for an order channel entry; id is compared with the edited record's
        /// OrderChannel.
        /// </summary>
        public class OrderChannel
        {
            /// <summary>
            /// 订单渠道ID
            /// </summary>
            public int? id { get; set; }

            /// <summary>
            /// 订单渠道名称
            /// </summary>
            public string name { get; set; }

        }

        /// <summary>
        /// Id and display name for an activity mode entry; id is compared with the edited record's
        /// ActivityMode and saved as Activity_mode.
        /// </summary>
        public class ActivityMode
        {
            /// <summary>
            /// 活动方式ID
            /// </summary>
            public int? id { get; set; }

            /// <summary>
            /// 活动方式名称
            /// </summary>
            public string name { get; set; }

        }



    }
}
