/*
 * Lets the user pick "Medi" unit types from a server list that can be filtered by name, starting
 * from an optional set of types already chosen. Every constructor chains to the two-argument one.
 * That constructor loads the list through Refresh and then marks each preselected type as checked,
 * both on itself and on the matching server entry. Search reloads the list with the current
 * TypeText; delete removes an item from the selected collection only.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using GalaSoft.MvvmLight.Command;
using MELREVIO.CommonWindows.ServerConnect;
using MELREVIO.Server.Models.User;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;

namespace MELREVIO.CommonWindows.ViewModel {
    public class SelectMediTypeViewVM : BaseViewModel {
        private readonly bool _ignoreDisabledMemberType;
        private string hotelCode = StockUsers.GetStockUser().HotelCode;

        public SelectMediTypeViewVM()
            : this(false) {

        }

        public SelectMediTypeViewVM(bool ignoreDisabled)
            : this(null, ignoreDisabled) {
        }

        public SelectMediTypeViewVM(ObservableCollection<TUUnitMediType> selectMemberTypes)
            : this(selectMemberTypes, false) {
        }

        public SelectMediTypeViewVM(ObservableCollection<TUUnitMediType> selectMemberTypes, bool ignoreDisabled) {
            _ignoreDisabledMemberType = ignoreDisabled;
            Refresh();
            // Refresh must run first so that MemberTypeList is filled before the preselected types
            // are looked up in it.
            if (selectMemberTypes != null && selectMemberTypes.Any()) {
                // The caller's collection is kept as it is, so DeleteCom later removes items from
                // the caller's own instance.
                SelectedMemberTypeList = selectMemberTypes;
                SelectedMemberTypeList.ToList().ForEach(x => {
                    x.IsChecked = true;
                    SelectList.Add(x);
                    // Checks are copied onto the server entries by matching both Code and Name. An
                    // entry that differs in either stays unchecked, but the preselected type is
                    // still added to SelectList.
                    var found = MemberTypeList.FirstOrDefault(m => m.Code == x.Code && m.Name == x.Name);
                    if (found != null) {
                        found.IsChecked = true;
                    }
                });
            }

        }

        private string _TypeText = "";
        public string TypeText {
            get { return _TypeText; }
            set {
                _TypeText = value;
                RaisePropertyChanged("TypeText");
            }
        }
        private ObservableCollection<TUUnitMediType> _memberTypeList;
        public ObservableCollection<TUUnitMediType> MemberTypeList {
            get { return _memberTypeList ?? (_memberTypeList = new ObservableCollection<TUUnitMediType>()); }
            set {
                _memberTypeList = value;
                RaisePropertyChanged("MemberTypeList");
            }
        }

        private ObservableCollection<object> _SelectList = new ObservableCollection<object>();
        public ObservableCollection<object> SelectList {
            get { return _SelectList; }
            set { _SelectList = value; RaisePropertyChanged("SelectList"); }
        }
        private ObservableCollection<TUUnitMediType> _SelectedMemberTypeList = new ObservableCollection<TUUnitMediType>();

        public ObservableCollection<TUUnitMediType> SelectedMemberTypeList {
            get { return _SelectedMemberTypeList; }
            set {
                _SelectedMemberTypeList = value;
                RaisePropertyChanged("SelectedMemberTypeList");
            }
        }

        public void Refresh() {
            try {
                var p = new TUUnitMediType() { Type = "Medi" };
                // The default empty TypeText is contained in every name, so the first load keeps
                // all entries. Later searches filter case-sensitively on the client, and each call
                // replaces the collection rather than refilling it.
                MemberTypeList = CommonConnect.SearchUUnitMediType(p).Where(x => x.Name.Contains(TypeText)).ToObservableCollection();
            }
            catch (Exception) {
                throw;
            }
        }

        #region Command
        public RelayCommand<object> SearchCommand {
            get {
                // A new command object is built each time the property is read.
                return new RelayCommand<object>(SearchCom);
            }
        }
        public void SearchCom(object obj) {
            Refresh();
        }

        public RelayCommand<object> DeleteItemCom {
            get {
                return new RelayCommand<object>(DeleteCom);
            }
        }
        public void DeleteCom(object o) {
            // Any other argument type becomes null and nothing is removed; SelectList and the
            // IsChecked flags are left unchanged.
            var mt = o as TUUnitMediType;
            SelectedMemberTypeList.Remove(mt);
        }
        #endregion
    }
}
