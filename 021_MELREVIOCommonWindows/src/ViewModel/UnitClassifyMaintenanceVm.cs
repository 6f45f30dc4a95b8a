// 补写：首次提交缺少此类。UnitClassifyMaintenance（单位类别维护，040 ViewPairList 的 HTViews.UnitClassifyMaintenance、
// 028 NavigateToView）只用它的无参构造；成员按同部件闲置的服务调用与窗体写出：列表走 CommonConnect.SearchYUSubjectionClassify，
// 类型取 ALMERO.Common.Constants.DWLX（单位类型，同 025 各单位报表的分类下拉）；新增、编辑开 EditSubjectionClassify(标题, 类型, Id)，
// 关闭后重查；删除先确认，再走 CommonConnect.DeleteYUSubjectionClassify，答复为 Constants.SUCCESS 即成功，否则提示答复原文
// （同 018 DishTypeManageVM、023 GoodsManageVM 的删除）。无从知道：原界面是否分页、默认类别（IsDefault 为 1）能否删除（此处交服务端判断）。
using System.Collections.ObjectModel;
using System.Windows;
using GalaSoft.MvvmLight.Command;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using ALMERO.Common;
using ALMERO.SvcModel.User;
using MELREVIO.CommonWindows.ServerConnect;
using MELREVIO.CommonWindows.View;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;

namespace MELREVIO.CommonWindows.ViewModel
{
    /// <summary>
    /// 单位类别维护
    /// </summary>
    internal class UnitClassifyMaintenanceVm : BaseViewModel
    {
        /// <summary>
        /// The collections and commands below are created lazily on first access. The selection is
        /// whatever the bound list last set.
        /// </summary>
        private ObservableCollection<YUSubjectionClassify> _classifyList;
        private YUSubjectionClassify _selectedClassify;
        private RelayCommand _addCommand;
        private RelayCommand<YUSubjectionClassify> _editCommand;
        private RelayCommand<YUSubjectionClassify> _deleteCommand;

        /// <summary>
        /// The list is queried as soon as the view model is built, so the view opens already
        /// filled.
        /// </summary>
        public UnitClassifyMaintenanceVm()
        {
            Refresh();
        }

        #region 属性

        /// <summary>
        /// 单位类别
        /// </summary>
        public ObservableCollection<YUSubjectionClassify> ClassifyList
        {
            // The getter creates an empty collection on first use, so bindings never see null
            // before a query. The setter replaces the whole collection and raises a notification
            // instead of editing the old one.
            get { return _classifyList ?? (_classifyList = new ObservableCollection<YUSubjectionClassify>()); }
            set
            {
                _classifyList = value;
                RaisePropertyChanged("ClassifyList");
            }
        }

        /// <summary>
        /// 选中的类别
        /// </summary>
        public YUSubjectionClassify SelectedClassify
        {
            get { return _selectedClassify; }
            set
            {
                _selectedClassify = value;
                RaisePropertyChanged("SelectedClassify");
            }
        }

        #endregion

        #region 命令

        public RelayCommand AddCommand
        {
            get { return _addCommand ?? (_addCommand = new RelayCommand(AddFunc)); }
        }

        /// <summary>
        /// 编辑：参数为行上的类别，没有时取选中行
        /// </summary>
        public RelayCommand<YUSubjectionClassify> EditCommand
        {
            get { return _editCommand ?? (_editCommand = new RelayCommand<YUSubjectionClassify>(EditFunc)); }
        }

        /// <summary>
        /// 删除：参数为行上的类别，没有时取选中行
        /// </summary>
        public RelayCommand<YUSubjectionClassify> DeleteCommand
        {
            get { return _deleteCommand ?? (_deleteCommand = new RelayCommand<YUSubjectionClassify>(DeleteFunc)); }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 查询单位类别
        /// </summary>
        public void Refresh()
        {
            // Queries classifications of the unit type Constants.DWLX. Each call swaps in a new
            // collection, so SelectedClassify can refer to an object from the previous list.
            ClassifyList = CommonConnect.SearchYUSubjectionClassify(new YUSubjectionClassify { SubjectType = Constants.DWLX }, false).ToObservableCollection();
        }

        private void AddFunc()
        {
            // A null id tells the shared editor to create a new entry.
            ShowEdit("新增单位类别", null);
        }

        private void EditFunc(YUSubjectionClassify classify)
        {
            // A row parameter wins over the selection. With neither, the user is warned and no
            // editor opens.
            classify = classify ?? SelectedClassify;
            if (classify == null)
            {
                NotificationShow.ShowWarningBox("请选择单位类别");
                return;
            }
            ShowEdit("编辑单位类别", classify.Id);
        }

        /// <summary>
        /// The editor is modal and owned by the main window. The list is reloaded after it closes
        /// whatever happened in it, because no dialog result is read here.
        /// </summary>
        private void ShowEdit(string title, long? id)
        {
            var window = new EditSubjectionClassify(title, Constants.DWLX, id) { Owner = Application.Current.MainWindow };
            window.ShowDialog();
            Refresh();
        }

        private void DeleteFunc(YUSubjectionClassify classify)
        {
            // Uses the same row-or-selection fallback as editing.
            classify = classify ?? SelectedClassify;
            if (classify == null)
            {
                NotificationShow.ShowWarningBox("请选择单位类别");
                return;
            }
            // Any answer other than Yes cancels before the service is called.
            if (MessageBox.Show(Constants.TOOLTIPDEL, Constants.TOOLTIPTITLE, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
            {
                return;
            }
            string result = CommonConnect.DeleteYUSubjectionClassify(classify);
            // Success means the reply equals Constants.SUCCESS, and that same text is shown in the
            // success box. Any other reply becomes the warning text, and the list is not reloaded.
            if (result == Constants.SUCCESS)
            {
                NotificationShow.ShowSuccessBox(result);
                Refresh();
            }
            else
            {
                NotificationShow.ShowWarningBox(result);
            }
        }

        #endregion
    }
}
