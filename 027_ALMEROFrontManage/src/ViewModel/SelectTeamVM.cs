/*
 * Looks up registered team records for the current hotel by search text, a page at a time, and
 * holds the team the view selects. Refresh runs on construction and from SelectTeamComm, each time
 * starting at Constants.PageIndex. It replaces Page with the service result and then TeamList with
 * that page's List.
 */
using MELREVIO.Shared.BaseModel;
using System;
using System.Collections.Generic;
using MELREVIO.Server.Models.User;
using System.Collections.ObjectModel;
using ALMERO.Common;
using ALMERO.Services.ServiceConnect;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.Thread;
using System.Windows.Input;

namespace ALMERO.FrontManage.ViewModel
{
    public class SelectTeamVM : BaseViewModel
    {
        private RelayCommand _SelectTeamComm;
        private string _SearchText;
        private TUTeam _selectTeam;
        private ObservableCollection<TUTeam> _TeamList;
        private DataPage<TUTeam> _page;

        /// <summary>
        /// 初始化构造
        /// </summary>
        public SelectTeamVM()
        {
            Refresh(Constants.PageIndex);
            
        }

        /// <summary>
        /// 搜索团档案.
        /// </summary>
        /// <param name="pageindex"></param>
        public void Refresh(int pageindex)
        {
            string SearchN = null;
            if (SearchText != null && !string.IsNullOrWhiteSpace(SearchText.Trim()))
                SearchN = SearchText.Trim();

            //查询注册团队列表
            Page = ServiceConnect.HotelConnect.SearchUTeamPage(new TUTeam { SearchName = SearchN, InvoicState = "1", Hotelcode = User.GetUser().HotelCode }, new MELREVIO.Server.Models.Utils.PageUtil(1) { PageIndex = pageindex, Pagesize = 20 });
            // The query above sends the trimmed text as SearchName (null when blank), InvoicState
            // "1" and the user's hotel code. The page size is fixed at 20 rather than
            // Constants.PageSize, so paging here can differ from the other pickers.
            TeamList = Page.List;
        }
        public ICommand SelectTeamComm
        {
            get
            {
                // Built once and cached; the command parameter is not used.
                return _SelectTeamComm ?? (_SelectTeamComm = new RelayCommand(param =>
                   {
                       SelectTeamMethod();
                   }));
            }
        }
        public void SelectTeamMethod()
        {
            Refresh(Constants.PageIndex);
        }

        public string SearchText
        {
            get { return _SearchText; }
            set
            {
                _SearchText = value;
                RaisePropertyChanged("SearchText");
            }
        }
        public TUTeam SelectTeam
        {
            get { return _selectTeam; }
            set
            {
                _selectTeam = value;
                RaisePropertyChanged("SelectTeam");
            }
        }
        /// <summary>
        /// 团队列表
        /// </summary>
        public ObservableCollection<TUTeam> TeamList
        {
            // Lazily creates an empty list, so a binding read before any search never gets null. A
            // null List from the service is replaced the same way on the next read.
            get { return _TeamList = _TeamList ?? new ObservableCollection<TUTeam>(); }
            set
            {
                _TeamList = value;
                RaisePropertyChanged("TeamList");
            }
        }
        public DataPage<TUTeam> Page
        {
            get { return _page = _page ?? new DataPage<TUTeam>(); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }
    }
}
