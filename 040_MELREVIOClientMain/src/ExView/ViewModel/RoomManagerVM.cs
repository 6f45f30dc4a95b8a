/*
 * Edits the room-management flag and remark of one order. The constructor stores the order number,
 * then GetData fills ItemSource with the titles of the hotel's lease-manager entries and loads the
 * order's room, name, remark and state. ExecSaveCommand writes the state and remark back to the
 * server for that order and room. It then asks for the room's state to be refreshed and tells the
 * RoomManager window to close.
 */
using System;
using Common;
using Common.ViewModelBase;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.User;
using Microsoft.Practices.Prism.Commands;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace MELREVIO.Client.Main.ExView.ViewModel
{
    public class RoomManagerVM : BaseViewModel
    {
        /// <summary>
        /// Order number used by the save; GetData receives the same value as its argument.
        /// </summary>
        string _order = "";
           public RoomManagerVM(string order_no)
        {
            _order = order_no;
            GetData(order_no);
            
        }


           private void GetData(string order)
           {
               // Titles are loaded before the order so that the stored remark can be matched
               // against them.
               var roomList = UserConnect.SearchULeaseManger(new TULeaseManger() { HotelCode =User.GetHotel().HotelCode});
               var toplist = roomList.Select(cc => cc.Title).ToList();
               toplist.ForEach(a =>
               {
                   this.ItemSource.Add(a.ToString());
               });
               var data = UserConnect.SearchUOrder(new TUOrder() { OrderNo = order }).FirstOrDefault();
               // Fields keep their defaults when the order number is empty or no order is found;
               // when several orders match, only the first is used.
               if (!string.IsNullOrEmpty(order)&&data!=null)
               {
                   this.RoomCode = data.RoomCode;
                   this.RoomNO = data.RoomNo;
                   this.Name = data.Name;
                  
                   // A remark equal to one of the preset titles selects that title. Any other
                   // non-blank remark goes to the free-text RoomManagerText instead, so it appears
                   // in the text box with nothing selected.
                   this.SelectItem = ItemSource.FirstOrDefault(x => x == data.RoomManageRemark);
                   if (SelectItem == null && !string.IsNullOrWhiteSpace(data.RoomManageRemark))
                   {
                       RoomManagerText = data.RoomManageRemark;
                   }

                   // Only the exact string "1" counts as checked; null, "0" or any other value
                   // leaves it unchecked.
                   IsChecked = "1".Equals(data.RoomManageState) ? true : false;
               }
           
           }
           public string RoomCode { get; set; }


        string _Name;
        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                this.RaisePropertyChanged("Name");
            }
        }

        string _RoomNo;
        public string RoomNO
        {
            get { return _RoomNo; }
            set
            {
                _RoomNo = value;
                this.RaisePropertyChanged("RoomNO");
            }
        }
        ObservableCollection<string> _ItemSource = new ObservableCollection<string>();
        public ObservableCollection<string> ItemSource
        {
            get { return _ItemSource; }
            set
            {
                _ItemSource = value;
                this.RaisePropertyChanged("ItemSource");
            }
        }

        string _SelectItem;
        public string SelectItem
        {
            get { return _SelectItem; }
            set { _SelectItem = value; this.RaisePropertyChanged("SelectItem"); }
        }
         string _roomManagerText;
        public string RoomManagerText
        {
            get { return _roomManagerText; }
            set { _roomManagerText = value; this.RaisePropertyChanged("RoomManagerText"); }
        }

        private bool _IsChecked;
        public bool IsChecked
        {
            get { return _IsChecked; }
            set
            {
                _IsChecked = value; this.RaisePropertyChanged("IsChecked"); 
            }
        }
        public DelegateCommand SaveCom
        {
            get
            {
                return new DelegateCommand(ExecSaveCommand, CanExecSaveCommand);
            }
        }
        /// <summary>
        /// A selected preset takes priority over the free text. When unchecked, the state is "0"
        /// and the remark is always sent empty. For example, checked with no preset and the text
        /// "x" sends state "1" with remark "x". Unchecked sends "0" and an empty remark whatever
        /// was chosen.
        /// </summary>
        private void ExecSaveCommand()
        {
            var state = "";
            var RoomManageRemark = "";
            if (IsChecked)
            {
                state = "1";
            }
            else
            {
                state = "0";
                RoomManageRemark = "";
            }
            if (string.IsNullOrWhiteSpace(SelectItem))
            {
                RoomManageRemark = RoomManagerText;
            }
            else
            {
                RoomManageRemark = SelectItem;
            }
            List<TUOrder> list = new List<TUOrder>();
            if (state == "0")
            {
                RoomManageRemark = "";
            }
            list.Add(new TUOrder()
            {
                OrderNo = _order,
                RoomManageState = state,
                RoomManageRemark = RoomManageRemark,
                RoomCode = RoomCode
            });
            // Sends a single-item list. RoomCode comes from the loaded order and stays null if
            // that order was not found.
            UserConnect.SetRoomManager(list);

            // The refresh and close happen after the server call returns; the close message
            // reaches only RoomManager recipients that listen for strings.
            MessageEx.RefreshRoomStateEx(RoomCode);
            Messenger.Default.Send<string, PhoneHelper.RoomManager>("CloseRoomManager");
        }
        private bool CanExecSaveCommand()
        {
            return true;
        }
    }
}
