/*
 * Window for viewing, adding or editing one guest, backed by a MoreGuestInfoViewModel that holds
 * the edited TUGuest. One constructor chooses edit or add mode, where type "1" keeps identity
 * fields editable during edit; the other fills the form from a room and leaves the window in add
 * mode. While adding, typing in the name box queries guests by spelling and opens a pick list, and
 * choosing a row replaces the edited guest with that record. Saving adds or updates through the
 * view model, sets issave and copies the edited guest to _tuguest. The view model's timer is
 * stopped by the buttons that close the window and again in the Closed handler, which covers every
 * close.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GuestInformation.ViewModel;
using GuestInformation.ChildWindow;
using Model;
using ALMERO.SvcModel.Member;
using MELREVIO.MemberManagementChildView;
using MELREVIO.Server.Models.User;
using Telerik.Windows.Controls;
using MELREVIO.Client.Services.ServiceConnect;

namespace GuestInformation.View
{
    /// <summary>
    /// MoreGuestInfo.xaml 的交互逻辑
    /// </summary>
    public partial class MoreGuestInfo
    {
        /// <summary>
        /// False in add mode and for the room constructor, which never sets it; it picks the save
        /// path, the search key handling and the lost-focus behaviour.
        /// </summary>
        private bool _isEdit;
        private MoreGuestInfoViewModel _moreGuestInfoViewModel;
        private RoomMaxStateModel _roomState;
        /// <summary>
        /// Guest handed in by the caller; after a save attempt it holds the view model's edited
        /// guest.
        /// </summary>
        public TUGuest _tuguest;
        /// <summary>
        /// Stays 0 until the first key up in the search box, so text changes that happen before the
        /// user types there do not start a search; nothing resets it to 0.
        /// </summary>
        public int flag;
        /// <summary>
        /// True only when a save succeeded or SaveButtonNew validated; cancel sets it false.
        /// </summary>
        public bool issave;

        public MoreGuestInfo(TUGuest tuGuest, RoomMaxStateModel roomState, bool isEdit, string type = null)
        {
            InitializeComponent();
            _moreGuestInfoViewModel = new MoreGuestInfoViewModel();
            _roomState = roomState;
            _isEdit = isEdit;
            _tuguest = tuGuest;
            if (isEdit == true)
            {
                // In edit mode, name search, certificate number and certificate type are locked
                // unless type is "1"; the default null locks them.
                if (type != "1")
                {
                    SearchTextBox.IsEnabled = false;
                    CerTextBox.IsEnabled = false;
                    CertTypeBox.IsEnabled = false;
                }
            }
            if (isEdit == false)
            {
                // Add mode hides the blacklist button.
                black.Visibility = Visibility.Hidden;
            }
            _moreGuestInfoViewModel.Init(tuGuest, roomState, isEdit, type);
            DataContext = _moreGuestInfoViewModel;

            // The member button is enabled only for users holding the TSQX0002 role permission.
            member.IsEnabled = Common.User.VerifyRolePerm(Common.Constants.TSQX0002);
        }

        public MoreGuestInfo(TUGuest tuGuest, RoomMaxStateModel roomState)
        {
            InitializeComponent();
            _moreGuestInfoViewModel = new MoreGuestInfoViewModel();
            _roomState = roomState;
            _tuguest = tuGuest;
            // Fills the form from the guest and room, passing Visibility.Collapsed; _isEdit keeps
            // its default false, so saving follows the add path.
            _moreGuestInfoViewModel.InitGuestByRoom(tuGuest, roomState,Visibility.Collapsed);
            DataContext = _moreGuestInfoViewModel;

            member.IsEnabled = Common.User.VerifyRolePerm(Common.Constants.TSQX0002);
        }

        #region 页面加载


        /// <summary>
        /// 保存客户信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            if (!_isEdit)
            {
                // Add path: a validation failure returns before any service call and before the
                // timer is stopped, leaving the window open.
                bool isValid = _moreGuestInfoViewModel.CheckAllInput();
                if (!isValid)
                {
                    return;
                }
                // Looks up a guest with the same name and certificate number; if one exists, its
                // archive number and Id are adopted and that record is updated instead of adding a
                // second one.
                TUGuest existedGuest =
                    ServiceConnect.UserConnect.SearchUGuest(new TUGuest
                    {
                        Name = _moreGuestInfoViewModel.EditTuGuest.Name,
                        CertNo = _moreGuestInfoViewModel.EditTuGuest.CertNo
                    }).FirstOrDefault();
                if (existedGuest != null)
                {
                    _moreGuestInfoViewModel.EditTuGuest.ArchivesNo = existedGuest.ArchivesNo;
                    _moreGuestInfoViewModel.EditTuGuest.Id = existedGuest.Id;
                    if (_moreGuestInfoViewModel.UpdateGuestInfo())
                    {
                        issave = true; 
                        this.Close();
                    }
                }
                else
                {
                    if (_moreGuestInfoViewModel.AddGuestInfo()) { issave = true; this.Close(); }
                }
            }
            else
            {
                // Edit path updates the existing record directly, without the lookup.
                if (_moreGuestInfoViewModel.UpdateGuestInfo())
                {
                    issave = true;
                    this.Close();
                }
            }
            // Reached after any attempt that passed validation, whether or not the add or update
            // succeeded, so _tuguest is set even when the window stays open.
            _moreGuestInfoViewModel.StopTimerBeforeClosed();
            _tuguest = _moreGuestInfoViewModel.EditTuGuest;
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CannelButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            // Cancel leaves issave false so the opener can tell nothing was saved.
            _moreGuestInfoViewModel.StopTimerBeforeClosed();
            issave = false;
            this.Close();
        }


        /// <summary>
        /// 初始新客户信息
        /// </summary>
        private void GuestGridView_OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            InitNewGuest();
        }

        /// <summary>
        /// 初始新客户页面信息
        /// </summary>
        private void InitNewGuest()
        {
            // Replaces the edited guest with the row picked from the search list; with nothing
            // selected it becomes null and no handler is attached.
            _moreGuestInfoViewModel.EditTuGuest = GuestGridView.SelectedItem as TUGuest;
            if (_moreGuestInfoViewModel.EditTuGuest != null)
            {
                // Hooks the view model's change handler onto the newly chosen object so its edits
                // are tracked like those of the original guest.
                _moreGuestInfoViewModel.EditTuGuest.PropertyChanged +=
                    _moreGuestInfoViewModel.EditTuGuest_PropertyChanged;
            }
            // Puts the caret after the name text and closes the pick list.
            SearchTextBox.SelectionStart = SearchTextBox.Text.Length;
            _moreGuestInfoViewModel.IsOpenVm = false;
        }

       


        /// <summary>
        /// 搜素客户姓名 监听回车按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchTextBox_OnKeyUp(object sender, KeyEventArgs e)
        {
            // Arms the name search for later text changes, even in edit mode, where the key
            // handling below is skipped.
            flag = 1;
            if (_isEdit)
            {
                return;
            }
            if (GuestGridView.Items.Count > 0)
            {
                // Down and Up move the selection in the pick list and Return takes it; Up stops at
                // the first row, so index 0 stays 0.
                if (e.Key == Key.Down)
                {
                    GuestGridView.SelectedIndex += 1;
                }
                else if (e.Key == Key.Up)
                {
                    if (GuestGridView.SelectedIndex <= 0) return;
                    GuestGridView.SelectedIndex -= 1;
                }
                else if (e.Key == Key.Return)
                {
                    InitNewGuest();
                }
                // Keeps the selected row visible after keyboard moves.
                if (GuestGridView.SelectedItem != null)
                {
                    GuestGridView.ScrollIntoView(GuestGridView.SelectedItem);
                }
            }
        }
        private void FieldTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            string name = (sender as Common.Control.FieldTextBox).Text;
            // An empty box closes the list; a non-empty one searches only once flag is armed.
            if (name.Length >= 1)
            {
                if (flag == 0)
                {
                    _moreGuestInfoViewModel.IsOpenVm = false;
                    return;
                }
                else
                {
                    TUGuest uGuest = new TUGuest();
                    uGuest.Spell = name;
                    // Searches by the Spell field with the typed text, taking page 1 with 20 per
                    // page, and opens the list only when something matched.
                    _moreGuestInfoViewModel.TuGuestCollection = ServiceConnect.UserConnect.SearchUGuestPage(uGuest,
                       new MELREVIO.Server.Models.Utils.PageUtil(1)
                       {
                           PageIndex = 1,
                           Pagesize = 20,
                       }).List;
                    if (_moreGuestInfoViewModel.TuGuestCollection.Count > 0)
                    {
                        _moreGuestInfoViewModel.IsOpenVm = true;
                        return;
                    }
                    else
                    {
                        _moreGuestInfoViewModel.IsOpenVm = false;

                    }
                }
            }
            else
            {
                _moreGuestInfoViewModel.IsOpenVm = false;
            }
        }

        private void SearchTextBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            // Leaving the box closes the list only in edit mode; in add mode it stays open.
            if (_isEdit == false)
            {
                return;
            }
            _moreGuestInfoViewModel.IsOpenVm = false;
        }

        private void black_Click(object sender, RoutedEventArgs e)
        {
            // Fetches a current copy of the guest by archive number, converted to string for the
            // query, before the blacklist dialog opens; this window then closes whatever the
            // dialog did.
            TUGuest guest = ServiceConnect.UserConnect.SearchUGuest(new TUGuest { ArchivesNo = Convert.ToString(_tuguest.ArchivesNo) }).First();
            if (guest != null)
            {
                Black blackWindow = new Black(guest);
                blackWindow.ShowDialog();
            }
            _moreGuestInfoViewModel.StopTimerBeforeClosed();
            Close();
        }

        #endregion
        /// <summary>
        /// 标记关闭时停止身份证读卡器监听
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadWindow_Closed(object sender, WindowClosedEventArgs e)
        {
            // Stops the timer also when the window is closed other than through its buttons;
            // buttons that already stopped it cause a second call here.
            _moreGuestInfoViewModel.StopTimerBeforeClosed();
        }

        private void SaveButtonNew_OnClick(object sender, RoutedEventArgs e)
        {
            // Validates and hands the edited guest back through _tuguest without any service call.
            bool isValidate = _moreGuestInfoViewModel.Validate();
            if (isValidate)
            {
                _moreGuestInfoViewModel.StopTimerBeforeClosed();
                issave = true;
                this.Close();
                _tuguest = _moreGuestInfoViewModel.EditTuGuest;
            }
        }

        private void member_Click(object sender, RoutedEventArgs e)
        {
          
           AddMemberManagerView addMemberManager = new AddMemberManagerView();


            // The timer stops before the member window opens, while this window itself stays open.
            _moreGuestInfoViewModel.StopTimerBeforeClosed();
            if (_moreGuestInfoViewModel.EditTuGuest != null)
            {
                // Copies the guest's identity and contact fields into a MemberModel, mapping
                // Mobile to Tel, and passes it to InitData with true; with no guest the member
                // window opens empty.
                var member = new MemberModel
                {
                    Name = _moreGuestInfoViewModel.EditTuGuest.Name,
                    CertNo = _moreGuestInfoViewModel.EditTuGuest.CertNo,
                    Tel = _moreGuestInfoViewModel.EditTuGuest.Mobile,
                    Sex = _moreGuestInfoViewModel.EditTuGuest.Sex,
                    Birthday = _moreGuestInfoViewModel.EditTuGuest.Birthday,
                    Regions = _moreGuestInfoViewModel.EditTuGuest.Regions,
                    Address = _moreGuestInfoViewModel.EditTuGuest.Address,
                    ArchivesNo = _moreGuestInfoViewModel.EditTuGuest.ArchivesNo
                };
                addMemberManager.InitData(member,true);
            }
            addMemberManager.Owner = Application.Current.MainWindow;
            addMemberManager.ShowDialog();
        }

        private void btn_Click(object sender, RoutedEventArgs e)
        {
            // Opens the password confirmation dialog for the edited guest; with none loaded the
            // click does nothing.
            if (_moreGuestInfoViewModel.EditTuGuest != null)
            {
                ConfirmPassword confirmPwdWindow = new ConfirmPassword(_moreGuestInfoViewModel.EditTuGuest);
                confirmPwdWindow.ShowDialog();
            }
        }
    }
}
