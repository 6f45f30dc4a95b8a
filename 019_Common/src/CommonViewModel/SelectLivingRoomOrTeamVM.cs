// 补写：首次提交缺少“加入房间或团队”窗口的视图模型（Common.CommonViewModel.SelectLivingRoomOrTeamVM），按调用方（SelectLivingRoomOrTeam 窗口）写出。
// 窗口以 ParamModel2MultBatches（Mode：2 在住团队，3、4 预订订单，其余在住房间）构造它，翻页时调用 Refresh(页码)，
// 确定时读 TuSelection；XAML 把三张表分别绑到 LivingList、TeamList、ReserveList，分页控件读 Page.PageUtil。
// 数据来自 UserConnect.GetSourceByMultBatches（003、008 以同一参数查询多批次来源）。
using System.Collections.ObjectModel;
using System.Linq;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using Model.Common;

namespace Common.CommonViewModel
{
    /// <summary>
    /// 选择要加入的在住房间、在住团队或预订订单
    /// </summary>
    public class SelectLivingRoomOrTeamVM : BaseViewModel
    {
        /// <summary>
        /// Kept for every page query; its Mode also decides which of the three lists receives the
        /// rows.
        /// </summary>
        private readonly ParamModel2MultBatches _pars;
        private DataPage<TuOrderByMultBatches> _page;
        private ObservableCollection<TuOrderByMultBatches> _livingList;
        private ObservableCollection<TuOrderByMultBatches> _teamList;
        private ObservableCollection<TuOrderByMultBatches> _reserveList;
        private TuOrderByMultBatches _tuSelection;

        public SelectLivingRoomOrTeamVM(ParamModel2MultBatches pars)
        {
            _pars = pars;
            // The first page loads during construction, so the window has data as soon as it
            // binds.
            Refresh(Constants.PageIndex);
        }

        /// <summary>
        /// 查询指定页，结果放进当前模式显示的那张表
        /// </summary>
        public void Refresh(int pageIndex)
        {
            // Page size is always Constants.Pagesize; only the page index varies between calls.
            PageUtil pageUtil = new PageUtil { PageIndex = pageIndex, Pagesize = Constants.Pagesize };
            Page<TuOrderByMultBatches> result = ServiceConnect.UserConnect.GetSourceByMultBatches(_pars, pageUtil);
            // A null result or null List gives an empty page instead of an exception.
            var rows = new ObservableCollection<TuOrderByMultBatches>(
                result == null || result.List == null ? Enumerable.Empty<TuOrderByMultBatches>() : result.List);
            // When the server returns no paging info, the requested PageUtil is kept, so the pager
            // still shows the page that was asked for. Page.List and the target list share the
            // same rows instance.
            Page = new DataPage<TuOrderByMultBatches>
            {
                PageUtil = result == null || result.pageUtil == null ? pageUtil : result.pageUtil,
                List = rows
            };
            // The selection is cleared on every page load because the old row is not part of the
            // new rows.
            TuSelection = null;
            // Mode 3 or 4 fills ReserveList, 2 fills TeamList, and any other value fills
            // LivingList. The other two lists keep whatever they held before.
            if (_pars.Mode == 3 || _pars.Mode == 4)
            {
                ReserveList = rows;
            }
            else if (_pars.Mode == 2)
            {
                TeamList = rows;
            }
            else
            {
                LivingList = rows;
            }
        }

        /// <summary>
        /// 当前页
        /// </summary>
        public DataPage<TuOrderByMultBatches> Page
        {
            get { return _page ?? (_page = new DataPage<TuOrderByMultBatches>()); }
            set { _page = value; RaisePropertyChanged("Page"); }
        }

        /// <summary>
        /// 在住房间
        /// </summary>
        public ObservableCollection<TuOrderByMultBatches> LivingList
        {
            get { return _livingList ?? (_livingList = new ObservableCollection<TuOrderByMultBatches>()); }
            set { _livingList = value; RaisePropertyChanged("LivingList"); }
        }

        /// <summary>
        /// 在住团队
        /// </summary>
        public ObservableCollection<TuOrderByMultBatches> TeamList
        {
            get { return _teamList ?? (_teamList = new ObservableCollection<TuOrderByMultBatches>()); }
            set { _teamList = value; RaisePropertyChanged("TeamList"); }
        }

        /// <summary>
        /// 预订订单
        /// </summary>
        public ObservableCollection<TuOrderByMultBatches> ReserveList
        {
            get { return _reserveList ?? (_reserveList = new ObservableCollection<TuOrderByMultBatches>()); }
            set { _reserveList = value; RaisePropertyChanged("ReserveList"); }
        }

        /// <summary>
        /// 选中的一行
        /// </summary>
        public TuOrderByMultBatches TuSelection
        {
            // No lazy default here: null means nothing is chosen.
            get { return _tuSelection; }
            set { _tuSelection = value; RaisePropertyChanged("TuSelection"); }
        }
    }
}
