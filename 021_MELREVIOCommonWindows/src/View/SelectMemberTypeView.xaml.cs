/*
 * Member-type picker window. Its view model is built from an optional preselected list and two
 * flags, and supplies the checked types. Add merges the checked types into SelectedMemberTypeList,
 * Clear empties that list, and Save closes with DialogResult true. The constructors chain so that
 * every path ends in the three-argument one, with the flags defaulting to false and the list to
 * null.
 */
using MELREVIO.CommonWindows.ViewModel;
using MELREVIO.Controls.NotificationShowMessage;
using MahApps.Metro.Controls;
using ALMERO.SvcModel.Member;
using System.Collections.ObjectModel;
using System.Linq;

namespace MELREVIO.CommonWindows.View
{
    /// <summary>
    /// SelectMemberTypeView.xaml 的交互逻辑
    /// </summary>
    public partial class SelectMemberTypeView : MetroWindow
    {
        /// <summary>
        /// Only the constructor assigns this; the chosen types remain readable from it after the
        /// window closes.
        /// </summary>
        public SelectMemberTypeViewVM _VM { get; private set; }
        public SelectMemberTypeView() : this(false) { }
        public SelectMemberTypeView(bool ignoreDisabled, bool containSanke = false) : this(null, ignoreDisabled, containSanke) { }

        public SelectMemberTypeView(ObservableCollection<MemberTypeModel> selectMemberTypes) : this(selectMemberTypes, false, false) { }

        public SelectMemberTypeView(ObservableCollection<MemberTypeModel> selectMemberTypeModels, bool ignoreDisabled, bool containSanke)
        {
            InitializeComponent();
            _VM = new SelectMemberTypeViewVM(selectMemberTypeModels, ignoreDisabled, containSanke);
            DataContext = _VM;
        }

        /// <summary>
        /// 取消按钮事件
        /// </summary>
        private void Cancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 保存按钮事件
        /// </summary>
        private void Save_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Unlike Add, Save has no empty check, so an empty chosen list still closes with true.
            this.DialogResult = true;
            this.Close();
        }


        /// <summary>
        /// 添加按钮事件
        /// </summary>
        private void Add_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (_VM.SelectList.Count == 0)
            {
                NotificationShow.ShowWarningBox("请选择会员类型！");
                return;
            }
            if (_VM.SelectList.Count != 0)
            {
                foreach (MemberTypeModel item in _VM.SelectList)
                {
                    // Types are matched by TypeCode, so a type already chosen is skipped. Example:
                    // with A chosen, adding A and B appends only B.
                    bool isExist = _VM.SelectedMemberTypeList.Any(s => s.TypeCode == item.TypeCode);

                    if (!isExist)
                    {
                        _VM.SelectedMemberTypeList.Add(item);
                    }
                }
            }
        }


        /// <summary>
        /// 删除按钮事件
        /// </summary>
        private void Clear_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Clears only the chosen list; the checked items in SelectList stay as they are.
            _VM.SelectedMemberTypeList.Clear();
        }
    }
}
