/*
 * Backs a dialog for choosing warehouse managers from the hotel's staff. Init loads the department
 * list with an all-departments entry in front, loads every user of the current hotel, and checks
 * each user whose UserId matches a passed-in manager. Refresh narrows UserList to the selected
 * department's users or shows them all. Confirm collects the checked users from AllUserList into
 * SelectedUserList and Cancel clears that list. Both set Result and send the same close message
 * through the MVVM Light messenger.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;
using StockModels.ModelSet;
using ALMERO.StockManage.ServiceConnect;
using MELREVIO.Shared;
using MELREVIO.Shared.UserCommon;
using GalaSoft.MvvmLight.Messaging;

namespace ALMERO.StockManage.ViewModel
{
   public class SelectedUserVM : BaseViewModel
    {
        /// <summary>
        /// 保存前端弹框的操作标识，保存
        /// </summary>
        public bool Result;

        private RelayCommand _confirmCommand;
        
        private RelayCommand _cancelCommand;

        /// <summary>
        /// 部门列表
        /// </summary>
        private ObservableCollection<DepartMentInfoModel> _departmentList;
        /// <summary>
        /// 选中的部门项
        /// </summary>
        private DepartMentInfoModel _selectedDepartmentItem;
        /// <summary>
        /// 所有用户列表
        /// </summary>
        private ObservableCollection<MELREVIO.Shared.StockUser> _allUserList;
        /// <summary>
        /// 用户列表
        /// </summary>
        private ObservableCollection<MELREVIO.Shared.StockUser> _userList;

        /// <summary>
        /// Filled by Confirm with every checked user from AllUserList.
        /// </summary>
        private List<MELREVIO.Shared.StockUser> _selectedUserList;
        /// <summary>
        /// 选中的用户项
        /// </summary>
        private MELREVIO.Shared.StockUser _selectedUserItem;

        public SelectedUserVM(List<WarehouseManagerModel> warehouseManagerList)
        {
            // Both service searches run synchronously inside the constructor, so creating the view
            // model waits for them.
            Init(warehouseManagerList);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init(List<WarehouseManagerModel> warehouseManagerList)
        {
            var list=StockConnect.SearchDepartmentList(new DepartMentInfoModel { HotelCode = StockUsers.GetStockUser().HotelCode }); 
            // The inserted entry has no DepartmentCode, which is what makes Refresh show every
            // user when it is selected. It is also the initial selection.
            list.Insert(0,new DepartMentInfoModel { DepartmentName="全部"});
            DepartmentList = list;
            SelectedDepartmentItem = DepartmentList.FirstOrDefault();
            //查询所有用户
            AllUserList = StockConnect.SearchStockUserList(new MELREVIO.Shared.StockUser{ HotelCode=StockUsers.GetStockUser().HotelCode});
            //遍历仓管员添加选中标记
            foreach (var item in warehouseManagerList)
            {
                var user = AllUserList.Where(x=>x.UserId==item.UserId).FirstOrDefault();
                if (user != null)
                    user.IsChecked=true;
            }
            Refresh(); 
        }

        /// <summary>
        /// Public so the view can call it when the department selection changes; setting
        /// SelectedDepartmentItem by itself does not refilter.
        /// </summary>
        public void Refresh()
        {
            //筛选出对应的部门的用户
            if (SelectedDepartmentItem != null && SelectedDepartmentItem.DepartmentCode != null)
                UserList = AllUserList.Where(x => x.DeptCode == SelectedDepartmentItem.DepartmentCode).ToObservableCollection();
            else
                UserList = AllUserList;
        }

        /// <summary>
        /// 确认命令
        /// </summary>
        public ICommand ConfirmCommand
        {
            get
            {
                return _confirmCommand ?? (_confirmCommand = new RelayCommand(param =>
                       {
                           ConfirmFunc();
                       }));
            }
        }

        private void ConfirmFunc()
        {
            Result = true;
            // Reads AllUserList rather than UserList, so users checked while another department
            // was shown are included.
            SelectedUserList = AllUserList.Where(x => x.IsChecked == true).ToList();
            // Confirm and Cancel send the identical message string, so Result is the only way to
            // tell them apart.
            Messenger.Default.Send("CloseSelectedUserView");
        }

        /// <summary>
        /// 取消命令
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                return _cancelCommand ?? (_cancelCommand = new RelayCommand(param =>
                       {
                           CancelFunc();
                       }));
            }
        }

        private void CancelFunc()
        {
            Result = false;
            // Clears the list behind the property, creating an empty one first if Confirm never
            // ran. The users' IsChecked flags are left unchanged.
            SelectedUserList.Clear();
            Messenger.Default.Send("CloseSelectedUserView");
        }
        
        /// <summary>
        /// 部门列表
        /// </summary>
        public ObservableCollection<DepartMentInfoModel> DepartmentList
        {
            get { return _departmentList ?? (_departmentList = new ObservableCollection<DepartMentInfoModel>()); }
            set { _departmentList = value; RaisePropertyChanged("DepartmentList"); }
        }
        /// <summary> 
        /// 选中的部门项
        /// </summary>
        public DepartMentInfoModel SelectedDepartmentItem
        {
            get { return _selectedDepartmentItem; }
            set { _selectedDepartmentItem = value; RaisePropertyChanged("SelectedDepartmentItem"); }
        }
        /// <summary>                  
        /// 所有用户列表
        /// </summary>
        public ObservableCollection<MELREVIO.Shared.StockUser> AllUserList
        {
            get { return _allUserList ?? (_allUserList = new ObservableCollection<MELREVIO.Shared.StockUser>()); }
            set { _allUserList = value; RaisePropertyChanged("AllUserList"); }
        }
        /// <summary>
        /// 用户列表
        /// </summary>
        public ObservableCollection<MELREVIO.Shared.StockUser> UserList
        {
            get { return _userList ?? (_userList = new ObservableCollection<MELREVIO.Shared.StockUser>()); }
            set
            {
                _userList = value; RaisePropertyChanged("UserList");
            }
        }

        /// <summary>
        /// 操作员集合列表
        /// </summary>
        public List<MELREVIO.Shared.StockUser> SelectedUserList
        {
            get { return _selectedUserList ?? (_selectedUserList = new List<MELREVIO.Shared.StockUser>()); }
            set { _selectedUserList = value; RaisePropertyChanged("SelectedUserList"); }
        }

        /// <summary>
        /// 操作员
        /// </summary>
        public MELREVIO.Shared.StockUser SelectedUserItem 
        {
            get { return _selectedUserItem; }
            set { _selectedUserItem = value; RaisePropertyChanged("SelectedUserItem"); }
        }
    }
}
