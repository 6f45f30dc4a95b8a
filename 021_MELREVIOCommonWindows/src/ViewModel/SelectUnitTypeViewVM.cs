/*
 * Lets the user pick YUSubjectionClassify types from a server list filtered by TypeName, starting
 * from an optional set of types already chosen. Every constructor chains to the two-argument one.
 * That constructor loads the list through Refresh and then marks each preselected type as checked,
 * both on itself and on the server entry with the same TypeCode and TypeName. Search reloads the
 * list with the current TypeText; the delete command drops an item from the selected collection
 * only.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Command;
using MELREVIO.CommonWindows.ServerConnect;
using MELREVIO.Server.Models.User;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;

namespace MELREVIO.CommonWindows.ViewModel {
    public class SelectUnitTypeViewVM : BaseViewModel {
        private readonly bool _ignoreDisabledMemberType;
        private string hotelCode = StockUsers.GetStockUser().HotelCode;

        public SelectUnitTypeViewVM()
            : this(false) {
        }

        public SelectUnitTypeViewVM(bool ignoreDisabled)
            : this(null, ignoreDisabled) {
        }

        public SelectUnitTypeViewVM(ObservableCollection<YUSubjectionClassify> selectMemberTypes)
            : this(selectMemberTypes, false) {
        }

        public SelectUnitTypeViewVM(ObservableCollection<YUSubjectionClassify> selectMemberTypes, bool ignoreDisabled) {
            _ignoreDisabledMemberType = ignoreDisabled;
            // Must come before the preselection loop, which looks up each preselected type in the
            // freshly loaded MemberTypeList.
            Refresh();
            if (selectMemberTypes != null && selectMemberTypes.Any()) {
                // The caller's collection becomes SelectedMemberTypeList itself, so removals in
                // DeleteCom show up in the caller's instance.
                SelectedMemberTypeList = selectMemberTypes;
                SelectedMemberTypeList.ToList().ForEach(x => {
                    x.IsChecked = true;
                    SelectList.Add(x);
                    // TypeCode and TypeName must both be equal. An entry that differs in either
                    // stays unchecked, and a preselected type missing from the server list is
                    // still added to SelectList.
                    var found = MemberTypeList.FirstOrDefault(m => m.TypeCode == x.TypeCode && m.TypeName == x.TypeName);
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
        private ObservableCollection<YUSubjectionClassify> _memberTypeList;
        public ObservableCollection<YUSubjectionClassify> MemberTypeList {
            get { return _memberTypeList ?? (_memberTypeList = new ObservableCollection<YUSubjectionClassify>()); }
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
        private ObservableCollection<YUSubjectionClassify> _SelectedMemberTypeList = new ObservableCollection<YUSubjectionClassify>();

        public ObservableCollection<YUSubjectionClassify> SelectedMemberTypeList {
            get { return _SelectedMemberTypeList; }
            set {
                _SelectedMemberTypeList = value;
                RaisePropertyChanged("SelectedMemberTypeList");
            }
        }

        public void Refresh() {
            try {
                var p = new YUSubjectionClassify();
                // TypeText starts empty, which every TypeName contains, so the first load keeps
                // all entries. Later searches filter case-sensitively on the client and replace
                // MemberTypeList with a new collection.
                MemberTypeList = CommonConnect.SearchYUSubjectionClassify(p,true).Where(x => x.TypeName.Contains(TypeText)).ToObservableCollection();
            }
            catch (Exception) {
                throw;
            }
        }

        #region Command
        public RelayCommand<object> SearchCommand {
            get {
                // A new command object is created each time the property is read.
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
            // IsChecked flags are not updated.
            var mt = o as YUSubjectionClassify;
            SelectedMemberTypeList.Remove(mt);
        }
        #endregion
    }
}
