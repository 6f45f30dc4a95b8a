/*
 * View model for the wake-up call list. It loads one page of open wake-up records for the
 * logged-in hotel, filtered by the search text, and reports the number of open records to
 * PhoneMain. The constructor loads page 1, then reloads whenever a "RefushList" string message
 * arrives. Commands open either the call dialog for a phone number or the ClockServer dialog to
 * add or edit a record, and they reload page 1 after the modal dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Common;
using Common.ViewModelBase;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using Microsoft.Practices.Prism.Commands;
using MELREVIO.Client.Main.ExView.PhoneHelper;
using Model.Common;
using System.Collections.ObjectModel;

namespace MELREVIO.Client.Main.ExView.ViewModel
{
    /// <summary>
    /// 叫醒记录
    /// </summary>
    public class ClockMainVM : BaseViewModel
    {
        public ClockMainVM()
        {
            Refush(1);
            // Registered with this instance as recipient; every string message reaches the
            // handler, which reacts only to "RefushList".
            Messenger.Default.Register<string>(this, (msg) => {
                if (msg.Equals("RefushList"))
                {
                    Refush(1);
                }
            });
        }

        /// <summary>
        /// The page index defaults to 1, and every caller in this class passes 1.
        /// </summary>
        public void Refush(int _pageIndex = 1)
        {
            if (!string.IsNullOrEmpty(SearchText))
            {
                // Single quotes are stripped before the query; the setter raises a change, so the
                // bound search box also shows the stripped text.
                SearchText = SearchText.Replace("'","");
            }
            // The same text fills both Name and Room in the filter, and IsOpen is 1, so only open
            // records are requested; a null search text is passed on as null.
            Page = UserConnect.SelectClockRecord(new TUClock()
            {
                HotelCode = Common.User.GetHotel().HotelCode,
                Name = SearchText,
                Room = SearchText,
                IsOpen=1
            }, new PageUtil(1)
            {
                Pagesize = Constants.Pagesize,
                PageIndex = _pageIndex
            });
            this.ClockRecordList = Page.List;
            // Counts IsOpen equal to 1 in the loaded page only, not across pages: if a page holds
            // 20 of 35 open records, 20 is sent. Only PhoneMain recipients receive it.
            Messenger.Default.Send<int, PhoneMain>(ClockRecordList.Where(cc=>cc.IsOpen==1).Count());
        }

        private string _SearchText;
        /// <summary>
        /// 搜索文本
        /// </summary>
        public string SearchText
        {
            get { return _SearchText; }
            set
            {
                _SearchText = value;
                RaisePropertyChanged("SearchText");
            }
        }

        private DataPage<TUClock> _page;
        /// <summary>
        /// 分页
        /// </summary>
        public DataPage<TUClock> Page
        {
            get { return _page ?? (_page = new DataPage<TUClock>()); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }

        private ObservableCollection<TUClock> _ClockRecordList;
        /// <summary>
        /// 叫醒记录列表
        /// </summary>
        public ObservableCollection<TUClock> ClockRecordList
        {
            get { return _ClockRecordList ?? (_ClockRecordList = new ObservableCollection<TUClock>()); }
            set
            {
                _ClockRecordList = value;
                RaisePropertyChanged("ClockRecordList");
            }
        }

        private TUClock _SelectedItem;
        /// <summary>
        /// 当前选中项
        /// </summary>
        public TUClock SelectedItem
        {
            get { return _SelectedItem; }
            set
            {
                _SelectedItem = value;
                RaisePropertyChanged("SelectedItem");
            }
        }

        /// <summary>
        /// Its ExecSaveCommand handler only reloads page 1 with the current search text.
        /// </summary>
        public DelegateCommand SearchComm
        {
            get { return new DelegateCommand(ExecSaveCommand, CanExecSaveCommand); }
        }
        private void ExecSaveCommand()
        {
            Refush(1);
        }

        private bool CanExecSaveCommand()
        {
            return true;
        }


        public DelegateCommand<object> CallComm
        {
            get { return new DelegateCommand<object>(ExecCallCommand, CanExecCallCommand); }
        }
        private void ExecCallCommand(object o)
        {
            // The command parameter is cast to string, so any other non-null type throws
            // InvalidCastException.
            CallPhone call = new CallPhone((string)o);
            call.Owner = Application.Current.MainWindow;
            call.ShowDialog();
        }

        private bool CanExecCallCommand(object o)
        {
            return true;
        }

        public DelegateCommand EditComm
        {
            get { return new DelegateCommand(ExecEditCommand, CanExecEditCommand); }
        }
        private void ExecEditCommand()
        {
            // SelectedItem is passed even when nothing is selected, since CanExecEditCommand
            // always returns true.
            ClockServer server = new ClockServer(SelectedItem);
            server.Owner = Application.Current.MainWindow;
            server.ShowDialog();
            // ShowDialog blocks until the dialog closes, so this reload picks up whatever it
            // saved.
            Refush(1);
        }

        private bool CanExecEditCommand()
        {
            return true;
        }

        public DelegateCommand AddClockComm
        {
            get { return new DelegateCommand(ExecAddCommand, CanExecAddCommand); }
        }
        private void ExecAddCommand()
        {
            ClockServer server = new ClockServer();
            server.Owner = Application.Current.MainWindow;
            server.ShowDialog();
            Refush(1);
        }

        private bool CanExecAddCommand()
        {
            return true;
        }
    }
}
