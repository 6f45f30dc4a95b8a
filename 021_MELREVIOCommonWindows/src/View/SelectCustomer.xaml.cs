/*
 * Hosts a customer picker built on the check-in page's GuestState. Choosing a customer type
 * creates or selects a tab, and the tab holds either a member picker or a unit picker sharing that
 * same GuestState. A tab is built the first time its type is chosen and is reused afterwards. The
 * picked customer arrives as a messenger message with the "SelectedCustomer" token and is kept in
 * _Customer. A "CloseSelectCustomer" string message closes the window.
 */
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Shared.UserCommon;
using MELREVIO.CommonWindows.Model;
using MahApps.Metro.Controls;
using MELREVIO.CommonWindows.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.CommonWindows.ServerConnect;


namespace MELREVIO.CommonWindows.View
{
    /// <summary>
    /// SelectCustomer.xaml 的交互逻辑
    /// </summary>
    public partial class SelectCustomer : MetroWindow
    {
        public SelectCustomerVm _vm;
        public GuestState _guestState ;
        public CheckInCustomer _Customer;
        private string _code = string.Empty;
        public bool flag=true;
        /// <summary>
        /// 新客人选择客户构造函数
        /// </summary>
        /// <param name="guestState">入住页面实体</param>
        public SelectCustomer(GuestState guestState)
        {
            InitializeComponent();
            // Owned by the application main window, so it stays in front of it.
            this.Owner = Application.Current.MainWindow;
            _guestState = guestState;
            _vm = new SelectCustomerVm(_guestState);
            DataContext = _vm;
            Messenger.Default.Register<object>(this, "SelectedCustomer", SelectCustom);
            Messenger.Default.Register<string>(this, paraSring =>
            {
                if (paraSring == "CloseSelectCustomer")
                {
                    this.Close();
                }
            });
        }


        /// <summary>
        /// 将当前选中的客户对象带回
        /// </summary>
        private void SelectCustom(object obj)
        {
            // The as cast yields null for anything that is not a CheckInCustomer, so such a
            // message clears the previous pick.
            _Customer = obj as CheckInCustomer;
        }

        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //遍历tab中的所有内容  判断当前选中的tab是否再集合中存在
            //如果存在    直接切换当前Tab到对应的TAB
            //如果不存在   则创建一个新的tab然后切换到最后一个tab中
            int tempInt = 0;
            // Every tab is compared, so if two headers matched, the later index would win.
            // Example: with 会员 at index 0 and 单位 at 1, choosing 单位 selects index 1. Choosing 会员
            // when only 单位 exists adds a tab at index 1.
            bool IsHave = false;
            foreach (TabItem tabitem in tab.Items)
            {
                if (tabitem.Header.ToString() == _vm.SelectedCustomerType)
                {
                    IsHave = true;
                    tempInt = tab.Items.IndexOf(tabitem);
                }
            }
            if (!IsHave)
            {
                TabItem t = new TabItem();
                t.Header = _vm.SelectedCustomerType;
                // Content is built once per type, so switching back to a type reuses the existing
                // picker control along with its state.
                t.Content = SelectedTabContent(_vm.SelectedCustomerType);
                tab.Items.Add(t);
                tempInt = tab.Items.IndexOf(t);
            }

            tab.SelectedIndex = tempInt;
        }

        /// <summary>
        /// Any type other than 会员 or 单位 leaves content null, which gives an empty tab.
        /// </summary>
        private object SelectedTabContent(string customertype)
        {
            object content=null;
            switch (customertype)
            {
                case "会员":
                    content = new SelectHY(_guestState);
            		break;
                case "单位":
                    {
                        // While _code is empty the link-system check is skipped, and the unit
                        // picker is built with islink true.
                        var islink=true;
                        if (!string.IsNullOrEmpty(_code) )
                        {
                            islink = CommonConnect.GetLinkSystemControl(_code);
                        }
                        if (!islink)
                        {
                            // When the check returns false, the shared GuestState is switched to
                            // the current stock user's hotel code before the picker is built. This
                            // changes the same object held by the window's view model and by any
                            // member picker.
                            _guestState.HotelCode = StockUsers.GetStockUser().HotelCode;
                            content = new SelectDW(_guestState,false);
                        }
                        else
                        {
                            // islink is true on this branch, so the picker is built in linked
                            // mode.
                            content = new SelectDW(_guestState, islink);
                        }
                    }
                    break;
            }
            return content;
        }
    }
}
