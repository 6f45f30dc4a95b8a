/*
 * View model for choosing member types. Constructing it fills MemberTypeList from the user service
 * by searching with an empty TUMemberType. Five observable collections back the view, and each
 * getter creates an empty collection on first read, so bindings never see null. Setters raise
 * PropertyChanged only when a whole collection is replaced; item changes come from
 * ObservableCollection itself. ClearCommand moves everything in SelectedMemberTypeList back into
 * MemberTypeList.
 */
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.User;
using Microsoft.Practices.Prism.Commands;
using Model.UserModels;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Controls;

namespace Common.ViewModel
{
    public class SelectMemberTypeVM : BaseViewModel, INotifyPropertyChanged
    {
        private ObservableCollection<MELREVIO.Server.Models.User.TUMemberType> _scope;      //子会员的范围
        private ObservableCollection<MELREVIO.Server.Models.User.TUMemberType> _memberTypeList;
        /// <summary>
        /// SelectMemberTypeList and SelectedMemberTypeList are separate collections, and of the two
        /// only SelectedMemberTypeList is used by the commands here.
        /// </summary>
        private ObservableCollection<MELREVIO.Server.Models.User.TUMemberType> _selectMemberTypeList;
        private ObservableCollection<MELREVIO.Server.Models.User.TUMemberType> _selectedMemberTypeList;
        private ObservableCollection<MELREVIO.Server.Models.User.TUMemberType> _selectSelectedMemberTypeList;//被选中的子角色
        public SelectMemberTypeVM()
        {
            init();
        }
        public ObservableCollection<MELREVIO.Server.Models.User.TUMemberType> Scope
        {
            get
            {
                // The lazily created collection is stored without raising PropertyChanged; the
                // reader that triggers creation receives it directly.
                return _scope ?? (_scope = new ObservableCollection<MELREVIO.Server.Models.User.TUMemberType>());
            }
            set
            {
                _scope = value;
                this.RaisePropertyChanged("Scope");
            }
        }
        public ObservableCollection<MELREVIO.Server.Models.User.TUMemberType> MemberTypeList
        {
            get
            {
                return _memberTypeList ?? (_memberTypeList = new ObservableCollection<MELREVIO.Server.Models.User.TUMemberType>());
            }
            set
            {
                _memberTypeList = value;
                this.RaisePropertyChanged("MemberTypeList");
            }
        }
        public ObservableCollection<MELREVIO.Server.Models.User.TUMemberType> SelectMemberTypeList
        {
            get
            {
                return _selectMemberTypeList ?? (_selectMemberTypeList = new ObservableCollection<MELREVIO.Server.Models.User.TUMemberType>());
            }
            set
            {
                _selectMemberTypeList = value;
                this.RaisePropertyChanged("SelectMemberTypeList");
            }
        }
        public ObservableCollection<TUMemberType> SelectedMemberTypeList
        {
            get
            {
                return _selectedMemberTypeList ?? (_selectedMemberTypeList = new ObservableCollection<MELREVIO.Server.Models.User.TUMemberType>());
            }
            set
            {
                _selectedMemberTypeList = value;
                this.RaisePropertyChanged("SelectedMemberTypeList");
            }
        }
        public ObservableCollection<TUMemberType> SelectSelectedMemberTypeList  //被选中的角色
        {
            get
            {
                return _selectSelectedMemberTypeList ?? (_selectSelectedMemberTypeList = new ObservableCollection<MELREVIO.Server.Models.User.TUMemberType>());
            }
            set
            {
                _selectSelectedMemberTypeList = value;
                this.RaisePropertyChanged("SelectSelectedMemberTypeList");
            }
        }
        public DelegateCommand DeleteCommand
        {
            // Each read of this property builds a new DelegateCommand, whereas CloseCommand in
            // BaseViewModel is created once and cached. AddCommand and ClearCommand are built the
            // same way.
            get { return new DelegateCommand(this.ExecDelete, this.CanExecDelete); }
        }
        private void ExecDelete()
        {

        }

        private bool CanExecDelete()
        {
            return true;
        }

        public DelegateCommand AddCommand
        {
            get { return new DelegateCommand(this.ExecAdd, this.CanExecAdd); }
        }
        private void ExecAdd()
        {

        }

        private bool CanExecAdd()
        {
            return true;
        }
        public DelegateCommand ClearCommand
        {
            get { return new DelegateCommand(this.ExecClear, this.CanExecClear); }
        }
        /// <summary>
        /// Copies every selected item into MemberTypeList before clearing; clearing first would
        /// lose the items. Duplicates are not checked, so an item already in MemberTypeList ends up
        /// listed twice. The loop reads one collection and adds to another, so the enumeration
        /// stays valid.
        /// </summary>
        private void ExecClear()
        {
            foreach (var item in SelectedMemberTypeList)
            {
                MemberTypeList.Add(item);
            }
            SelectedMemberTypeList.Clear();
        }

        private bool CanExecClear()
        {
            return true;
        }
        private void init()
        {

            // Runs synchronously from the constructor and assigns through the MemberTypeList
            // setter, which replaces the collection and raises change notification. A service
            // failure escapes the constructor, and so also the window's constructor.
            MemberTypeList = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType());
   
        }
    }
}
