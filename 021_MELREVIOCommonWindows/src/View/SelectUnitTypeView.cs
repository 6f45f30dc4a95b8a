/*
 * Lets the user collect subjection classifications into a result list held by the view model. Add
 * merges the marked items (SelectList) into SelectedMemberTypeList, skipping any whose TypeCode is
 * already present, Clear empties it, Save closes with DialogResult true, and Cancel closes without
 * setting it.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using MahApps.Metro.Controls;
using MELREVIO.CommonWindows.ViewModel;
using MELREVIO.Controls.NotificationShowMessage;
using ALMERO.SvcModel.User;

namespace MELREVIO.CommonWindows.View
{
    /// <summary>
    /// SelectUnitTypeView.xaml 的交互逻辑
    /// </summary>
    public partial class SelectUnitTypeView : MetroWindow
    {
        public SelectUnitTypeViewVM _VM { get; private set; }
        /// <summary>
        /// Every shorter constructor ends in the two-argument form, defaulting to a null starting
        /// list and ignoreDisabled false.
        /// </summary>
        public SelectUnitTypeView()
            : this(false)
        {

        }
        public SelectUnitTypeView(bool ignoreDisabled)
            : this(null, ignoreDisabled)
        {
        }

        public SelectUnitTypeView(ObservableCollection<YUSubjectionClassify> selectMemberTypes)
            : this(selectMemberTypes, false)
        { }

        public SelectUnitTypeView(ObservableCollection<YUSubjectionClassify> selectMemberTypeModels, bool ignoreDisabled)
        {
            InitializeComponent();
            _VM = new SelectUnitTypeViewVM(selectMemberTypeModels, ignoreDisabled);
            DataContext = _VM;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        private void Add_Click(object sender, RoutedEventArgs e)
        {
            if (_VM.SelectList.Count == 0)
            {
                NotificationShow.ShowWarningBox("请选择会员类型！");
            }
            else
            {
                if (_VM.SelectList.Count != 0)
                {
                    foreach (YUSubjectionClassify unitMediTypeModel in _VM.SelectList)
                    {
                        // Duplicates are judged by TypeCode, so a classification already in the
                        // result is not added again; with A and B in the result, adding B and C
                        // adds only C.
                        if (_VM.SelectedMemberTypeList.Any(s => s.TypeCode == unitMediTypeModel.TypeCode) != true)
                            _VM.SelectedMemberTypeList.Add(unitMediTypeModel);
                    }
                }
            }
        }

        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            _VM.SelectedMemberTypeList.Clear();
        }
    }
}
