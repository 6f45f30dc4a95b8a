/*
 * Holds the state of a dialog that accepts or refuses one reservation: the reservation, a fixed
 * list of refusal reasons with a free-text reason, and the two action choices. Confirm and Refuse
 * each send the reservation they are passed to the user service, show a success message or a
 * failure message that includes the returned text, and return whether the result equalled
 * Constants.SUCCESS. Refuse reads the selected reason code and the Reason text, so both should be
 * set before it is called.
 */
using System.Collections.ObjectModel;
using Common;
using Common.Event;
using MELREVIO.Client.Services;
using Model;
using Model.Common;
using Model.UserModels;
using Common.ViewModelBase;

namespace DestineManagement.ViewModel
{
    public class ConfirmQunarOrderVm:BaseViewModel
    {
        /// <summary>
        /// Set by the constructor; Confirm and Refuse act on their own argument rather than on this
        /// field.
        /// </summary>
        private DestineManagementBusModel _DestineModel;

        private ObservableCollection<ReasonType> _reasonTypeList;

        private ReasonType _selectReasonType;

        private string _reason;

        private ObservableCollection<string> _actionType;

        private string _selectActionType;

        public ConfirmQunarOrderVm(DestineManagementBusModel model)
        {
            DestineModel = model;
        }

        /// <summary>
        /// Any result other than Constants.SUCCESS is treated as error text and appended to the
        /// failure message.
        /// </summary>
        public bool Confirm(DestineManagementBusModel model)
        {
           
            var result = ServiceConnect.UserConnect.ConfirmUReserve(model._Reserve);
            if (result == Constants.SUCCESS)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs {Message = "确认订单成功"});
                return true;
            }
            else
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "确认订单失败：" + result });
                return false;
            }
        }

        public bool Refuse(DestineManagementBusModel model)
        {
            // If the placeholder 请选择 is still selected, the code sent is whatever that entry
            // holds, since it is built without a ReasonCode.
            var result = ServiceConnect.UserConnect.RefuseUReserve(model._Reserve, SelectReasonType.ReasonCode, Reason);
            if (result == Constants.SUCCESS)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "拒绝订单成功" });
                return true;
            }
            else
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "拒绝订单失败："+result });
                return false;
            }
        }

        public DestineManagementBusModel DestineModel
        {
            get { return _DestineModel; }
            set
            {
                _DestineModel = value;
                RaisePropertyChanged("DestineModel");
            }
        }

        public ObservableCollection<ReasonType> ReasonTypeList
        {
            get
            {
                if (_reasonTypeList == null)
                {
                    // The first entry is a display-only placeholder; the others pair a service
                    // reason code with its text.
                    _reasonTypeList = new ObservableCollection<ReasonType>
                    {
                        new ReasonType{ReasonValue = "请选择"},
                        new ReasonType{ReasonCode = "3",ReasonValue = "全部满房"},
                        new ReasonType{ReasonCode = "4",ReasonValue = "到店时间过晚"},
                        new ReasonType{ReasonCode = "5",ReasonValue = "价格不符"},
                        new ReasonType{ReasonCode = "6",ReasonValue = "需要担保"},
                        new ReasonType{ReasonCode = "7",ReasonValue = "特殊要求无法满足"},
                        new ReasonType{ReasonCode = "8",ReasonValue = "重复订单"},
                        new ReasonType{ReasonCode = "9",ReasonValue = "其他原因"},
                        new ReasonType{ReasonCode = "20",ReasonValue = "酒店装修/停业"},
                        new ReasonType{ReasonCode = "24",ReasonValue = "部分满房"}
                    };
                         // The placeholder becomes the selection by writing the field directly, so
                         // no SelectReasonType change is raised; this happens only when the list
                         // is first built.
                         _selectReasonType = _reasonTypeList[0];
                }
                return _reasonTypeList;
            }
            set
            {
                _reasonTypeList = value;
                RaisePropertyChanged("ReasonTypeList");
            }
        }

        public ReasonType SelectReasonType
        {
            get
            {
                // Falls back to an empty ReasonType when nothing is selected and the list was
                // never read, so the getter never returns null.
                if (_selectReasonType == null)
                    _selectReasonType = new ReasonType();
                return _selectReasonType;
            }
            set
            {
                _selectReasonType = value;
                RaisePropertyChanged("SelectReasonType");
            }
        }

        public string Reason
        {
            get { return _reason; }
            set
            {
                _reason = value;
                RaisePropertyChanged("Reason");
            }
        }

        public ObservableCollection<string> ActionType
        {
            get
            {
                if (_actionType == null)
                {
                    // Built on first read with 接受订单 selected; as with the reasons, that default is
                    // set without a change notification.
                    _actionType = new ObservableCollection<string> { "接受订单","拒绝订单" };
                    _selectActionType = _actionType[0];
                }
                return _actionType;
            }
            set
            {
                _actionType = value;
                RaisePropertyChanged("ActionType");
            }
        }

        /// <summary>
        /// Stays null until ActionType is first read, since only that getter assigns a default.
        /// </summary>
        public string SelectActionType
        {
            get { return _selectActionType; }
            set
            {
                _selectActionType = value;
                RaisePropertyChanged("SelectActionType");
            }
        }
    }
}
