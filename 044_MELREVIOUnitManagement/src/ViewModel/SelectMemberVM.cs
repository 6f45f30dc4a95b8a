/*
 * Searches member cards page by page. The constructor and SelectMemberComm both call Refresh with
 * the first page index from Constants. Refresh sets IsBusy, builds a query for active members by
 * card number and hands it to AsyncLoadData. The first delegate fills Page and MemberList and the
 * second clears IsBusy. SelectMemberItem holds the member the user picks.
 */
using GalaSoft.MvvmLight.Messaging;
using ALMERO.SvcModel.Member;
using MELREVIO.Shared.BaseModel;
using MELREVIO.UnitManagement.ServerConnect;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using MELREVIO.Shared.Thread;
using System;
using ALMERO.Common;
using ALMERO.SvcModel.PageSplit;


namespace MELREVIO.UnitManagement.ViewModel
{
    public class SelectMemberVM : BaseViewModel
    {
        public SelectMemberVM()
        {

            Refresh(Constants.PageIndex);
        }

        #region 加载方法

        public void Refresh(int pageindex)
        {
            IsBusy = true;
            string search = null;
            // Blank or whitespace-only text becomes a null CardNo, so the query carries no card
            // filter; otherwise the trimmed text is used, e.g. "  8001 " becomes "8001".
            if (SearchText != null && !string.IsNullOrWhiteSpace(SearchText.Trim()))
            {
                search = SearchText.Trim();
            }

            // search is a local read before the call, so edits to SearchText after Refresh starts
            // do not change this query.
            new AsyncLoadData().LoadData(
                    () =>
                    {
                        // Only members with MemberState 1 and EffectiveState 0 are requested, with
                        // page size Constants.PageSize. MemberList is then taken from the returned
                        // page, so the list and Page stay in step.
                        Page=ServiceConnect.SearchMemberManagerForList(new MemberModel()
                        {
                            CardNo = search,
                            MemberState = 1,
                            EffectiveState=0
                        }, new PageUtil(pageindex) { Pagesize = Constants.PageSize });
                        MemberList = Page.List;
                    },
                    () => { IsBusy = false; }
                );
        }
        #endregion


        #region 命令方法

        #region 查询方法
        private RelayCommand _SelectMemberComm;
        public ICommand SelectMemberComm
        {
            get
            {
                return _SelectMemberComm ?? (_SelectMemberComm = new RelayCommand(param => SelectMember()));
            }
        }
        public void SelectMember()
        {
            // A new search always restarts at the first page.
            Refresh(Constants.PageIndex);
        }
        #endregion
        #endregion


        #region 数据源

        /// <summary>
        /// 条件名称
        /// </summary>
        private string _SearchText;
        public string SearchText
        {
            get { return _SearchText; }
            set
            {
                _SearchText = value;
                RaisePropertyChanged("SearchText");
            }
        }

        /// <summary>
        /// 等待指示器
        /// </summary>
        private bool _IsBusy;
        public bool IsBusy
        {
            get { return _IsBusy; }
            set
            {
                // Notifying only on a real change avoids a redundant update when IsBusy is set to
                // the value it already has.
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    RaisePropertyChanged("IsBusy");
                }
            }
        }

        /// <summary>
        /// 会员实体
        /// </summary>
        private MemberModel _selectMemberItem;
        public MemberModel SelectMemberItem
        {
            get { return _selectMemberItem; }
            set
            {
                _selectMemberItem = value;
                RaisePropertyChanged("SelectMemberItem");
            }
        }

        /// <summary>
        /// 会员列表
        /// </summary>
        private ObservableCollection<MemberModel> _MemberList;
        public ObservableCollection<MemberModel> MemberList
        {
            // The getter never returns null, because an empty collection is created on first read.
            get { return _MemberList ?? (_MemberList = new ObservableCollection<MemberModel>()); }
            set
            {
                _MemberList = value;
                RaisePropertyChanged("MemberList");
            }
        }

        private DataPage<MemberModel> _page;
        /// <summary>
        /// 分页
        /// </summary>
        public DataPage<MemberModel> Page
        {
            get { return _page ?? (_page = new DataPage<MemberModel>()); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }





        #endregion



    }
}
