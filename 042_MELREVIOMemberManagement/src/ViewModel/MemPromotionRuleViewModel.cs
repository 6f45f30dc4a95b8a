// 补写：首次提交缺少会员升级规则列表 MemPromotionRuleView 的视图模型 MemPromotionRuleViewModel，按调用方（MemPromotionRuleView
// 构造时 new MemPromotionRuleViewModel()；升级规则新增/修改窗口 AddAndEditMemPromotionRuleView() / (id) 与
// SysConnect.DeleteTMPromotionRule 除此列表外无人调用）写出。照同形的 PointExchangeRuleViewModel：载入本酒店的升级规则
// （SysConnect.SearchMPromotionrule，带新旧级别名称），新增、修改打开 AddAndEditMemPromotionRuleView，窗口
// ViewModel.Result 为 true 时重载，删除调 DeleteTMPromotionRule 后重载。
// 不能知道的：列表原来显示哪些列；XAML 按 MPromotionrule 的字段显示。
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using ALMERO.SvcModel.Member;
using GalaSoft.MvvmLight.Command;
using MELREVIO.MemberManagement.ChildWindow;
using MELREVIO.MemberManagement.ServerConnect;
using MELREVIO.Server.Models.Market;
using MELREVIO.Shared.BaseModel;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;

namespace MELREVIO.MemberManagement.ViewModel
{
    /// <summary>
    /// 会员升级规则列表
    /// </summary>
    public class MemPromotionRuleViewModel : BaseViewModel
    {
        private ObservableCollection<MPromotionrule> _source;
        private System.Windows.Input.ICommand _addCommand;
        private System.Windows.Input.ICommand _editCommand;
        private System.Windows.Input.ICommand _removeCommand;

        public MemPromotionRuleViewModel()
        {
            // The constructor blocks until the first load finishes, so Source is already filled
            // when the view binds.
            Init().Wait();
        }

        /// <summary>
        /// 载入本酒店的升级规则
        /// </summary>
        private Task Init()
        {
            // The query runs on a thread-pool task. Every caller waits on it, so each reload
            // finishes before the caller goes on.
            return Task.Factory.StartNew(() =>
            {
                // Only rules whose hotel code matches the current user's are requested.
                var list = SysConnect.SearchMPromotionrule(new TMPromotionrule { HotelCode = StockUsers.GetStockUser().HotelCode });
                // A null reply becomes an empty collection, so the list binding never receives
                // null.
                Source = list == null ? new ObservableCollection<MPromotionrule>() : new ObservableCollection<MPromotionrule>(list);
            });
        }

        public ObservableCollection<MPromotionrule> Source
        {
            get { return _source; }
            set
            {
                _source = value;
                RaisePropertyChanged("Source");
            }
        }

        public System.Windows.Input.ICommand AddCommand
        {
            // Each command is created on first read and then reused.
            get { return _addCommand ?? (_addCommand = new RelayCommand(AddFunc)); }
        }

        public System.Windows.Input.ICommand EditCommand
        {
            get { return _editCommand ?? (_editCommand = new RelayCommand<MPromotionrule>(EditFunc)); }
        }

        public System.Windows.Input.ICommand RemoveCommand
        {
            get { return _removeCommand ?? (_removeCommand = new RelayCommand<MPromotionrule>(RemoveFunc)); }
        }

        private void AddFunc()
        {
            var window = new AddAndEditMemPromotionRuleView();
            window.Owner = System.Windows.Application.Current.MainWindow;
            window.ShowDialog();
            // The list is reloaded only when the dialog reports Result as true. Closing it without
            // saving leaves the list untouched.
            if (window.ViewModel.Result)
            {
                Init().Wait();
            }
        }

        private void EditFunc(MPromotionrule item)
        {
            // The edit dialog is opened with the rule's Id, so the selected row must carry one.
            var window = new AddAndEditMemPromotionRuleView(item.Id.Value);
            window.Owner = System.Windows.Application.Current.MainWindow;
            window.ShowDialog();
            if (window.ViewModel.Result)
            {
                Init().Wait();
            }
        }

        private void RemoveFunc(MPromotionrule item)
        {
            // Only an explicit false stops the deletion. Any other return value goes on to delete.
            if (UMessageBox.Show("提示", "确定删除当前选中项？") == false)
            {
                return;
            }

            // The delete is keyed only by the rule's Id.
            var deleteResult = SysConnect.DeleteTMPromotionRule(new TMPromotionrule { Id = item.Id });
            if (deleteResult == ALMERO.Common.Constants.SUCCESS)
            {
                NotificationShow.ShowSuccessBox("成功");
            }
            else
            {
                NotificationShow.ShowWarningBox("失败");
            }

            // Reloads whether the delete succeeded or not, so the list shows what the server now
            // holds.
            Init().Wait();
        }
    }
}
