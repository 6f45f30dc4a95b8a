/*
 * Drives a member-type multi-select. Refresh loads member types from the server, optionally
 * limited by hotel code and by disabled state, then keeps only the names containing TypeText.
 * Unless containSanke is set, it also drops the type named "散客". Every public constructor chains
 * into the four-argument one, which stores the flags before calling Refresh because Refresh reads
 * them. Types passed in as already selected are checked, added to SelectList and become
 * SelectedMemberTypeList. Matching entries in the freshly loaded MemberTypeList are checked too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Command;
using System.Collections.ObjectModel;
using MELREVIO.Shared.BaseModel;
using ALMERO.SvcModel.Member;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;

namespace MELREVIO.CommonWindows.ViewModel
{
    public class SelectMemberTypeViewVM : BaseViewModel
    {

        #region 控件属性
        /// <summary>
        /// Starts as "" rather than null, because string.Contains(null) throws
        /// ArgumentNullException inside Refresh. An empty filter keeps every type.
        /// </summary>
        private string _TypeText = "";
        public string TypeText
        {
            get { return _TypeText; }
            set
            {
                _TypeText = value;
                RaisePropertyChanged("TypeText");
            }
        }


        private ObservableCollection<MemberTypeModel> _memberTypeList;
        public ObservableCollection<MemberTypeModel> MemberTypeList
        {
            get { return _memberTypeList ?? (_memberTypeList = new ObservableCollection<MemberTypeModel>()); }
            set
            {
                _memberTypeList = value;
                RaisePropertyChanged("MemberTypeList");
            }
        }

        /// <summary>
        /// Holds items typed as object. It is filled from the pre-selected types in the
        /// constructor.
        /// </summary>
        private ObservableCollection<Object> _SelectList = new ObservableCollection<object>();
        public ObservableCollection<Object> SelectList
        {
            get
            {
                return _SelectList;
            }
            set
            {
                _SelectList = value;
                RaisePropertyChanged("SelectList");
            }
        }
        /// <summary>
        /// No disabled filter, the type "散客" excluded, and no pre-selection.
        /// </summary>
        public SelectMemberTypeViewVM()
            : this(false, false)
        {

        }

        private string hotelCode = StockUsers.GetStockUser().HotelCode;

        private readonly bool _ignoreDisabledMemberType;
        private readonly bool _containSanke;
        private string _whereHotelCode;
        public SelectMemberTypeViewVM(bool ignoreDisabled, bool containSanke)
            : this(null, ignoreDisabled, containSanke)

        {

        }
        /// <summary>
        /// Keeps disabled types and excludes "散客", with an optional hotel-code filter.
        /// </summary>
        public SelectMemberTypeViewVM(ObservableCollection<MemberTypeModel> selectMemberTypes, string whereHotelCode = null)
            : this(selectMemberTypes, false, false, whereHotelCode)
        {
            
        }



        /// <summary>
        /// The flags and hotel code are stored before Refresh runs, since Refresh builds its query
        /// and filters from them.
        /// </summary>
        public SelectMemberTypeViewVM(ObservableCollection<MemberTypeModel> selectMemberTypes, bool ignoreDisabled, bool containSanke, string whereHotelCode = null)
        {            
            _whereHotelCode = whereHotelCode;
            _ignoreDisabledMemberType = ignoreDisabled;
            _containSanke = containSanke;
            Refresh();
            // A null or empty collection leaves the selection empty.
            if (selectMemberTypes != null && selectMemberTypes.Any())
            {
                // The caller's own collection instance becomes SelectedMemberTypeList, so
                // DeleteCom removes items from that same collection.
                SelectedMemberTypeList = selectMemberTypes;
                SelectedMemberTypeList.ToList().ForEach(x =>
                    {
                        x.IsChecked = true;
                        SelectList.Add(x);
                        // Matched by both TypeCode and TypeName rather than by reference, so a
                        // loaded type is checked only when both values agree.
                        var item = MemberTypeList.FirstOrDefault(m => m.TypeCode == x.TypeCode && m.TypeName == x.TypeName);
                        if (item != null)
                        {
                            item.IsChecked = true;
                        }
                    });
            }

        }

        public void Refresh()
        {

            try
            {
                // HotelCode is whatever was passed to the constructor, null when omitted.
                MemberTypeModel model = new MemberTypeModel { HotelCode = _whereHotelCode };
                if (_ignoreDisabledMemberType)
                {
                    // Only when ignoreDisabled is set does the query ask for types whose disabled
                    // flag is 正常.
                    model.IsDisabled = Convert.ToInt16(StatusFlag.正常);
                }
                var list = ServerConnect.CommonConnect.SearchMemberTypeForList(model)
                    .Where(p => p.TypeName.Contains(TypeText));
                if (!_containSanke)
                {
                    // The name "散客" is excluded by exact comparison.
                    MemberTypeList = list.Where(p => p.TypeName != "散客").ToObservableCollection<MemberTypeModel>();
                }
                else
                {
                    MemberTypeList = list.ToObservableCollection<MemberTypeModel>();
                }

            }
            catch (Exception)
            {
                throw;
            }

        }
        #endregion//END



        #region 控件事件

        /// <summary>
        /// A new RelayCommand is built on every read of the property.
        /// </summary>
        public RelayCommand<object> SearchCommand
        {
            get { return new RelayCommand<object>(SearchCom); }
        }

        /// <summary>
        ///搜索事件
        /// </summary>
        /// <param name="obj"></param>
        public void SearchCom(object obj)
        {
            Refresh();
        }
        #endregion//END

        public RelayCommand<object> DeleteItemCom
        {
            get { return new RelayCommand<object>(DeleteCom); }
        }

        /// <summary>
        /// The argument is cast with as, so any other type becomes null before Remove.
        /// </summary>
        public void DeleteCom(object o)
        {
            MemberTypeModel model = o as MemberTypeModel;
            SelectedMemberTypeList.Remove(model);
        }


        private ObservableCollection<MemberTypeModel> _SelectedMemberTypeList = new ObservableCollection<MemberTypeModel>();

        public ObservableCollection<MemberTypeModel> SelectedMemberTypeList
        {
            get { return _SelectedMemberTypeList; }
            set
            {
                _SelectedMemberTypeList = value;
                RaisePropertyChanged("SelectedMemberTypeList");
            }
        }
    }
}
