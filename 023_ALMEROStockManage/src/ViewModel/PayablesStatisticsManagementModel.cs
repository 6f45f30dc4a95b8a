/*
 * Shows a paged list of payables for the current hotel, filtered by date range, supplier name, a
 * supplier-category tree node and a show-zero flag. The constructor sets the default range and
 * builds the category tree with an extra all-node on top. It selects that node, then runs the
 * first query. Changing ShowZero, picking a tree node, running the query command and closing the
 * payment dialog each query again on the current page. Query makes its service call on a started
 * Task, sets IsUIBusy while it runs and replaces Items with the returned page.
 */
using ALMERO.StockManage.ServiceConnect;
using GalaSoft.MvvmLight.Command;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.BaseModel;
using StockModels.ModelSet;
using StockModels.PageSplit;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace ALMERO.StockManage.ViewModel
{
    /// <summary>
    /// 应付单统计管理
    /// </summary>
    public class PayablesStatisticsManagementModel : BaseViewModel
    {
        #region 字段
        private ICommand _commandPay;
        private ICommand _commandQuery;
        private ICommand _commandSetSelectedItem;
        private ICommand _commandViewDetail;
        private bool _isUIBusy;
        private bool _showZero;
        private string _supplier;
        private System.DateTime _endDate;
        private System.DateTime _beginDate;
        private Page<PayablesItem> _items;
        private List<TreeNode> _treeViewList;
        private TreeNode _selectedTreeNode;
        #endregion

        public PayablesStatisticsManagementModel()
        {
            //初始化
            EndDate = System.DateTime.Now.Date.AddDays(1);
            // The default range runs from the first day of the current month to the midnight that
            // starts tomorrow, so the end bound covers the whole of today.
            BeginDate = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, 1);
            // FreshCategory must run before the first query because Query reads
            // SelectedTreeNode.Code.
            FreshCategory();
            QueryFunc();
        }

        #region 属性
        /// <summary>
        /// 开始日期
        /// </summary>
        public System.DateTime BeginDate
        {
            get => _beginDate;
            set
            {
                _beginDate = value;
                this.RaisePropertyChanged("BeginDate");
            }
        }
        /// <summary>
        /// 截止日期
        /// </summary>
        public System.DateTime EndDate
        {
            get => _endDate;
            set
            {
                _endDate = value;
                this.RaisePropertyChanged("EndDate");
            }
        }
        /// <summary>
        /// 供应商
        /// </summary>
        public string Supplier
        {
            get => _supplier;
            set
            {
                _supplier = value;
                this.RaisePropertyChanged("Supplier");
            }
        }
        /// <summary>
        /// 显示0
        /// </summary>
        public bool ShowZero
        {
            get => _showZero;
            set
            {
                _showZero = value;
                this.RaisePropertyChanged("ShowZero");
                // Every assignment re-runs the query at once, even one that sets the same value
                // again.
                QueryFunc();

            }
        }
        /// <summary>
        /// 界面是否正忙
        /// </summary>
        public bool IsUIBusy
        {
            get => _isUIBusy;
            set
            {
                _isUIBusy = value;
                this.RaisePropertyChanged("IsUIBusy");
            }
        }
        /// <summary>
        /// 数据列表
        /// </summary>
        public Page<PayablesItem> Items
        {
            get => _items;
            set
            {
                _items = value;
                this.RaisePropertyChanged("Items");
            }
        }
        /// <summary>
        /// 节点
        /// </summary>
        public List<TreeNode> TreeViewList
        {
            get => _treeViewList;
            set
            {
                _treeViewList = value;
                this.RaisePropertyChanged("TreeViewList");
            }
        }
        /// <summary>
        /// 选中的节点
        /// </summary>
        public TreeNode SelectedTreeNode
        {
            get => _selectedTreeNode;
            set
            {
                _selectedTreeNode = value;
                this.RaisePropertyChanged("SelectedTreeNode");
            }
        }
        #endregion

        /// <summary>
        /// Node of the supplier-category tree; List holds the child nodes and Code is what Query
        /// sends as the supplier code filter.
        /// </summary>
        public class TreeNode
        {
            public TreeNode()
            {
                List = new List<TreeNode>();
            }
            public List<TreeNode> List { get; set; }
            public string Name { get; set; }
            public string Code { get; set; }
            public short Type { get; set; }
        }

        #region 命令
        public ICommand CommandPay => _commandPay ?? (_commandPay = new RelayCommand<PayablesItem>(PayFunc));
        private void ViewDetailFunc(PayablesItem item)
        {
            Window view = new ChildWindow.InStockDetailsView(item);
            view.Owner = Application.Current.MainWindow;
            view.ShowDialog();
        }
        /// <summary>
        /// ShowDialog blocks until the payment window closes, and the list is then queried again so
        /// the page is reloaded after any registration.
        /// </summary>
        private void PayFunc(PayablesItem model)
        {
            Window view = new ChildWindow.PaymentRegisterView(model.PayablesCode);
            view.Owner = Application.Current.MainWindow;
            view.ShowDialog();
            QueryFunc();
        }

        public ICommand CommandQuery => _commandQuery ?? (_commandQuery = new GalaSoft.MvvmLight.Command.RelayCommand(QueryFunc));
        private void QueryFunc()
        {
            // Stays on the page index of the loaded page when there is one, else asks for page 1.
            Query(Items?.pageUtil.PageIndex ?? 1);
        }

        public ICommand CommandSetSelectedItem => _commandSetSelectedItem ?? (_commandSetSelectedItem = new RelayCommand<TreeNode>(SetSelectedItemFunc));
        private void SetSelectedItemFunc(TreeNode item)
        {
            // A null node, e.g. from a cleared selection, is ignored and no query runs.
            if (item == null) return;
            SelectedTreeNode = item;
            QueryFunc();
        }

        public ICommand CommandViewDetail => _commandViewDetail ?? (_commandViewDetail = new RelayCommand<PayablesItem>(ViewDetailFunc));
        #endregion

        #region 数据查询
        /// <summary>
        /// 数据查询
        /// </summary>
        /// <param name="pageindex"></param>
        /// <returns></returns>
        public Task Query(int pageindex)
        {
            #region
            // The task is created unstarted and started below, so the Task handed back is already
            // running; the callers in this class do not wait for it.
            Task task = new Task(() =>
            {
                IsUIBusy = true;
                try
                {
                    //调用数据访问层执行分页查询
                    var data = StockConnect.SearchPayableForPage(new PayablesItem
                    {
                        SupplierName = Supplier,
                        BeginTime = BeginDate,
                        EndTime = EndDate,
                        ShowZero = ShowZero,
                        SupplierCode = SelectedTreeNode.Code,
                        HotelCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode
                    }, new PageUtil(1)
                    {
                        PageIndex = pageindex,
                        Pagesize = StockConstants.PageSize
                    });

                    Items = data;
                }
                catch (System.Exception ex)
                {
                    // Errors go to a message box invoked through the application dispatcher; the
                    // null-conditional skips it when there is no current application.
                    Application.Current?.Dispatcher.Invoke(() => MessageBox.Show(ex.Message));
                }
                finally
                {
                    // Cleared in finally so the busy flag drops on success and on error alike.
                    IsUIBusy = false;
                }
            });
            task.Start();
            return task;
            #endregion
        }

        /// <summary>
        /// 刷新供应商分类
        /// </summary>
        private void FreshCategory()
        {
            TreeViewList = BuildTree(StockConnect.SearchSupplierCategoryTreeNodes(new StockModels.ModelSet.SupplierCategoryModel { HotelCode = StockUsers.GetStockUser().HotelCode, WithDetails = true }));
            // Selects the all-node, which is always first, so the first query sends its null Code.
            SelectedTreeNode = TreeViewList.FirstOrDefault();
        }

        /// <summary>
        /// Builds the tree from a flat list: items are sorted by Level so a parent is registered in
        /// dicData before its children, and each child is attached to the node stored under its
        /// ParentCode. E.g. A at level 0 and B at level 1 with parent A give All, then A under it,
        /// then B under A. An item whose parent code was never registered is dropped, and a
        /// repeated code replaces the earlier dictionary entry, so later children attach to the
        /// newer node.
        /// </summary>
        private List<TreeNode> BuildTree(IList<SupplierCategoryModel> models)
        {
            List<TreeNode> rootNodes = new List<TreeNode>();
            var group0 = new TreeNode()
            {
                Code = null,
                Name = "全部"
            };
            rootNodes.Add(group0);
            if (models != null && models.Any())
            {
                Dictionary<string, TreeNode> dicData = new Dictionary<string, TreeNode>();
                // ToList makes a new list, so the RemoveAt calls below consume this copy and not
                // the caller's list; OrderBy keeps the input order among equal levels.
                models = models.OrderBy(x => x.Level).ToList();
                while (models.Count > 0)
                {
                    var item = models[0];
                    // A null NodeType becomes 0.
                    TreeNode node = new TreeNode() { Code = item.Code, Name = item.Name, Type = item.NodeType ?? 0 };
                    dicData[item.Code] = node;
                    if (item.Level == 0)
                    {
                        //Level为0的节点肯定是根节点
                        group0.List.Add(node);
                    }
                    else
                    {
                        if (dicData.ContainsKey(item.ParentCode))
                        {
                            dicData[item.ParentCode].List.Add(node);
                        }
                    }
                    models.RemoveAt(0);
                }
            }
            return rootNodes;
        }
        #endregion
    }
}
