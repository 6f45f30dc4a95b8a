/*
 * Backs a member multi-select tied to a sales activity. The constructor stores the activity, the
 * hotel filter and the disabled-card flag, fills the member-type dropdown with a "请选择" placeholder
 * first, and loads page 1. Refresh builds a query from the chosen type, the card text, the
 * activity's birthday range and sale type, the business-source code and the hotel code, then puts
 * up to 20 members into MemberList. When a list of already related members is given, the loaded
 * rows matching them are checked, copies go into SelectList, SelectMemberList becomes that list
 * sorted by CardNo, and result turns true. Search passes null, so pre-selection happens only at
 * construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Command;
using ALMERO.SvcModel.Marketing;
using System.Collections.ObjectModel;
using MELREVIO.Shared;
using MELREVIO.Shared.BaseModel;
using ALMERO.SvcModel.Member;
using ALMERO.SvcModel.PageSplit;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;

namespace MELREVIO.CommonWindows.ViewModel
{
    public class SelectMemberViewVM : BaseViewModel
    {
        /// <summary>
        /// False until a Refresh call receives a non-empty related-member list, and nothing here
        /// sets it back to false.
        /// </summary>
        public bool result = false;
        #region 构造
        /// <summary>
        /// Delegates with the disabled-card filter off and no hotel filter.
        /// </summary>
        public SelectMemberViewVM(YMSalesActivity salesActivity, List<MemberModel> memberRelateList)
            : this(salesActivity, memberRelateList, false)//销售活动信息，条件查询不过滤禁用
        {

        }

        private string hotelCode = StockUsers.GetStockUser().HotelCode;

        private readonly bool _ignoreDisabledCardType;
        private string _whereHotelCode;
        /// <summary>
        /// The activity and hotel code are stored before Refresh, which reads both.
        /// InitialiTypeAndSource also runs first, because Refresh reads SelectMemberType.TypeCode.
        /// </summary>
        public SelectMemberViewVM(YMSalesActivity salesActivity, List<MemberModel> memberRelateList, bool ignoreDisabledCardType, string whereHotelCode = null)
        {
            _ignoreDisabledCardType = ignoreDisabledCardType;

            //初始化下拉值
            this.SalesActivityModel = salesActivity;
            _whereHotelCode = whereHotelCode;
            InitialiTypeAndSource();
            Refresh(1, memberRelateList);

        }
        #endregion

        #region 初始化
        /// <summary>
        /// 初始化下拉值
        /// </summary>
        private void InitialiTypeAndSource()
        {
            // The disabled filter applies only when _ignoreDisabledCardType is set. The type "散客"
            // is dropped in every case.
            MemberTypeModel model = new MemberTypeModel();
            if (_ignoreDisabledCardType)
            {
                model.IsDisabled = Convert.ToInt16(StatusFlag.正常);
            }
            List<MemberTypeModel> memberTypeList = ServerConnect.CommonConnect.SearchMemberTypeForList(model).Where(x => x.TypeName != "散客").ToList();
            // The placeholder has only TypeName set, and its TypeCode stays at its default value.
            memberTypeList.Insert(0, new MemberTypeModel
            {
                TypeName = "请选择",
            });
            MemberTypelList = new ObservableCollection<MemberTypeModel>(memberTypeList);
            // The element at index 0 matches its own Id first, so this always selects the
            // placeholder.
            SelectMemberType = MemberTypelList.FirstOrDefault(x => x.Id == MemberTypelList[0].Id);
        }

        public void Refresh(int pageIndex, List<MemberModel> memberRelateList)
        {


            try
            {

                MemberModel model = new MemberModel();
                // Without the flag no state, effective or card-type filter is set, so members in
                // any of these states can be returned.
                if (_ignoreDisabledCardType)
                {
                    model.MemberState = Convert.ToInt16(MemberState.会员状态正常);
                    model.EffectiveState = Convert.ToInt16(EffectiveState.不限_生效失效);
                    model.IsCardTypeDisabled = Convert.ToInt16(StatusFlag.正常);
                }
                model.MemberType = SelectMemberType.TypeCode;
                model.CardNo = CardText;
                // The SalesActivityModel getter creates an empty activity when none was given, so
                // these reads never hit a null activity.
                model.BirthdayBeginTime = SalesActivityModel.BirthdayBeiginDate;
                model.BirthdayEndTime = SalesActivityModel.BirthdayEndDate;
                // BusinessSourceItem's getter never returns null. When its Code is null, SiteCode
                // is left unset.
                if (BusinessSourceItem.Code != null)
                {
                    model.SiteCode = BusinessSourceItem.Code;
                }
                // SaleType 1 sends BirthdayIsNotNull = 1, and every other sale type sends 0.
                model.BirthdayIsNotNull = (SalesActivityModel.SaleType == 1) ? 1 : 0;
                model.WhereHotelCode = _whereHotelCode;
                // The page size is fixed at 20, and pageIndex chooses which page is fetched.
                Page = ServerConnect.CommonConnect.SearchMemberManagerForList(model, new PageUtil(pageIndex) { Pagesize = 20 });

                // MemberList is replaced by the page's list on every Refresh.
                MemberList = Page.List;

                //加载选择会员
                if (memberRelateList != null && memberRelateList.Count > 0)
                {

                    // Compares every loaded row with every related member, so 20 rows and 50
                    // related members make 1000 comparisons. A row counts as matching only when
                    // both AccNo and CardNo are equal.
                    foreach (var item in MemberList)
                    {
                        foreach (var memberrelat in memberRelateList)
                        {

                            //有相同的则勾选
                            if (item.AccNo == memberrelat.AccNo && item.CardNo == memberrelat.CardNo)
                            {
                                item.IsChecked = true;
                                // The related member is added, not the loaded row.
                                SelectList.Add(memberrelat);
                            }
                        }
                    }

                    // A new collection sorted by CardNo replaces SelectMemberList each time a
                    // related list is supplied.
                    SelectMemberList = memberRelateList.OrderBy(x => x.CardNo).ToObservableCollection<MemberModel>();

                    result = true;
                }
            }
            catch (Exception)
            {
                throw;
            }

        }


        #endregion

        #region 控件属性(当前列表中的值)
        /// <summary>
        /// Rows of the current page, replaced by Page.List on each Refresh.
        /// </summary>
        private ObservableCollection<MemberModel> _MemberList = new ObservableCollection<MemberModel>();

        /// <summary>
        /// 当前列表中的值
        /// </summary>
        public ObservableCollection<MemberModel> MemberList
        {
            get
            {
                return _MemberList;
            }
            set
            {
                _MemberList = value;
                RaisePropertyChanged("MemberList");
            }
        }

        private ObservableCollection<Object> _SelectList = new ObservableCollection<object>();
        /// <summary>
        /// Receives the related members that matched loaded rows during Refresh.
        /// </summary>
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
        private string _CardText;
        /// <summary>
        /// 卡号
        /// </summary>
        public string CardText
        {
            get { return _CardText; }
            set
            {
                _CardText = value;
                RaisePropertyChanged("CardText");
            }
        }

        private ObservableCollection<BusinessSourceModel> _BusinessSourceList;
        /// <summary>
        /// 业务来源
        /// </summary>
        public ObservableCollection<BusinessSourceModel> BusinessSourceList
        {
            get { return _BusinessSourceList ?? (_BusinessSourceList = new ObservableCollection<BusinessSourceModel>()); }
            set
            {
                _BusinessSourceList = value;
                RaisePropertyChanged("BusinessSourceList");
            }
        }

        private BusinessSourceModel _BusinessSourceItem;
        public BusinessSourceModel BusinessSourceItem
        {
            get { return _BusinessSourceItem ?? (_BusinessSourceItem = new BusinessSourceModel()); }
            set
            {
                _BusinessSourceItem = value;
                RaisePropertyChanged("BusinessSourceItem");
            }
        }

        private YMSalesActivity _SalesActivityModel;
        /// <summary>
        /// 客房营销的销售活动
        /// </summary>
        public YMSalesActivity SalesActivityModel
        {
            get { return _SalesActivityModel ?? (_SalesActivityModel = new YMSalesActivity()); }
            set
            {
                _SalesActivityModel = value;
                RaisePropertyChanged("SalesActivityModel");
            }
        }

        /// <summary>
        /// The getter creates a blank MemberTypeModel when none is set, so Refresh can read
        /// TypeCode without a null check.
        /// </summary>
        private MemberTypeModel _selectMemberType;

        /// <summary>
        /// 选中的会员类型
        /// </summary>
        public MemberTypeModel SelectMemberType
        {
            get
            {
                if (_selectMemberType == null)
                {
                    _selectMemberType = new MemberTypeModel();
                }
                return _selectMemberType;
            }
            set
            {
                _selectMemberType = value;
                RaisePropertyChanged("SelectMemberType");
            }
        }

        /// <summary>
        /// Dropdown source with the placeholder at index 0, filled by InitialiTypeAndSource.
        /// </summary>
        private ObservableCollection<MemberTypeModel> _memberTypelList;

        /// <summary>
        /// 会员类型下拉建
        /// </summary>
        public ObservableCollection<MemberTypeModel> MemberTypelList
        {
            get { return _memberTypelList ?? (_memberTypelList = new ObservableCollection<MemberTypeModel>()); }
            set
            {
                _memberTypelList = value;
                RaisePropertyChanged("MemberTypelList");
            }
        }

        #region 删除会员
        /// <summary>
        /// The related members shown as the current selection. It is replaced only when Refresh
        /// gets a non-empty related list.
        /// </summary>
        private ObservableCollection<MemberModel> _SelectMemberList = new ObservableCollection<MemberModel>();

        public ObservableCollection<MemberModel> SelectMemberList
        {
            get
            {
                return _SelectMemberList;
            }
            set
            {
                _SelectMemberList = value;
                RaisePropertyChanged("SelectMemberList");
            }
        }

        /// <summary>
        /// 分页
        /// </summary>
        private DataPage<MemberModel> _page;

        /// <summary>
        /// 分页
        /// </summary>
        public DataPage<MemberModel> Page
        {
            // Holds the last page returned by the server, or an empty one before any query.
            get { return _page ?? (_page = new DataPage<MemberModel>()); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }
        #endregion
        #endregion
        #region 控件事件
        /// <summary>
        /// 搜索事件
        /// </summary>
        public RelayCommand<object> SearchCommand
        {
            // A new command object is built on every read.
            get { return new RelayCommand<object>(SearchCom); }
        }

        /// <summary>
        ///搜索事件
        /// </summary>
        /// <param name="obj"></param>
        public void SearchCom(object obj)
        {
            // Passing null skips the pre-selection step, so SelectMemberList, SelectList and
            // result keep their current values.
            Refresh(1, null);
        }
        #endregion//END


        #region 控件事件
        /// <summary>
        /// 删除会员
        /// </summary>
        public RelayCommand<object> DeleteItemCom
        {
            get { return new RelayCommand<object>(DeleteCom); }
        }

        /// <summary>
        /// Removes the item only from SelectMemberList. An argument that is not a MemberModel
        /// becomes null through as.
        /// </summary>
        public void DeleteCom(object o)
        {
            MemberModel model = o as MemberModel;
            SelectMemberList.Remove(model);
        }
        #endregion//END
    }
}
