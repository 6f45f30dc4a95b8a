/*
 * Reverses the checkout of an order and records a reason. The constructor fetches the full order
 * and loads the checkout reason remarks. Clicking a remark appends it to StrReason. ConfirmCom
 * needs a non-empty reason; it sends an order with IsUndoCheckout 1 and CheckoutState 0 plus an
 * operation record to SaveUndoCheckOut. When at least one order comes back, it refreshes those
 * tables and closes the view.
 */
using ALMERO.Common.EnumType;
using ALMERO.Services;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Shared.BaseModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using ALMERO.Common;
using GalaSoft.MvvmLight.Command;
using MELREVIO.Controls.NotificationShowMessage;
using SocketBase;

namespace ALMERO.FrontManage.ViewModel
{
    public class UndoCheckoutReasonVM : BaseViewModel
    {
        private ObservableCollection<ReasonRemarkModel> _reasonList;
        private string _str_reason;
        private YUOrder _Order;
        MELREVIO.Shared.BaseModel.RelayCommand _ConfirmComm; 

        public UndoCheckoutReasonVM(YUOrder order)
        {
            var orderinfo = new YUOrder();
            // A linked order (IsLink 1) is searched by its number as RelaCode, any other by
            // OrderNo. First keeps only the first match.
            if (order.IsLink==1)
                orderinfo.RelaCode = order.OrderNo;
            else
                orderinfo.OrderNo = order.OrderNo;
            _Order = ServiceConnect.FrontConnect.SearchOrderForList(orderinfo).First();
            Init();
        }

        private void Init()
        {
            // The reason type is the name of the Checkout_Reason enum value. HotelCode comes from
            // GetUser while SiteCode comes from GetSiteCode.
            ReasonList = ServiceConnect.SysConnect.SearchReasonRemark(new ReasonRemarkModel()
            {
                ReasonTypeCode =
                  ReasonRemarkType.ReasonEnum.Checkout_Reason.ToString(),
                  HotelCode=User.GetUser().HotelCode,
                  SiteCode=User.GetSiteCode().SiteCode 
            });
            foreach (var item in ReasonList)
            {
                // As in the discount view, remarks longer than seven characters get IsShowTool
                // set.
                if (item.ReasonDetails.Length > 7)
                {
                    item.IsShowTool = true;
                }
            }
        }

        public ICommand ConfirmComm
        {
            get
            {
                if (_ConfirmComm == null)
                {
                    _ConfirmComm = new MELREVIO.Shared.BaseModel.RelayCommand(param => this.ConfirmCom()
                        );
                }
                return _ConfirmComm;
            }
        }

        public void ConfirmCom()
        {
            // Only null and "" are rejected, so a reason made only of spaces is accepted.
            if (StrReason != null && StrReason != "")
            {
                YUOrder order = new YUOrder();
                order.IsUndoCheckout = 1;
                order.CheckoutState = 0;
                order.Modifier = User.GetUser().UserId;

                order.MemberNo = _Order.MemberNo;
                order.OrderNo = _Order.OrderNo;
                order.TableCode = _Order.TableCode;
                order.IsLink = _Order.IsLink;
                order.RelaCode = _Order.RelaCode;
                order.HotelCode = User.GetSiteCode().HotelCode;
                order.SiteCode = User.GetSiteCode().SiteCode;
                order.TableNumber = _Order.TableNumber;
                order.BatchNumber = _Order.BatchNumber;
                // The fetched order's ConsumeMoney is sent as SumConsume.
                order.SumConsume = _Order.ConsumeMoney;

                YUOperation op = new YUOperation();
                op.OperationType = "反结账";
                op.Creater = User.GetUser().UserId;
                op.Ip = User.GetHostIp();
                op.Computer = User.GetHostName();
                op.SideCode = User.GetSiteCode().SiteCode;//站点
                // The same reason text is stored as both the operation description and its remark.
                op.OperationDescription = this.StrReason;
                op.Remark = this.StrReason;
                var result = ServiceConnect.FrontConnect.SaveUndoCheckOut(order,op);
                // Success means the service returned at least one order. Each returned order
                // supplies the table code and order number to refresh, so every linked table is
                // updated.
                if (result.Count>0)
                {
                    List<RefreshTableState> states = new List<RefreshTableState>();
                    foreach (var item in result)
                    {
                        states.Add(new RefreshTableState() { TableCode = item.TableCode,OrderNo=item.OrderNo });
                    }
                    MessageEx.RefreshTableState(states);
                    NotificationShow.ShowSuccessBox("成功");
                    Messenger.Default.Send<string>("CloseUndoCheckoutReason");
                }
                else
                {
                    NotificationShow.ShowWarningBox("失败");
                }
            }
            else
            {
                NotificationShow.ShowWarningBox("请输入反结账原因！");
            }
        }    
        public RelayCommand<object> ClickRemark
        {
            get
            {
                // Each read of the property builds a new RelayCommand.
                return new RelayCommand<object>(ClickRemarkCom);
            }
        }

        public void ClickRemarkCom(object o)
        {
            ReasonRemarkModel m = o as ReasonRemarkModel;
            if (string.IsNullOrEmpty(StrReason))
            {
                StrReason = m.ReasonDetails;
            }
            else
            {
                // Reasons join with "、", so clicking "A" then "B" gives "A、B". Repeated clicks
                // repeat the text.
                StrReason = StrReason + "、" + m.ReasonDetails;
            }
        }

        public ObservableCollection<ReasonRemarkModel> ReasonList
        {
            // The getter never returns null. It creates an empty list on first read without
            // raising a change.
            get { return _reasonList ?? (_reasonList = new ObservableCollection<ReasonRemarkModel>()); }
            set { _reasonList = value; RaisePropertyChanged("ReasonList"); }
        }      
        public string StrReason
        {
            get { return _str_reason; }
            set { _str_reason = value; RaisePropertyChanged("StrReason"); }
        }
    }
}
