/*
 * Lets the user build a list of member types: the view model holds the candidates the user marks
 * (SelectList) and the accumulated result (SelectedMemberTypeList). Add copies marked types into
 * the result, skipping any whose Code is already there, Clear empties the result, and Save closes
 * with DialogResult true while Cancel closes without setting it.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using MahApps.Metro.Controls;
using MELREVIO.CommonWindows.ViewModel;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Server.Models.User;
namespace MELREVIO.CommonWindows.View
{
    /// <summary>
    /// SelectMediTypeView.xaml 的交互逻辑
    /// </summary>
    public partial class SelectMediTypeView : MetroWindow
    {
        public SelectMediTypeViewVM _VM { get; private set; }
        /// <summary>
        /// The constructor chain ends in the two-argument form; the shorter forms default to a null
        /// starting list and ignoreDisabled false.
        /// </summary>
        public SelectMediTypeView()
            : this(false)
        { 
        
        }
        public SelectMediTypeView(bool ignoreDisabled)
            : this(null, ignoreDisabled)
        {
        }

        public SelectMediTypeView(ObservableCollection<TUUnitMediType> selectMemberTypes)
            : this(selectMemberTypes, false)
        { }

        public SelectMediTypeView(ObservableCollection<TUUnitMediType> selectMemberTypeModels, bool ignoreDisabled)
        {
            InitializeComponent();
            _VM = new SelectMediTypeViewVM(selectMemberTypeModels, ignoreDisabled);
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

        private void Add_Click(object sender,RoutedEventArgs e)
        {
            if (_VM.SelectList.Count == 0)
            {
                NotificationShow.ShowWarningBox("请选择会员类型！");
            }
            else
            {
                if (_VM.SelectList.Count != 0)
                {
                    foreach (TUUnitMediType unitMediTypeModel in _VM.SelectList)
                    {
                        // Matching is by Code, so re-adding a type already in the result, such as
                        // pressing Add twice, adds nothing the second time.
                        if (_VM.SelectedMemberTypeList.Any(s => s.Code == unitMediTypeModel.Code) != true)
                            _VM.SelectedMemberTypeList.Add(unitMediTypeModel);
                    }
                }
            }
        }

        private void Clear_Click(object sender,RoutedEventArgs e)
        {
            _VM.SelectedMemberTypeList.Clear();
        }
    }
}
