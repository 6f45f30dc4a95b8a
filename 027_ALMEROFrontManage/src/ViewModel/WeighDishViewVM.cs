/*
 * Lists dishes awaiting weighing for the current site, ten rows per page, and saves the weighed
 * amounts entered for them. Refresh queries by date range, table number and weighed filter, then
 * copies the page's list into listDishs, which the view edits. SaveCommandMethod checks each
 * entered amount, stamps the current user and site onto pending rows, and saves them in one call.
 * It then pushes a table-state refresh per order and sends the close message.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using System.Collections.ObjectModel;
using System;
using System.Linq;
using System.Threading.Tasks;
using ALMERO.Common;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.User;
using MELREVIO.Shared.BaseModel;
using System.Collections.Generic;
using MELREVIO.Controls.ValidationRules;
using System.Windows.Controls;
namespace ALMERO.FrontManage.ViewModel
{
    public class WeighDishViewVM : BaseViewModel, IValidationExceptionHandler
    {
        /// <summary>
        /// Current query result; the getter creates an empty page when none is set, so bindings
        /// never read null.
        /// </summary>
        private ALMERO.Common.DataPage<WeighViewModel> _page;

        public ALMERO.Common.DataPage<WeighViewModel> Page
        {
            get { return _page = _page ?? new Common.DataPage<WeighViewModel>(); }
            set { _page = value; RaisePropertyChanged("Page"); }
        }

        private ALMERO.Common.DataPage<WeighViewModel> _exportPage;

        public ALMERO.Common.DataPage<WeighViewModel> ExportPage
        {
            get { return _exportPage = _exportPage ?? new Common.DataPage<WeighViewModel>(); }
            set { _exportPage = value; RaisePropertyChanged("ExportPage"); }
        }

        private DateTime _startTime;

        public DateTime StartTime
        {
            get { return _startTime; }
            set { _startTime = value; RaisePropertyChanged("StartTime"); }
        }

        private DateTime _endTime;

        public DateTime EndTime
        {
            get { return _endTime; }
            set { _endTime = value; RaisePropertyChanged("EndTime"); }
        }

        private ObservableCollection<WeighViewModel> _listDishs;

        public ObservableCollection<WeighViewModel> listDishs
        {
            get { return _listDishs = _listDishs ?? new ObservableCollection<WeighViewModel>(); }
            set { _listDishs = value; RaisePropertyChanged("listDishs"); }
        }

        private WeighViewModel _SelectDish;

        public WeighViewModel SelectDish
        {
            get { return _SelectDish = _SelectDish ?? new WeighViewModel(); }
            set { _SelectDish = value; RaisePropertyChanged("SelectDish"); }
        }

        private bool _isWeighed;
        /// <summary>
        /// 是否已过磅
        /// </summary>
        public bool IsWeighed
        {
            get { return _isWeighed; }
            set
            {
                _isWeighed = value; RaisePropertyChanged("IsWeighed");
                // Changing the weighed filter reloads the list from page one, so no separate
                // search is needed.
                SearchCommandMethod(null);
            }
        }
        private string _tableNumber;
        /// <summary>
        /// 桌
        /// </summary>
        public string TableNumber
        {
            get { return _tableNumber; }
            set { _tableNumber = value; RaisePropertyChanged("TableNumber"); }
        }

        /// <summary>
        /// SaveCommandMethod returns without checking or saving anything while this is false.
        /// </summary>
        private bool _isValid = true;
        /// <summary>
        /// 是否输入数据有效
        /// </summary>
        public bool IsValid
        {
            get { return _isValid; }
            set
            {
                if (value == _isValid)
                {
                    return;
                }
                _isValid = value;
                RaisePropertyChanged("IsValid");
            }
        }

        public WeighDishViewVM()
        {
            // Both ends default to today's midnight; Refresh widens the range so the whole day is
            // covered.
            StartTime = DateTime.Now.Date;
            EndTime = DateTime.Now.Date;
            Init();
        }

        private void Init()
        {
            Refresh(1);
        }

        /// <summary>
        /// 不过磅按钮
        /// </summary>
        public RelayCommand<object> ModifyCommand
        {
            get { return new RelayCommand<object>(ModifyCommandMethod); }
        }
        public void ModifyCommandMethod(object o)
        {
            var weigh = o as WeighViewModel;
            if (weigh != null)
            {
                // Setting IsWeigh to 0 makes the row count as pending, so SaveCommandMethod checks
                // and saves it if it has a weighed amount.
                weigh.IsWeigh = 0;
            }
        }

        /// <summary>
        /// 保存按钮
        /// </summary>
        public RelayCommand<object> SaveCommand
        {
            get { return new RelayCommand<object>(SaveCommandMethod); }
        }
        /// <summary>
        /// 保存按钮实现
        /// </summary>
        public void SaveCommandMethod(object o)
        {
            if (!IsValid)
            {
                return;
            }
            if (listDishs.Any())
            {
                foreach (var item in listDishs)
                {
                    // Only rows with an entered amount are checked. A pending row fails if its
                    // amount is not above zero, or if WeighAmount - Amount + SurplusAmount is
                    // negative: with Amount 5, SurplusAmount 0 and WeighAmount 3 the result is -2,
                    // and the save stops at that dish.
                    if (item.WeighAmount != null)
                    {
                        if (item.IsWeigh != 1 && (item.WeighAmount > 0) == false)
                        {
                            MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox(item.DishName + "过磅数量必须大于0！");
                            // Each failure shows a warning, sends the WeighDishViewSetActivate
                            // message and returns before anything is saved.
                            Messenger.Default.Send<string>(Model.MessageShow.WeighDishViewSetActivate.ToString());
                            return;
                        }
                        else if (item.IsWeigh != 1 && (item.WeighAmount - item.Amount + item.SurplusAmount) < 0)
                        {
                            MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox(item.DishName + "剩余数量不能小于0");
                            Messenger.Default.Send<string>(Model.MessageShow.WeighDishViewSetActivate.ToString());
                            return;
                        }
                    }

                }
            }
            List<WeighViewModel> resultWeighDish = new List<WeighViewModel>();
            listDishs.ToList().ForEach(x =>
            {
                // The same pending rule picks the rows to save; the weigher's user id and the site
                // code are stamped onto each before sending.
                if (x.IsWeigh != 1 && x.WeighAmount != null)
                {
                    x.WeighUserId = User.GetUser().LoginTime;
                    //过磅人
                    x.WeighUserId = User.GetUser().UserId;
                    //site编码
                    x.SiteCode = User.GetSiteCode().SiteCode;
                    resultWeighDish.Add(x);
                }
            });
            // An empty selection, as when every row is already weighed or none has an amount, ends
            // with a warning instead of a service call.
            if (resultWeighDish.Count <= 0)
            {
                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("没有需要保存的过磅信息！");
                Messenger.Default.Send<string>(Model.MessageShow.WeighDishViewSetActivate.ToString());
                return;
            }
            // All pending rows go in one call; a false result keeps the view open with a warning
            // and sends no table notice.
            if (!FrontConnect.SaveWeighDishInfo(resultWeighDish))
            {
                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("保存过磅信息时发生错误！");
                Messenger.Default.Send<string>(Model.MessageShow.WeighDishViewSetActivate.ToString());
                return;
            }

            //向服务器发送通知
            var orderTemp = resultWeighDish.GroupBy(x => x.OrderNo);
            List<SocketBase.RefreshTableState> list = new List<SocketBase.RefreshTableState>();
            foreach (var item in orderTemp)
            {
                // Rows are grouped by order number and the first row's table code is sent once per
                // order, so two dishes of one order produce one refresh entry.
                list.Add(new SocketBase.RefreshTableState() { TableCode = item.FirstOrDefault().TableCode });
            }
            Common.MessageEx.RefreshTableState(list);

            // Sent only after a successful save.
            Messenger.Default.Send<string>(Model.MessageShow.WeighDishViewClose.ToString());
        }

        /// <summary>
        /// 查询按钮
        /// </summary>
        public RelayCommand<object> SearchCommand
        {
            get { return new RelayCommand<object>(SearchCommandMethod); }
        }
        /// <summary>
        /// 查询按钮实现
        /// </summary>
        public void SearchCommandMethod(object o)
        {
            Refresh(1);
        }

        public void Refresh(int pageindex)
        {
            // 0 limits the query to rows with IsWeigh 0; when IsWeighed is true, null is passed
            // for IsWeigh instead.
            int? tempIsWeigh = 0;
            if (IsWeighed)
            {
                tempIsWeigh = null;
            }
            // The query runs on a task, but Wait blocks until it finishes, so listDishs is
            // assigned from the finished Page. The range is StartTime minus one second to EndTime
            // plus one day: with both on today's midnight it runs from yesterday 23:59:59 to
            // tomorrow 00:00.
            Task task = new Task(() =>
            {

                //查询过磅菜品
                Page = FrontConnect.SelectWeighDishesForList(new WeighViewModel() { StartTime = StartTime.AddSeconds(-1), EndTime = EndTime.AddDays(1), HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode, IsWeigh = tempIsWeigh, TableNumber = TableNumber }, new ALMERO.SvcModel.PageSplit.PageUtil(1) { PageIndex = pageindex, Pagesize = 10 });
            });
            task.Start();
            task.Wait();
            listDishs = Page.List;
        }
    }
}
