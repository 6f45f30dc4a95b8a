/*
 * View model for choosing a team to merge with. The constructor stores the relation code and loads
 * the first page right away. Refresh runs a paged server search, filtered by TeamName and
 * RelaCode, through AsyncLoadData, then publishes the page and its list. Its second callback
 * clears IsBusy. CanSave follows the current selection and is forced false when a load returns no
 * teams.
 */
using System.Collections.ObjectModel;
using Common;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using Model.Common;

namespace RoomManager.ViewModel
{
    public class SelectTeamViewModel : BaseViewModel
    {
        private string RelaCode;
        public SelectTeamViewModel(string relacode)
        {
            // Saving starts disabled until a team is selected.
            CanSave = false;
            RelaCode = relacode;
            Refresh(Constants.PageIndex, Constants.Pagesize);
        }

        /// <summary>
        /// 刷新团队列表
        /// </summary>
        public void Refresh(int pageindex, int pagesize)
        {
            IsBusy = true;
            new AsyncLoadData().LoadData(() =>
            {
                // TeamName is read when the search runs, so set it before calling Refresh to
                // filter by name.
                Page = ServiceConnect.UserConnect.SearchForMergeTeamPage(new SelectMergeTeam{TeamName = TeamName,RelaCode = RelaCode},
                    new PageUtil(1) { PageIndex = pageindex, Pagesize = pagesize });
                // Assigning through the setter lets an empty result disable saving.
                TeamList = Page.List;
            }, () =>
            {
                IsBusy = false;
            });
        }

        private DataPage<SelectMergeTeam> _page;
        public DataPage<SelectMergeTeam> Page
        {
            get
            {
                // Lazily creates an empty page, so bindings read no null before the first load
                // finishes.
                return _page ?? (_page = new DataPage<SelectMergeTeam>());
            }
            set
            {
                _page = value;
                this.RaisePropertyChanged(() => this.Page);
            }
        }
     

        private string _TeamName;
        public string TeamName
        {
            get { return _TeamName; }
            set
            {
                _TeamName = value;
                this.RaisePropertyChanged(() => this.TeamName);
            }
        }
        private ObservableCollection<SelectMergeTeam> _teamlist;
        public ObservableCollection<SelectMergeTeam> TeamList
        {
            get { if (_teamlist == null) { _teamlist = new ObservableCollection<SelectMergeTeam>(); } return _teamlist; }
            set
            {
                _teamlist = value;
                this.RaisePropertyChanged(() => this.TeamList);
                // A non-empty list leaves CanSave unchanged, so an earlier selection still keeps
                // saving enabled.
                if (_teamlist.Count == 0)
                {
                    CanSave = false;
                }
            }
        }
        private SelectMergeTeam _SelectTeamItem;
        public SelectMergeTeam SelectTeamItem
        {
            // The getter substitutes an empty team for a null selection, while the setter still
            // stores null.
            get { if (_SelectTeamItem == null) { _SelectTeamItem = new SelectMergeTeam(); } return _SelectTeamItem; }
            set
            {
                _SelectTeamItem = value;
                this.RaisePropertyChanged(() => this.SelectTeamItem);
                // Setting the selection to null, for example when the list is replaced, disables
                // saving.
                CanSave = _SelectTeamItem != null;
            }
        }

        private bool _cansave;
        public bool CanSave
        {
            get { return _cansave; }
            set
            {
                _cansave = value;
                this.RaisePropertyChanged(()=>this.CanSave);
            }
        }

        private int _state;
        public int State
        {   
            get { return _state; }         
            set
            {
                _state = value;
                RaisePropertyChanged(() => this.State);
            }
        }
    }
}
