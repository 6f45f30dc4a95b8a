/*
 * Loads pages of teams from the user service into TeamList for a team-picking dialog.
 * ChangeTeamType chooses between two InState filter values, and together with SearchText this
 * forms the query. The constructor, the mode command and the search command all reload from the
 * page index and size in Common.Constants. Confirm and cancel send different close messages to
 * ChangeOrderView.AllTeamInfo.
 */
using Common.Command;
using Common.Event;
using Common.ViewModelBase;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel;
using Model.Common;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using MELREVIO.Server.Models.Utils;

namespace Reception.ViewModel
{
    public class AllTeamInfoVm : BaseViewModel, INotifyPropertyChanged
    {
        public AllTeamInfoVm()
        {
            // The default mode 1 is paired with InState "3", the same mapping that
            // ChangeTeamTypeComm uses. The first page is then loaded straight away.
            ChangeTeamType = 1;
            Type = "3";
            Refresh(Common.Constants.PageIndex, Common.Constants.Pagesize);
        }

        /// <summary>
        /// Builds a TUTeam used only as a filter: its Name holds the search text and its InState
        /// holds the current Type. The old list is cleared, and TeamList is then replaced by the
        /// List of the returned page.
        /// </summary>
        public void Refresh(int pageindex,int pagesize)
        {
            var SerachModle = new MELREVIO.Server.Models.User.TUTeam
            {
                Name = this.SearchText,
                InState = Type
            };
            TeamList.Clear();
            Page = ServiceConnect.UserConnect.SearchUTeamPageByState(SerachModle, new PageUtil(1) { PageIndex = pageindex, Pagesize = pagesize });
            TeamList = Page.List;
        }

        /// <summary>
        /// The InState value sent to the service. It is only changed by the constructor and
        /// ChangeTeamTypeComm.
        /// </summary>
        private string Type;

        private int _ChangeTeamType;
        /// <summary>
        /// 选择团队类型
        /// </summary>
        public int ChangeTeamType
        {
            get { return _ChangeTeamType; }
            set
            {
                _ChangeTeamType = value;
                // Changing the property does not reload the list. A reload happens only when
                // ChangeTeamTypeCommand runs.
                RaisePropertyChanged("ChangeTeamType");
                
            }
        }

        #region  后排单 前台

        private RelayCommand _ChangeTeamTypeCommand;

        public ICommand ChangeTeamTypeCommand
        {
            get
            {
                return _ChangeTeamTypeCommand ?? (_ChangeTeamTypeCommand = new RelayCommand(param =>
                {
                    ChangeTeamTypeComm();
                }));
            }
        }

        private void ChangeTeamTypeComm()
        {
            // Mode 1 maps to InState "3". Every other value maps to "4".
            if (ChangeTeamType == 1)
            {
                Type = "3";
            }
            else 
            {
                Type = "4";
            }

            // Each mode change reloads from the configured first page.
            Refresh(Common.Constants.PageIndex, Common.Constants.Pagesize);
        }

        #endregion
        
        #region 查询
        private RelayCommand _SearchCommand;

        public ICommand SearchCommand
        {
            get
            {
                return _SearchCommand ?? (_SearchCommand = new RelayCommand(param =>
                {
                    SearchCom();
                }));
            }
        }

        private void SearchCom()
        {
            // Searching always restarts at the configured page and keeps the current mode's
            // InState.
            Refresh(Common.Constants.PageIndex, Common.Constants.Pagesize);
        }
        #endregion

        #region 确定
        private RelayCommand _ConfirmCommand;

        public ICommand ConfirmCommand
        {
            get
            {
                return _ConfirmCommand ?? (_ConfirmCommand = new RelayCommand(param =>
                {
                    ConfirmCom();
                }));
            }
        }

        private void ConfirmCom()
        {
            // Uses a different message from CancleCom, so the view can tell a confirmed choice
            // from a cancelled one.
            Messenger.Default.Send<string, ChangeOrderView.AllTeamInfo>("CloseTeamSearchWithConfirm");
		}
		#endregion

		#region 取消
		private RelayCommand _CancleCommand;

        public ICommand CancleCommand
        {
            get
            {
                return _CancleCommand ?? (_CancleCommand = new RelayCommand(param =>
                {
                    CancleCom();
                }));
            }
        }

        private void CancleCom()
        {
            // The cancel counterpart of ConfirmCom's message.
            Messenger.Default.Send<string, ChangeOrderView.AllTeamInfo>("CloseTeamSearch");
        }
        #endregion

        #region 订单团队列表
        /// <summary>
        /// 订单团队列表
        /// </summary>
        private ObservableCollection<TUTeam> _teamInfo;

        /// <summary>
        /// 订单团队列表
        /// </summary>
        public ObservableCollection<TUTeam> TeamList
        {
            get
            {
                // Created on first read, so Refresh can call Clear before the first query.
                return _teamInfo ?? (_teamInfo = new ObservableCollection<TUTeam>());
            }
            set
            {
                _teamInfo = value;
                RaisePropertyChanged("TeamList");
            }
        }
        #endregion 订单团队列表

        #region 选中订单团队信息
        /// <summary>
        /// 选中订单团队信息
        /// </summary>
        private TUTeam _selectedTeamItem;

        /// <summary>
        /// 选中订单团队信息
        /// </summary>
        public TUTeam SelectedTeamItem
        {
            get
            {
                // Readers get a new empty TUTeam instead of null when nothing has been selected.
                return _selectedTeamItem ?? (_selectedTeamItem = new TUTeam());
            }
            set
            {
                _selectedTeamItem = value;
                RaisePropertyChanged("SelectedTeamItem");
            }

        }
        #endregion 选中订单团队信息

        /// <summary>
        /// 搜索的字符
        /// </summary>
        private string _searchText;

        /// <summary>
        /// 搜索的字符
        /// </summary>
        public string SearchText
        {
            get { return _searchText; }
            set { _searchText = value;
                RaisePropertyChanged("SearchText");
            }
        }


        private DataPage<TUTeam> _page;
		public DataPage<TUTeam> Page
		{
			// Created on first read so that bindings to Page never see null before the first
			// query.
			get { return _page ?? (_page = new DataPage<TUTeam>()); }
			set
			{
				_page = value;
				RaisePropertyChanged("Page");
			}
		}
	}
}
