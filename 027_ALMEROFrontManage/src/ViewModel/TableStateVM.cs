/*
 * Backs a dining-table board. It loads every table's state from the front service, groups the
 * tables by area for display, and keeps a flat copy for counting, filtering and search. The
 * constructor starts the load and subscribes to table-refresh messages. Each message is handled on
 * its own thread under a shared lock and edits the grouped view and the flat list through the UI
 * dispatcher, after which Init rebuilds the state tallies, the area tallies and the linked-table
 * choices. Filter and search rebuild the shown groups from the flat list without calling the
 * service, while the operation commands check a role permission and open modal dialogs.
 */
using ALMERO.FrontManage.AccountsView;
using ALMERO.FrontManage.ChildView;
using ALMERO.FrontManage.Model;
using ALMERO.Services;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.User;
using ALMERO.Common;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;
using log4net;
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using SocketBase;
using MELREVIO.Controls.CustomControls;
using static MELREVIO.Controls.NotificationShowMessage.NotificationShow;

namespace ALMERO.FrontManage.ViewModel
{
    /// <summary>
    /// Keeps a grouped view (ShowTableList) and a flat list (AllTableList) side by side; each
    /// in-place change edits both, so the counts and filters agree with what is shown.
    /// </summary>
    public class TableStateVM: BaseViewModel
    {
        /// <summary>
        /// 桌台状态参数（用来获取桌台状态的颜色）
        /// </summary>
        List<SysParaModel> paramList = new List<SysParaModel>();

        /// <summary>
        /// 存储界面上原始数据的集合（用于查询的搜索）
        /// </summary>
        ObservableCollection<ShowTableStateModel> ShowTableByAreaList = new ObservableCollection<ShowTableStateModel>();

        /// <summary>
        /// 当前餐厅区域的全部桌台列表
        /// </summary>
        ObservableCollection<TableStateModel> AllTableList;

        /// <summary>
        /// Serialises the message handlers: each refresh message gets a new thread, and this lock
        /// keeps two refreshes from editing the shared collections at the same time.
        /// </summary>
        Object locker = new Object();
        /// <summary>
        /// Starts the initial load before subscribing, and the default messenger holds the
        /// subscription for this instance.
        /// </summary>
        public TableStateVM()
        {
            Refresh();
            Messenger.Default.Register<NotificationMessage<List<RefreshTableState>>>(this, (nm) =>
            {
                // A thread per message keeps the handlers' service calls off the sender's thread;
                // the collection edits inside the handlers go through the dispatcher.
                Thread t1 = new Thread(new ThreadStart(() =>
                {
                    try
                    {
                        lock (locker)
                        {
                            // The notification text picks the handler: wipe refresh inserts the
                            // fetched wipe tables, wipe-clear refresh (true) removes the listed
                            // tables, and table refresh reloads the listed tables. Any other text
                            // is ignored.
                            switch (nm.Notification)
                            {
                                case "抹台刷新":
                                    RefreshWipe(((GenericMessage<List<RefreshTableState>>)nm).Content, false);
                                    break;
                                case "抹台清零刷新":
                                    RefreshWipe(((GenericMessage<List<RefreshTableState>>)nm).Content, true);
                                    break;
                                case "刷新桌台":
                                    RefreshTable(((GenericMessage<List<RefreshTableState>>)nm).Content);
                                    break;
                            }
                        }

                    }
                    catch (Exception e)
                    {
                        // Failures are logged and not rethrown, so a bad message does not end the
                        // process through an unhandled thread exception.
                        LogManager.GetLogger(typeof(TableStateVM)).Error("桌台刷新错误：" + e.Message, e);
                    }
                }));
                t1.Start();
            });
        }

        /// <summary>
        /// 数据初始化
        /// </summary>
        public void Refresh()
        {
            // Read synchronously on the calling thread. StatisticsTableState later takes the first
            // entry for each colour code, so this list must hold those codes before any tally is
            // built.
            paramList = ServiceConnect.FrontConnect.SearchSysParameterForList(new SysParaModel
            {
                HotelCode = User.GetSiteCode().HotelCode,
                SiteCode = User.GetSiteCode().SiteCode
            });

            // The T-ZTXS value sets ShowTableName: 1 gives false and 2 gives true, while any other
            // value or a missing entry leaves the flag as it was.
            if (paramList.Where(x => x.Code == "T-ZTXS").ToList().Count > 0)
            {
                var style = paramList.Where(x => x.Code == "T-ZTXS").First();
                if (style.FirstValue == "1")
                {
                    ShowTableName = false;
                }
                else if (style.FirstValue == "2")
                {
                    ShowTableName = true;
                }
            }

            // Set before the load starts so FreshCommand stays disabled until AddData clears the
            // flag.
            IsBusy = true;
            Task t1 = new Task(() =>
        {
            AddData();

        });
            t1.Start();

        }

        /// <summary>
        /// Fetches all tables, groups them by area into ShowTableByAreaList, shows that list, keeps
        /// the flat result in AllTableList, then calls Init. The fetch and the grouping run inside
        /// Dispatcher.Invoke, so they execute on the UI thread while the pool thread waits.
        /// </summary>
        private void AddData()
        {
            ThreadPool.QueueUserWorkItem((a) =>
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    ObservableCollection<TableStateModel> TableStateList = ServiceConnect.FrontConnect.SearchTableStateForList(new TableModel
                    {
                        HotelCode = User.GetSiteCode().HotelCode,
                        SiteCode = User.GetSiteCode().SiteCode
                    });
                    // Groups follow the order in which each area code first appears, and each
                    // title comes from the first table in its group. For example, tables in areas
                    // A, B, A give group A with two tables and group B with one.
                    foreach (var TableListByArea in TableStateList.GroupBy(x => x.TableAreaCode))
                    {
                        ShowTableStateModel showTableStateModel = new ShowTableStateModel();
                        showTableStateModel.Title = TableListByArea.First().AreaName;
                        showTableStateModel.TableList = TableListByArea.ToObservableCollection();
                        // Appends, so the list must start empty; FreshFunc clears it before
                        // loading again.
                        ShowTableByAreaList.Add(showTableStateModel);
                    }
                    // From here ShowTableList and ShowTableByAreaList are the same instance, and
                    // SearchMethod restores this list when the search text is blank.
                    ShowTableList = ShowTableByAreaList;
                    AllTableList = TableStateList;
                    IsBusy = false;
                }));
                // Runs after Invoke returns, so AllTableList is already set when the tallies are
                // built.
                Init();
            });
        }

        /// <summary>
        /// 刷新桌台
        /// </summary>
        /// <param name="tableList"></param>
        private void RefreshTable(List<RefreshTableState> tableList)
        {

            // A null or empty list has nothing to reload, and the code list built below needs at
            // least one entry.
            if (tableList == null || tableList.Count() == 0)
            {
                return;
            }

            string tableCode = null;
            // Builds a quoted, comma-separated code list for the InTableCode filter. Single quotes
            // are doubled and a null code counts as empty, so codes A1 and B'2 give 'A1','B''2'.
            tableList.Select(c => c.TableCode).ToList().ForEach(a =>
            {
                tableCode = tableCode + "'" + (a ?? string.Empty).Replace("'", "''") + "',";
            });
            tableCode = tableCode.TrimEnd(',');

            ObservableCollection<TableStateModel> tableState = new ObservableCollection<TableStateModel>();
            if (tableList.Count() > 0)
            {
                tableState = ServiceConnect.FrontConnect.SearchTableStateForList(new TableModel
                {
                    InTableCode = tableCode,
                    HotelCode = User.GetSiteCode().HotelCode,
                    SiteCode = User.GetSiteCode().SiteCode
                });
            }

            // Walks only the groups shown at the moment, so a listed table is replaced only where
            // it appears in one of them; a table filtered out of the view keeps its old entry in
            // AllTableList.
            foreach (var item in ShowTableList)
            {
                //添加桌台
                for (int j = 0; j < item.TableList.Count(); j++)
                {
                    for (int i = 0; i < tableList.Count; i++)
                    {
                        // On a match the old entry is removed from the group and from the flat
                        // list, the fetched entry is added to both, and both are re-sorted by
                        // TableNumber.OrderStringNo(). A code the service did not return ends up
                        // only removed.
                        if (tableList[i].TableCode == item.TableList[j].TableCode)
                        {

                            // Invoke is synchronous, so the loop index i captured by these lambdas
                            // still holds the matched value while they run.
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                item.TableList.Where(x => x.TableCode == tableList[i].TableCode).ToList().ForEach(table =>
                                {
                                    item.TableList.Remove(table);
                                });

                                AllTableList.ToList().ForEach(a =>
                                 {
                                     if (a.TableCode == tableList[i].TableCode)
                                     {
                                         AllTableList.Remove(a);
                                     }
                                 });

                                tableState.Where(x => x.TableCode == tableList[i].TableCode).ToList().ForEach(table =>
                                {
                                    item.TableList.Add(table);
                                    AllTableList.Add(table);
                                });

                                // Both collections are replaced by new sorted instances, and the
                                // outer loop reads the group's count again on each pass.
                                AllTableList = AllTableList.OrderBy(X => X.TableNumber.OrderStringNo()).ToObservableCollection();

                                item.TableList = item.TableList.OrderBy(a => a.TableNumber.OrderStringNo()).ToObservableCollection();
                            }));

                            // One match per shown table is enough, so the loop moves on to the
                            // next table.
                            break;
                        }
                    }
                }
            }
            // Rebuilds the tallies and filter lists from the updated flat list.
            Init();
        }

        /// <summary>
        /// Rebuilds, on the UI thread, the state tallies, the area checkboxes with their counts and
        /// the linked-table choices from AllTableList. Area checks are reset to unchecked, and the
        /// linked choice goes back to the leading All entry.
        /// </summary>
        private void Init()
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                StatisticsTableState(AllTableList);

                ObservableCollection<ShowTableInfoModel> AreaListShowList = new ObservableCollection<ShowTableInfoModel>();
                // Areas come from the system service, so an area with no tables still appears with
                // a count of 0, for example Hall(0).
                foreach (var item in ALMERO.Services.ServiceConnect.SysConnect.SearchTableAreaForList(new TableAreaModel
                {
                    HotelCode = User.GetSiteCode().HotelCode,
                    SiteCode = User.GetSiteCode().SiteCode
                }))
                {
                    var count = AllTableList.Where(x => x.TableAreaCode == item.AreaCode).Count();
                    AreaListShowList.Add(new ShowTableInfoModel() { Code = item.AreaCode, Title = item.AreaName + "(" + count + ")", IsChecked = false });
                }
                AreaList = AreaListShowList;

                ObservableCollection<ShowTableInfoModel> LinkTableListShowList = new ObservableCollection<ShowTableInfoModel>();

                // Gives one candidate for each distinct RelaCode among linked tables (IsLink 1).
                foreach (var item in AllTableList.Where(x => x.IsLink == 1).Select(y => y.RelaCode).Distinct().ToList())
                {
                    //获取关联桌台的拆台数组集
                    List<TableStateModel> LinkTableList = AllTableList.Where(x => x.RelaCode == item).ToList();

                    // A group is offered only if at least one of its tables has CheckoutState 0. A
                    // group of three tables with one at 0 is listed under its first table's number
                    // followed by (3台).
                    if (LinkTableList.Where(x => x.CheckoutState == 0).ToList().Count >= 1)//及tableListCount长度>=1，表示这个关联号为空闲状态
                    {
                        LinkTableListShowList.Add(new ShowTableInfoModel() { Code = item, Title = "桌台" + LinkTableList.First().TableNumber + " (" + LinkTableList.Count + "台)" });
                    }
                }

                //添加[全部]
                LinkTableListShowList.Insert(0, new ShowTableInfoModel() { Title = "全部 (" + LinkTableListShowList.Count() + "个)" });
                // The leading All entry has no Code, which GetTableByType reads as no linked-table
                // filter. Its title counts the listed groups, not the tables.
                LinkTableList = LinkTableListShowList;

                // Selecting All here means the first filter after a rebuild applies no
                // linked-table filter.
                SelectedLinkTable = LinkTableList.First();
            }));

        }

        /// <summary>
        /// 获取所有桌台的状态个数
        /// </summary>
        /// <param name="TableList"></param>
        /// <returns></returns>
        private void StatisticsTableState(ObservableCollection<TableStateModel> TableList)
        { //全部
          //空台[0]
            int count0 = TableList.Where(x => x.ShowTableState == 0).Count();
            //开台[1]
            int count1 = TableList.Where(x => x.ShowTableState == 1).Count();
            //预订[2]
            int count2 = TableList.Where(x => x.ShowTableState == 2).Count();
            //脏台[3]
            int count3 = TableList.Where(x => x.ShowTableState == 3).Count();

            // Entries run all, empty, open, dirty, reserved, so state 3 comes before state 2. The
            // all entry's TableState is null, which GetTableByType treats as no state filter. Each
            // colour is the first parameter with its code, and First throws if that code is
            // missing from paramList.
            ObservableCollection<TableStateTypeModel> tableTypeList = new ObservableCollection<TableStateTypeModel>()
            {
                new TableStateTypeModel(){TableStateTitle=("全部("+TableList.Count+")"),TableState=null,Color="#FF31859B"},
                new TableStateTypeModel(){TableStateTitle=("空台("+count0+")"),TableState=0,Color=paramList.Where(x=>x.Code== "T-NT").First().FirstValue},
                new TableStateTypeModel(){TableStateTitle=("开台("+count1+")"),TableState=1,Color=paramList.Where(x=>x.Code== "T-KT").First().FirstValue },
                new TableStateTypeModel(){TableStateTitle=("脏台("+count3+")"),TableState=3,Color=paramList.Where(x=>x.Code== "T-ZT").First().FirstValue },
                new TableStateTypeModel(){TableStateTitle=("预订("+count2+")"),TableState=2,Color=paramList.Where(x=>x.Code== "T-YDT").First().FirstValue },
            };
            TableStateTypeList = tableTypeList;
        }

        /// <summary>
        /// 通过筛选区域/桌台查询桌台
        /// </summary>
        public void GetTableByType()
        {
            //桌台状态
            short? state = TableStateTypeItem.TableState;
            //关联桌台筛选
            string relaCode = SelectedLinkTable.Code;
            //区域筛选
            List<string> checkedAreaList = AreaList.Where(x=>x.IsChecked==true).Select(y=>y.Code).Distinct().ToList();
            ObservableCollection<ShowTableStateModel> _TableStateList = new ObservableCollection<ShowTableStateModel>();
            // Filtering starts from a copy of the flat list and narrows it in order: state, then
            // linked group, then checked areas.
            List<TableStateModel> statelist = AllTableList.ToList<TableStateModel>();
            if (state!=null)
            {
              statelist= statelist.Where(x => x.ShowTableState == state).ToList();
            }
            // A null code, as on the All entry, skips this filter.
            if (relaCode!=null)
            {
                statelist = statelist.Where(x => x.RelaCode == relaCode).ToList();
            }
            // With no area checked, every area passes. Otherwise tables are collected area by area
            // in checked order, so with B and A checked, B's tables and B's group come first.
            if (checkedAreaList.Any())
            {
                List<TableStateModel> tables = new List<TableStateModel>();
                foreach (var item in checkedAreaList)
                {
                    statelist.Where(x => x.TableAreaCode == item).ToList().ForEach(y=> {
                        tables.Add(y);
                    });                   
                }
                statelist = tables;
            }
            // The tallies now describe the filtered set, so the all entry shows the filtered
            // count.
            StatisticsTableState(statelist.ToObservableCollection());
            foreach (var TableListByArea in statelist.GroupBy(x => x.TableAreaCode))
            {
                ShowTableStateModel showTableStateModel = new ShowTableStateModel();
                showTableStateModel.Title = TableListByArea.First().AreaName;
                showTableStateModel.TableList = TableListByArea.ToObservableCollection();
                _TableStateList.Add(showTableStateModel);
            }
            // Replacing ShowTableList leaves ShowTableByAreaList untouched, so search can fall
            // back to it.
            ShowTableList = _TableStateList;
        }



        /// <summary>
        /// 抹台刷新
        /// </summary>
        /// <param name="tableList"></param>
        private void RefreshWipe(List<RefreshTableState> tableList, bool isDelete)
        {
            // Builds the same quoted code list as RefreshTable for the service lookup.
            string tableCode = null;
            tableList.Select(c => c.TableCode).ToList().ForEach(a =>
            {
                tableCode = tableCode + "'" + (a ?? string.Empty).Replace("'", "''") + "',";
            });
            tableCode = tableCode.TrimEnd(',');

            ObservableCollection<TableStateModel> tableState = new ObservableCollection<TableStateModel>();
            if (tableList.Count() > 0)
            {
                tableState = ServiceConnect.FrontConnect.SearchTableStateForList(new TableModel
                {
                    InTableCode = tableCode,
                    HotelCode = User.GetSiteCode().HotelCode,
                    SiteCode = User.GetSiteCode().SiteCode
                });
            }
            // When not deleting, each fetched wipe table (IsWipe 1) is inserted after its origin
            // table and any wipe tables already split from it.
            if (!isDelete)
            {
                foreach (var item in ShowTableList)
                {
                    //添加桌台
                    for (int j = 0; j < item.TableList.Count(); j++)
                    {
                        for (int i = 0; i < tableState.Count; i++)
                        {
                            string originTableCode = item.TableList[j].TableCode;
                            TableStateModel orginTableStateModel = new TableStateModel();
                            // A wipe table's origin is the table numbered with the part before the
                            // first '-', so 12-2 maps to table 12. For any other row, the shown
                            // table's own code is compared, so the test below matches at once.
                            if (tableState[i].IsWipe == 1)
                            {
                                orginTableStateModel = GetOriginTable(tableState[i].TableNumber);
                                originTableCode = orginTableStateModel.TableCode;
                            }

                            if (item.TableList[j].TableCode == originTableCode)
                            {
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    if (tableState[i].IsWipe == 1)
                                    {
                                        // count is the number of tables numbered with the origin's
                                        // number plus a dash. With origin 12 at index 3 and 12-1
                                        // at index 4, count is 1 and 12-2 goes to index 5; this
                                        // relies on earlier wipe tables sitting right after the
                                        // origin.
                                        int count = AllTableList.Where(x => x.TableNumber.StartsWith(orginTableStateModel.TableNumber + "-")).Count();
                                        item.TableList.Insert(j + count + 1, tableState[i]);
                                        // Applies the same offset in the flat list, counted from
                                        // the origin's position there.
                                        for (int a = 0; a < AllTableList.Count; a++)
                                        {
                                            if (AllTableList[a].TableCode == originTableCode)
                                            {
                                                AllTableList.Insert(a + count + 1, tableState[i]);
                                            }
                                        }
                                    }
                                }));

                                // Only the first fetched row that matches is handled for each
                                // shown table.
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                try
                {
                    // Clear mode removes every shown table whose code is listed, from its group
                    // and from the flat list, without using the fetched data.
                    foreach (var item in ShowTableList)
                    {
                        // Iterates a snapshot because the group is changed inside the loop.
                        foreach (var table in item.TableList.ToList())
                        {
                            if (tableList.Any(x => x.TableCode == table.TableCode))
                            {
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    item.TableList.Remove(table);
                                    AllTableList.ToList().ForEach(a =>
                                    {
                                        if (a.TableCode == table.TableCode)
                                        {
                                            AllTableList.Remove(a);
                                        }
                                    });
                                }));
                            }
                        }
                    }
                }
                catch (Exception e)
                {

                    throw;
                }
            }
            // Rebuilds the tallies and filter lists once all inserts or removals are done.
            Init();
        }

        /// <summary>
        /// Returns the table numbered with the part before the first '-', and a number without a
        /// dash maps to itself. Single throws if no table, or more than one table, has that number.
        /// </summary>
        private TableStateModel GetOriginTable(string tableNum)
        {
            return AllTableList.Single(x => x.TableNumber == tableNum.Split('-')[0]);
        }

        #region 操作

        /// <summary>
        /// Created on first read and reused afterwards, like the other cached commands in this
        /// region.
        /// </summary>
        public RelayCommand _CheckAreaCom;
        /// <summary>
        /// 分区查询
        /// </summary>
        public ICommand CheckAreaCommand
        {
            get
            {
                return _CheckAreaCom ?? (_CheckAreaCom = new RelayCommand(para =>
                {
                    CheckAreaMerhod();
                }));
            }
        }
        /// <summary>
        /// Reapplies all three filters whenever an area box is toggled.
        /// </summary>
        private void CheckAreaMerhod()
        {
            GetTableByType();
        }
        /// <summary>
        /// 桌台点击事件
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand<object> ClickTableComm
        {
            // Builds a new command object on every read, unlike the cached commands.
            get { return new GalaSoft.MvvmLight.Command.RelayCommand<object>(ClickTableMethod); }
        }

        /// <summary>
        /// Opens a modal dialog chosen by the clicked table's ShowTableState: 0 opens OpenTabView
        /// in OpenTabType mode, 1 opens AccountsOrderView for its order, 2 opens OpenTabView in
        /// OrderType mode, and 3 opens ClearTable. Other states do nothing. The argument must be a
        /// TableStateModel, and for state 1 IsLink must have a value, since Value throws on null.
        /// </summary>
        private void ClickTableMethod(object o)
        {

            var TableInfo = o as TableStateModel;
            switch (TableInfo.ShowTableState)
            {
                case 0:
                    Window view = new OpenTabView(TableInfo, (int)OpenTabView.viewtype.OpenTabType);
                    view.Owner = Application.Current.MainWindow;
                    var dr = view.ShowDialog();
                    break;
                case 1:
                    Window accountsview = new AccountsOrderView(TableInfo.OrderNo, TableInfo.RelaCode, TableInfo.IsLink.Value, 1, 0);
                    accountsview.Owner = Application.Current.MainWindow;
                    accountsview.ShowDialog();
                    break;
                case 2:
                    Window oview = new OpenTabView(TableInfo, (int)OpenTabView.viewtype.OrderType);
                    oview.Owner = Application.Current.MainWindow;
                    var drr = oview.ShowDialog();
                    break;
                case 3:
                    Window cleardineview = new ClearTable(TableInfo);
                    cleardineview.Owner = Application.Current.MainWindow;
                    cleardineview.ShowDialog();
                    break;
            }
        }

        /// <summary>
        /// 桌台搜索
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand<object> SearchComm
        {
            get { return new GalaSoft.MvvmLight.Command.RelayCommand<object>(SearchMethod); }
        }
        /// <summary>
        /// Keeps tables whose name or number begins with the text, using StartsWith without a
        /// comparison argument, which compares by the current culture. It starts from AllTableList,
        /// so it ignores the state, area and linked filters. Blank or whitespace text restores the
        /// unfiltered grouping.
        /// </summary>
        public void SearchMethod(object obj)
        {
            string searchTxt = obj as string;
            if (!string.IsNullOrWhiteSpace(searchTxt))
            {
                ObservableCollection<ShowTableStateModel> _TableStateList = new ObservableCollection<ShowTableStateModel>();
                foreach (var TableListByArea in AllTableList.Where(x => x.TableName.StartsWith(searchTxt) || x.TableNumber.StartsWith(searchTxt)).ToList().GroupBy(x => x.TableAreaCode))
                {
                    ShowTableStateModel showTableStateModel = new ShowTableStateModel();
                    showTableStateModel.Title = TableListByArea.First().AreaName;
                    showTableStateModel.TableList = TableListByArea.ToObservableCollection();
                    _TableStateList.Add(showTableStateModel);
                }
                ShowTableList = _TableStateList;
            }
            else
            {
                ShowTableList = ShowTableByAreaList;
            }

        }
        public RelayCommand _TransferComm;
        /// <summary>
        /// 转台
        /// </summary>
        public ICommand TransferComm
        {
            get
            {
                return _TransferComm ?? (_TransferComm = new RelayCommand(para =>
                {
                    transferMethods();
                }));
            }
        }
        /// <summary>
        /// Each table operation checks one role permission and warns and stops if the permission is
        /// missing; otherwise it opens its dialog modally over the main window.
        /// </summary>
        private void transferMethods()
        {
            if (User.VerifyRolePerm(ALMERO.Common.Constants.CYTSQX0004) == false)
            {
                ShowWarningBox("该用户没有转台权限！");
                return;
            }
            Window view = new TransferTable();
            view.Owner = Application.Current.MainWindow;
            view.ShowDialog();
        }

        public RelayCommand _MergeComm;
        /// <summary>
        /// 并台
        /// </summary>
        public ICommand MergeComm
        {
            get
            {
                return _MergeComm ?? (_MergeComm = new RelayCommand(para =>
                {
                    mergeMethods();
                }));
            }
        }
        private void mergeMethods()
        {
            if (User.VerifyRolePerm(Constants.CYTSQX0005) == false)
            {
                ShowWarningBox("该用户没有并台权限！");
                return;
            }
            Window view = new MergeTable();
            view.Owner = Application.Current.MainWindow;
            view.ShowDialog();
        }

        public RelayCommand _UnionComm;
        /// <summary>
        /// 联台
        /// </summary>
        public ICommand UnionComm
        {
            get
            {
                return _UnionComm ?? (_UnionComm = new RelayCommand(para =>
                {
                    unoinMethods();
                }));
            }
        }
        private void unoinMethods()
        {
            if (User.VerifyRolePerm(Constants.CYTSQX0006) == false)
            {
                ShowWarningBox("该用户没有联台权限！");
                return;
            }
            Window view = new UnionTable();
            view.Owner = Application.Current.MainWindow;
            view.ShowDialog();
        }

        public RelayCommand _WipeComm;
        /// <summary>
        /// 抹台
        /// </summary>
        public ICommand WipeComm
        {
            get
            {
                return _WipeComm ?? (_WipeComm = new RelayCommand(para =>
                {
                    wipeMethods();
                }));
            }
        }

        private void wipeMethods()
        {
            if (User.VerifyRolePerm(Constants.CYTSQX0050) == false)
            {
                ShowWarningBox("该用户没有抹台权限！");
                return;
            }
            Window view = new WipeTable();
            view.Owner = Application.Current.MainWindow;
            view.ShowDialog();
        }
        public RelayCommand _ClearWipeComm;
        /// <summary>
        /// 抹台清零
        /// </summary>
        public ICommand ClearWipeComm
        {
            get
            {
                return _ClearWipeComm ?? (_ClearWipeComm = new RelayCommand(para =>
                {
                    ClearWipeMethods();
                }));
            }
        }

        private void ClearWipeMethods()
        {
            if (User.VerifyRolePerm(Constants.CYTSQX0051) == false)
            {
                ShowWarningBox("该用户没有抹台清零权限！");
                return;
            }
            DelWipeHandle();
        }

        /// <summary>
        /// Asks for confirmation, asks the system service to delete wipe tables for this user and
        /// site, and passes the returned codes to MessageEx.RefreshWipeClaerState.
        /// </summary>
        public void DelWipeHandle()
        {

            if (UMessageBox.Show(Constants.TOOLTIPTITLE, "是否执行抹台清零操作？") == true)
            {
                List<RefreshTableState> refreshTableStateList = new List<RefreshTableState>();
                var tables = ServiceConnect.SysConnect.DeleteWipeTable(new UserParamterModel
                {
                    UserId = User.GetUser().UserId,
                    HotelCode = User.GetUser().HotelCode,
                    SiteCode = User.GetSiteCode().SiteCode
                });
                // An empty result means nothing was cleared and is reported as a warning.
                if (tables.Count > 0)
                {
                    foreach (var table in tables)
                    {
                        refreshTableStateList.Add(new RefreshTableState() { TableCode = table.TableCode });
                        // The growing list is sent after each addition, so three returned tables
                        // give three calls carrying one, two and three codes.
                        MessageEx.RefreshWipeClaerState(refreshTableStateList);
                    }
                    ShowSuccessBox(Constants.SUCCESS);
                }
                else
                    ShowWarningBox("抹台清零失败，不存在空闲抹台");
            }

        }

        public RelayCommand _WeighCommand;
        /// <summary>
        /// 称重服务
        /// </summary>
        public ICommand WeighCommand
        {
            get
            {
                return _WeighCommand ?? (_WeighCommand = new RelayCommand(para =>
                {
                    WeighMethods();
                }));
            }
        }
        /// <summary>
        /// Opens the weighing dialog without a permission check, unlike the table operations.
        /// </summary>
        public void WeighMethods()
        {
            Window view = new WeighDishView();
            view.Owner = Application.Current.MainWindow;
            view.ShowDialog();
        }
        #endregion
        #region 刷新

        private ICommand _freshCommand;
        public ICommand FreshCommand
        {
            get
            {
                // CanExecute is false while IsBusy, so a reload cannot start until AddData has
                // finished grouping.
                return _freshCommand ?? (_freshCommand = new RelayCommand(p => this.FreshFunc(), p => !this.IsBusy));
            }
        }
        private void FreshFunc()
        {
            this.IsBusy = true;

            // Clears everything before reloading because AddData appends to ShowTableByAreaList.
            // ShowTableList may be that same instance, and clearing it twice does no harm.
            AllTableList.Clear();
            ShowTableList.Clear();
            ShowTableByAreaList.Clear();
            AreaList.Clear();
            LinkTableList.Clear();
            // The setter ignores null, so the old selection stays until Init selects the new All
            // entry.
            SelectedLinkTable = null;
            TableStateTypeList.Clear();
            // After this, reading TableStateTypeItem gives a fresh empty item.
            TableStateTypeItem = null;

            Refresh();
        }



        private bool _IsBusy;
        /// <summary>
        /// 刷新标识
        /// </summary>
        public bool IsBusy
        {
            get { return _IsBusy; }
            set
            {
                // Raises change notification only when the value actually changes.
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    RaisePropertyChanged("IsBusy");
                }
            }
        }
        #endregion

        #region  属性绑定



        private bool _showTableName;
        /// <summary>
        /// 台号
        /// </summary>
        public bool ShowTableName
        {
            get { return this._showTableName; }
            set
            {
                this._showTableName = value;
                RaisePropertyChanged("ShowTableName");
            }
        }

        /// <summary>
        /// 显示的桌台列表
        /// </summary>
        private ObservableCollection<ShowTableStateModel> _TableStateList = new ObservableCollection<ShowTableStateModel>();
        /// <summary>
        /// The bound list of area groups. Filter and search replace it whole, while the refresh
        /// handlers edit it in place.
        /// </summary>
        public ObservableCollection<ShowTableStateModel> ShowTableList
        {
            get { return _TableStateList; }
            set
            {
                _TableStateList = value;
                RaisePropertyChanged("ShowTableList");
            }
        }

        /// <summary>
        /// 餐厅区域
        /// </summary>
        private ObservableCollection<ShowTableInfoModel> _AreaList = new ObservableCollection<ShowTableInfoModel>();
        public ObservableCollection<ShowTableInfoModel> AreaList
        {
            get { return _AreaList; }
            set
            {
                _AreaList = value;
                RaisePropertyChanged("AreaList");
            }
        }

        /// <summary>
        /// Starts as an item with no Code, so a filter run before Init applies no linked-table
        /// filter.
        /// </summary>
        private ShowTableInfoModel _SelectedLinkTable = new ShowTableInfoModel();
        public ShowTableInfoModel SelectedLinkTable
        {
            get { return _SelectedLinkTable; }

            set
            {
                // Null assignments, such as the one from FreshFunc or a cleared selection in the
                // view, are ignored.
                if (value != null)
                {
                    this._SelectedLinkTable = value;
                    RaisePropertyChanged("SelectedLinkTable");
                }
            }
        }

        /// <summary>
        /// 关联桌台
        /// </summary>
        private ObservableCollection<ShowTableInfoModel> _LinkTableList = new ObservableCollection<ShowTableInfoModel>();
        public ObservableCollection<ShowTableInfoModel> LinkTableList
        {
            get { return _LinkTableList; }
            set
            {
                _LinkTableList = value;
                RaisePropertyChanged("LinkTableList");
            }
        }

        private TableStateTypeModel _TableStateTypeItem;
        /// <summary>
        /// 桌台筛选
        /// </summary>
        public TableStateTypeModel TableStateTypeItem
        {
            // Never returns null: an empty item is created on first read, or after the field is
            // set to null.
            get { return _TableStateTypeItem ?? (_TableStateTypeItem = new TableStateTypeModel()); }
            set
            {

                _TableStateTypeItem = value;
                RaisePropertyChanged("TableStateTypeItem");
            }
        }

        private ObservableCollection<TableStateTypeModel> _tableStateTypeList;
        public ObservableCollection<TableStateTypeModel> TableStateTypeList
        {
            // Created on first read, so callers such as FreshFunc can clear it before any tally
            // exists.
            get { return _tableStateTypeList ?? (_tableStateTypeList = new ObservableCollection<TableStateTypeModel>()); }
            set
            {
                _tableStateTypeList = value;
                RaisePropertyChanged("TableStateTypeList");
            }
        }
        #endregion
    }
}
