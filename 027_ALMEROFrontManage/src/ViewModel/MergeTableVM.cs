/*
 * Drives a window that merges the orders of one or more tables into a target table's order. The
 * user picks tables through a child dialog, which fills YUOrderList. The confirm command runs
 * Validate, then LogicVerify, which checks the target's order type against the merging orders and
 * may ask the user to confirm. Only then does FrontConnect.SaveMergeTable perform the merge. On
 * success it asks for every involved table's state to be refreshed and sends a message to close
 * the window; then, depending on two site parameters, it sends a kitchen print for the target
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight;
using System.Windows.Input;
using MELREVIO.Shared.BaseModel;
using ALMERO.Services.ServiceConnect;
using System.Collections.ObjectModel;
using ALMERO.SvcModel.User;
using ALMERO.SvcModel.Dining;
using ALMERO.Common;
using ALMERO.FrontPrint;
using MELREVIO.Shared.Utils;
using SocketBase;

namespace ALMERO.FrontManage.ViewModel
{
    /// <summary>
    /// 并台窗口
    /// </summary>
    public class MergeTableVM : BaseViewModel
    {
        /// <summary>
        /// Holds every order picked across all SelectTable calls; YUOrderList is rebuilt from this
        /// list after each pick, so changes made only to YUOrderList are replaced on the next pick.
        /// </summary>
        public List<ALMERO.SvcModel.User.YUOrder> listOrder = new List<ALMERO.SvcModel.User.YUOrder>();
        public MergeTableVM()
        {
            IsEnable = false;
            // Target candidates are loaded once, filtered on the current TargetTable,
            // CheckoutState and IsUndoCheckout both 0, and the user's hotel and site codes.
            OrderTargList = FrontConnect.SearchOrderAndTableForList(new ALMERO.SvcModel.User.YUOrder()
            {
                TableNumber = TargetTable,
                CheckoutState = 0,
                IsUndoCheckout = 0,
                HotelCode = User.GetSiteCode().HotelCode,
                SiteCode = User.GetSiteCode().SiteCode
            });
        }

        #region 401 并台入腿
        /// <summary>
        /// Runs the merge only when both the input check and the type check pass, then saves,
        /// refreshes table states, closes the window and optionally sends a kitchen print.
        /// </summary>
        private void MergeTableTable()
        {
            if (Validate())
            {
                try
                {
                    // LogicVerify shows its own warning or confirmation before returning "NO", so
                    // this branch returns silently.
                    if (LogicVerify().Equals("OK"))
                    {
                        //1、检查并入台各单子类型信息
                        //2、追加并入台入目标台
                        //3、修改并入台桌台状态 -空台
                        string strResult = "";
                        // targOrder is the same object as OrderTargItem, so setting Modifier and
                        // the codes here also changes the bound target item.
                        var targOrder = OrderTargItem;
                        targOrder.Modifier = User.GetUser().UserId;
                        targOrder.HotelCode = User.GetSiteCode().HotelCode;
                        targOrder.SiteCode = User.GetSiteCode().SiteCode;
                        // Operation record sent with the merge, carrying the operator, host IP,
                        // host name and site code.
                        YUOperation optModel = new YUOperation 
                        {
                             OperationType="并台",
                             Creater=User.GetUser().UserId,
                             Ip=User.GetHostIp(),
                             Computer=User.GetHostName(),
                             SideCode=User.GetSiteCode().SiteCode
                        };
                        // The server answers with plain text: "成功" is success, "失败" is failure,
                        // and any other text is shown to the user as a warning.
                        strResult = FrontConnect.SaveMergeTable(targOrder, YUOrderList.ToList(), optModel);
                        if (strResult == "成功")
                        {
                            List<string> AreaCodes = new List<string>();
                            List<string> Tables = new List<string>();
                            List<RefreshTableState> state = new List<RefreshTableState>();
                            // The target table is refreshed along with each merged table, since
                            // all their states change together.
                            state.Add(new RefreshTableState { TableCode = targOrder.TableCode });

                            foreach(var item in YUOrderList)
                            {
                                AreaCodes.Add(item.AreaCode);
                                // Labels in the form number(name) are collected here and later
                                // become the kitchen print's merged-table list.
                                Tables.Add(item.TableNumber + "(" + item.TableName + ")");
                                state.Add(new RefreshTableState { TableCode = item.TableCode });
                            }
                            MessageEx.RefreshTableState(state);
                            MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowSuccessBox(strResult);
                            // The window is closed and tables refreshed before any kitchen print,
                            // so a print problem never undoes a saved merge.
                            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<string>("CloseMergeTable");

                            // A site without the P_QYCD parameter counts as not "0".
                            if (FrontConnect.SearchSysParameterForList(new ALMERO.SvcModel.Dining.SysParaModel
                            {
                                Code = "P_QYCD",
                                HotelCode = User.GetSiteCode().HotelCode,
                                SiteCode = User.GetSiteCode().SiteCode
                            }).FirstOrDefault()?.FirstValue == "0")
                            {
                                //不启用厨单则返回
                                return;
                            }
                            //启用厨单，检查是否启用产品打印   是否打印厨打
                            var syspara = SysConnect.SearchSysParameter(new SysParaModel()
                            {
                                Code = "DY-ZTBT",
                                SiteCode = User.GetSiteCode().SiteCode,
                                HotelCode = User.GetSiteCode().HotelCode
                            }).ToList();
                            // Single requires exactly one DY-ZTBT row; with no row nothing is
                            // printed, and with several it throws, which the outer catch rethrows.
                            if (syspara.Any() && syspara.Single().FirstValue == "1")
                            {
                                //启用产品厨打
                                try
                                {
                                    targOrder.MegerTableList = Tables.ToList();
                                    // Passes an empty dish list, so the print carries the target
                                    // order and its merged-table labels rather than dishes; a
                                    // failure here only shows a warning.
                                    FrontConnect.KitchenPrint(targOrder, new List<YUOrderDishes>(), new List<int> { 8 }, null, false);
                                }
                                catch (Exception ex)
                                {
                                    MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox(ex.Message);
                                }
                            }
                        }
                        else if (strResult == "失败")
                        {
                            MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowErrorBox(strResult);
                        }
                        else
                        {
                            MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox(strResult);
                        }

                    }
                    else
                    {
                        return;
                    }
                }
                catch (Exception)
                {
                    // Rethrows unchanged, so errors from the save or the parameter lookups reach
                    // the command caller.
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns "OK" or "NO" after comparing OrderTargItem.OrderType against the merging orders
        /// (0 ordinary, 1 banquet, 2 group meal, as the case comments and messages show), showing
        /// warnings or Yes/No prompts itself.
        /// </summary>
        private string LogicVerify()
        {
            string strRet = "OK";
            if (!OrderTargItem.OrderType.HasValue)
            {
                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("目标桌台不允许为空！");
                return "NO";
            }
            switch (OrderTargItem.OrderType.Value)
            {
                //4:目标台为普通单
                case (short)0:
                    // Every merging order must also be type 0; .Value is read on each one, so each
                    // merging order needs an OrderType.
                    if (YUOrderList.Where(x => x.OrderType.Value == 0).Count() == YUOrderList.Count)
                    {
                        strRet = "OK";
                    }
                    else
                    {
                        MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("并入台含多种类型,不能合并！");
                        strRet = "NO";
                    }
                    break;
                //5:目标台为宴席
                case (short)1:
                    // Group-meal orders can never join a banquet target, so an all-type-2
                    // selection is refused outright.
                    if (YUOrderList.Where(x => x.OrderType == 2).Count() == YUOrderList.Count)
                    {
                        MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("并入台与目标台类型不一致,不能合并！");
                        strRet = "NO";
                    }
                    else if (YUOrderList.Where(x => x.OrderType == 0).Count() == YUOrderList.Count)
                    {
                        // Each ordinary table adds one banquet table: a target with BanquetTable 3
                        // and two ordinary tables shows 5; any answer other than an explicit yes
                        // cancels.
                        if (MELREVIO.Controls.CustomControls.UMessageBox.Show(Constants.TOOLTIPTITLE, "并入台含散席" +
                            string.Join(",", YUOrderList.Select(x => x.TableNumber).ToArray()) + ",合并后宴席数为" + (OrderTargItem.BanquetTable + YUOrderList.Count) + ",是否合并！") != true)
                        {
                            strRet = "NO";
                        }
                    }
                    else if (YUOrderList.Where(x => x.OrderType == 1).Count() == YUOrderList.Count)
                    {
                        // Banquet tables add their own BanquetTable counts: target 3 plus tables
                        // of 2 and 4 shows 9.
                        if (MELREVIO.Controls.CustomControls.UMessageBox.Show(Constants.TOOLTIPTITLE, "并入台含宴席" +
                            string.Join(",", YUOrderList.Select(x => x.TableNumber).ToArray()) + ",合并后宴席数为" + (OrderTargItem.BanquetTable + YUOrderList.Sum(x => (int?)x.BanquetTable)) + ",是否合并！") != true)
                        {
                            strRet = "NO";
                        }
                    }
                    else if (YUOrderList.Where(x => x.OrderType == 2).Count() >= 1 && YUOrderList.Count > 1)
                    {
                        MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("并入台包含团餐,不能合并！");
                        strRet = "NO";
                    }
                    else
                    {
                        // Reached for a mix of banquet and ordinary orders; the prompt lists each
                        // kind separately.
                        string strTablesBanquet = "宴席台";
                        string strTablesSanxi = "散席台";
                        strTablesBanquet += string.Join(",", YUOrderList.Where(x => x.OrderType == 1).Select(x => x.TableNumber).ToArray());
                        strTablesSanxi += string.Join(",", YUOrderList.Where(x => x.OrderType == 0).Select(x => x.TableNumber).ToArray());
                        // The shown count is the target's BanquetTable, plus the BanquetTable of
                        // every banquet order, plus one per ordinary order: target 3, one banquet
                        // table of 2 and two ordinary tables gives 7.
                        if (MELREVIO.Controls.CustomControls.UMessageBox.Show(Constants.TOOLTIPTITLE, "并入台含" + strTablesBanquet + "," + strTablesSanxi + ",合并后宴席数为" + (OrderTargItem.BanquetTable + YUOrderList.Where(x => x.OrderType == 1).Sum(x => (int?)x.BanquetTable) + YUOrderList.Where(x => x.OrderType == 0).Count()) + ",是否合并！") != true)
                        {
                            strRet = "NO";
                        }
                    }
                    break;
                //6：目标台为团餐
                case (short)2:
                    if (YUOrderList.Where(x => x.OrderType == 2).Count() == YUOrderList.Count)
                    {
                        // Group-meal orders merge without a prompt only when every one shares the
                        // target's GroupDinnerCode.
                        if (YUOrderList.Where(x => x.GroupDinnerCode != OrderTargItem.GroupDinnerCode).Count() == 0)
                        {
                            strRet = "OK";
                        }
                        else
                        {
                            // Differing group-meal codes need confirmation, and the message states
                            // that the target's rules apply after merging.
                            if (MELREVIO.Controls.CustomControls.UMessageBox.Show(Constants.TOOLTIPTITLE, "并入台与目标台团餐类型不一致,将以目标台规则为准,是否合并？") != true)
                            {
                                strRet = "NO";
                            }
                        }
                        
                    }
                    else if (YUOrderList.Where(x => x.OrderType == 0).Count() == YUOrderList.Count)
                    {
                        // A group-meal target accepts only group-meal orders, so all-ordinary and
                        // all-banquet selections are refused.
                        MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("并入台与目标台类型不一致,不能合并！");
                        strRet = "NO";
                    }
                    else if (YUOrderList.Where(x => x.OrderType == 1).Count() == YUOrderList.Count)
                    {
                        MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("并入台与目标台类型不一致,不能合并！");
                        strRet = "NO";
                    }
                    else
                    {
                        // Any mix of types under a group-meal target is refused.
                        MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("并入台含多种类型,不能合并！");
                        strRet = "NO";
                    }

                    break;
            }
            // An OrderType outside 0, 1 and 2 matches no case and leaves the result at "OK".
            return strRet;
        }
        #endregion

        #region 命令
        public ICommand SelectTableComm
        {
            // The command is created on first access and reused afterwards.
            get { return _SelectTableComm ?? (_SelectTableComm = new RelayCommand(param => SelectTable())); }
        }
        /// <summary>
        /// 选择桌台
        /// </summary>
        public void SelectTable()
        {
            // The dialog gets the current target table and is shown modally, so the code below
            // runs only after it closes.
            ChildView.SelectMergeTarnsTable view = new ChildView.SelectMergeTarnsTable(this.TargetTable);
            view.ShowDialog();
            // Flag 1 marks a confirmed selection; any other value leaves the merge list unchanged.
            if (view._VM.Flag == 1)
            {
                foreach (var item in view._VM.RetItemList)
                {
                    // Tables already in YUOrderList, matched by TableNumber, are skipped, so
                    // picking a table again does not add it twice.
                    if (YUOrderList.Where(cc => cc.TableNumber == item.TableNumber).Count() <= 0)
                    {
                        listOrder.Add(item);
                    }
                }
                // Replacing the collection raises PropertyChanged for YUOrderList, which lets the
                // view pick up the new list.
                YUOrderList = listOrder.ToObservableCollection();
            }
        }
        bool Validate()
        {
            // Checks input before LogicVerify runs: a null or empty target table, or an empty
            // merge list, shows a warning and returns false.
            if (TargetTable == "" || TargetTable == null)
            {
                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("目标桌台不允许为空！");
                return false;
            }
            else if (YUOrderList.Count <= 0)
            {
                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("至少添加一个并入台！");
                return false;
            }

            return true;
        }

        /// <summary>
        /// 确定修改
        /// </summary>
        public ICommand ConfirmComm
        {
            // Confirm simply runs the merge; its validation decides whether anything is saved.
            get { return _ConfirmComm ?? (_ConfirmComm = new RelayCommand(param => SaveTransfer())); }
        }
        /// <summary>
        /// 确定
        /// </summary>
        public void SaveTransfer()
        {
            MergeTableTable();
        }
        #endregion
        #region 属性
        private RelayCommand _SelectTableComm;
        private RelayCommand _ConfirmComm;
        public string TargetTable
        {
            get { return _TargetTable; }
            set
            {
                _TargetTable = value;
                RaisePropertyChanged("TargetTable");
            }
        }

        private string _TargetTable;
        public ALMERO.SvcModel.User.YUOrder YUOrderItem
        {
            // The getter never returns null and lazily creates an empty order on first read.
            get { return _YUOrderItem ?? (_YUOrderItem = new ALMERO.SvcModel.User.YUOrder()); }
            set
            {
                _YUOrderItem = value;
                RaisePropertyChanged("YUOrderItem");
            }
        }

        private ALMERO.SvcModel.User.YUOrder _YUOrderItem;

        public ObservableCollection<ALMERO.SvcModel.User.YUOrder> YUOrderList
        {
            get
            {
                // Created lazily so Validate and LogicVerify can read Count without a null check.
                if (_YUOrderList == null)
                {
                    _YUOrderList = new ObservableCollection<ALMERO.SvcModel.User.YUOrder>();
                }
                return _YUOrderList;
            }
            set
            {
                _YUOrderList = value;
                RaisePropertyChanged("YUOrderList");
            }
        }

        private ObservableCollection<ALMERO.SvcModel.User.YUOrder> _YUOrderList;

        public ObservableCollection<ALMERO.SvcModel.User.YUOrder> OrderTargList
        {
            get
            {
                // Stays an empty collection if nothing has been assigned.
                if (_OrderTargList == null)
                {
                    _OrderTargList = new ObservableCollection<ALMERO.SvcModel.User.YUOrder>();
                }
                return _OrderTargList;
            }
            set
            {
                _OrderTargList = value;
                RaisePropertyChanged("OrderTargList");
            }
        }

        private ObservableCollection<ALMERO.SvcModel.User.YUOrder> _OrderTargList;

        /// <summary>
        /// The getter never returns null. If no target is chosen it gives an empty order, whose
        /// OrderType has no value, so LogicVerify warns and stops the merge.
        /// </summary>
        public ALMERO.SvcModel.User.YUOrder OrderTargItem
        {
            get { return _OrderTargItem ?? (_OrderTargItem = new ALMERO.SvcModel.User.YUOrder()); }
            set
            {
                _OrderTargItem = value;
                RaisePropertyChanged("OrderTargItem");
            }
        }
        private ALMERO.SvcModel.User.YUOrder _OrderTargItem;
        /// <summary>
        /// The constructor sets this to false, and it raises PropertyChanged on each assignment.
        /// </summary>
        public bool IsEnable
        {
            get { return _IsEnable; }
            set
            {
                _IsEnable = value;
                RaisePropertyChanged("IsEnable");
            }
        }

        private bool _IsEnable;
        #endregion
    }
}
