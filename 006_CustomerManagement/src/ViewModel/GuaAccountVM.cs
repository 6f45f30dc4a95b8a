/*
 * Loads a customer's unsettled on-account charges for a dialog, adds guest or team names to the
 * rows that carry an order number, and broadcasts a close message on confirm. The two-argument
 * constructor stores the charge type and then runs SearchData at once. SearchData reads that
 * stored type to pick the business-type code it sends to the hotel service. For each row tied to
 * an order, extra user-service lookups supply the name, and also the room number when the order is
 * not a team main order. Confirm does not read the selection lists; it only sends the message.
 */
using CustomerManagement.ViewModel;
using CustomerManagement.ChildWindow;
using Model;
using Model.Common;
using Model.HotelModels;
using Model.UserModels;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Telerik.Windows;
using Telerik.Windows.Controls;
using Common;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Client.Services;
using Common.Print;
using MELREVIO.Server.Models.User;
using Common.ViewModelBase;
using MELREVIO.Server.NewModel.Hotel;

namespace CustomerManagement.ViewModel
{
    public class GuaAccountVM : BaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Read by SearchData: 1 and 0 each pick a business-type code; any other value leaves
        /// BusinessType unset on the query.
        /// </summary>
        public int _type;
        public GuaAccountVM(int type)
        {
        }

        #region MyRegion
        Common.Command.RelayCommand _confirmCommand;
      
        ObservableCollection<UnitResultPara> _guaAccountList;
        UnitResultPara _selectedGuaAccount;
        ObservableCollection<UnitResultPara> _selectedGuaAccountList;

        /// <summary>
        /// 协议单位挂账查询
        /// </summary>
        /// <param name="unitname">协议单位编号</param>
        /// <param name="type">挂账类型</param>
        public GuaAccountVM(string unitname,int type)
        {
            string archicesno = null;
            // The type must be stored before SearchData runs, because SearchData reads _type to
            // choose the business type.
            _type = type;
            archicesno = unitname;
            SearchData(archicesno);
        }
        #endregion

        /// <summary>
        /// 查询数据
        /// </summary>
        public void SearchData(string archicesno,DateTime? btime=null,DateTime? endtime=null)
        {
            MELREVIO.Server.NewModel.Hotel.UnitInPara paramU = new MELREVIO.Server.NewModel.Hotel.UnitInPara();
            paramU.HotelCode = Common.User.GetHotel().HotelCode;
            paramU.StartTime = btime;
            // The end bound is sent one day later, so an end on the 5th goes out as the 6th; a
            // null end stays null.
            paramU.EndTime = endtime == null ? (DateTime?)null : endtime.Value.AddDays(1);
            paramU.CustomAcc = archicesno;
            if (_type == 1)
            {
                paramU.BusinessType = "YW-JS-GZ-DW";
            }
            else if (_type == 0)
            {
                paramU.BusinessType = "YW-JS-GZ-ZJ";
            }

            //选择协议单位
            GuaAccountList = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SelectUnitUnSettleAccountList(paramU);

            // Rows are enriched in place with one or two synchronous service calls each, so the
            // load time grows with the number of rows that carry a related order number.
            foreach (var item in GuaAccountList)
            {
                if (item.RelatedOrderNo != null)
                {
                    //根据订单号查询
                    TUOrderRela order = (ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela() { OrderNo = item.RelatedOrderNo })).FirstOrDefault();
                    if (order == null)
                    {
                        // A row whose order relation is not found keeps the name and room number
                        // the service returned.
                        continue;
                    }

                    //团队主单
                    if ("1" == order.MainMark)
                    {
                        // Single throws unless exactly one team matches the order number, and the
                        // exception leaves SearchData and the constructor.
                        TUTeam team = ServiceConnect.UserConnect.SearchUTeam(new TUTeam() { RelaCode = item.RelatedOrderNo }).Single();
                        item.Name = team.TeamName;
                    }
                    //团队散单 或 个人单
                    else
                    {
                        // Any order not marked "1" as a team main order is read from the history
                        // orders; Single again throws unless exactly one row matches.
                        TUHistoryOrder historyorder = ServiceConnect.UserConnect.SearchUHistoryOrder(new TUHistoryOrder { CheckInno = item.RelatedOrderNo }).Single();
                        item.RoomNo = historyorder.Roomno;
                        item.Name = historyorder.Name;
                    }
                }
            }

        }

        public ICommand ConfirmCommand
        {
            get { return _confirmCommand ?? (_confirmCommand = new Common.Command.RelayCommand(param => this.Confirm())); }
        }

        /// <summary>
        /// 确认
        /// </summary>
        public void Confirm()
        {
            // Only recipients registered as GuaAccount receive the string; no selected rows travel
            // with the message.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<string, GuaAccount>("CloseGuaAccount");
        }

        public ObservableCollection<UnitResultPara> GuaAccountList
        {
            // The list getters create an empty collection on first read, and again after being set
            // to null, so bindings never see null.
            get { return _guaAccountList ?? (_guaAccountList = new ObservableCollection<UnitResultPara>()); }
            set { _guaAccountList = value; this.RaisePropertyChanged("GuaAccountList"); }
        }

        public UnitResultPara SelectedGuaAccount
        {
            // With nothing selected the getter returns a blank UnitResultPara rather than null.
            get { return _selectedGuaAccount ?? (_selectedGuaAccount = new UnitResultPara()); }
            set { _selectedGuaAccount = value; this.RaisePropertyChanged("SelectedGuaAccount"); }
        }

        public ObservableCollection<UnitResultPara> SelectedGuaAccountList
        {
            get { return _selectedGuaAccountList ?? (_selectedGuaAccountList = new ObservableCollection<UnitResultPara>()); }
            set { _selectedGuaAccountList = value; this.RaisePropertyChanged("SelectedGuaAccountList"); }
        }

        public ObservableCollection<UnitResultPara> _confirmGuaAccList;
        public ObservableCollection<UnitResultPara> ConfirmGuaAccList
        {
            get { return _confirmGuaAccList ?? (_confirmGuaAccList = new ObservableCollection<UnitResultPara>()); }
            set { _confirmGuaAccList = value; this.RaisePropertyChanged("ConfirmGuaAccList"); }
        }
    }
}
