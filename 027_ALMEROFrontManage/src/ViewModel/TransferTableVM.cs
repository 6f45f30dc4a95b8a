/*
 * Moves an order from one table to another by table number. ConfirmComm calls SaveTransfer, which
 * calls TransferTable. TransferTable validates the two numbers and sends a YUChangeTable with an
 * operation record to SaveTransferTable. When the returned message contains "成功", it refreshes
 * both tables' states, closes the view and may send a kitchen print. Any other message is shown as
 * an error or a warning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ALMERO.SvcModel.Dining;
using ALMERO.Services;
using MELREVIO.Shared.BaseModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using System.Windows.Input;
using ALMERO.Common;
using MELREVIO.Controls.NotificationShowMessage;
using ALMERO.SvcModel.User;
using SocketBase;
using log4net;

namespace ALMERO.FrontManage.ViewModel
{
    public class TransferTableVM : BaseViewModel
    {
        /// <summary>
        /// Filled once in the constructor with the current site's tables whose IsDelete is 0.
        /// </summary>
        public List<TableModel> listTable = new List<TableModel>();
        RelayCommand _ConfirmComm;

        string _OriginalTable;

        string _TargetTable;

        static ILog logger = LogManager.GetLogger("TransferTableVM");
        public TransferTableVM()
        {
            listTable = ServiceConnect.SysConnect.SearchTableForList(new TableModel() { HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode, IsDelete = 0 }).ToList();
        }

        /// <summary>
        /// 转台
        /// </summary>
        private void TransferTable()
        {
            // Validate shows its own warning, so a failed check simply ends the method here.
            if (Validate())
            {
                YUChangeTable o = new YUChangeTable();
                o.OriginaltableNumber = this.OriginalTable;
                o.TargettableNumber = this.TargetTable;
                o.Modifier = User.GetUser().UserId;

                o.HotelCode = User.GetSiteCode().HotelCode;
                o.SiteCode = User.GetSiteCode().SiteCode;
                YUOperation op = new YUOperation();
                op.OperationType = "转台";
                op.Creater = User.GetUser().UserId;
                op.Ip = User.GetHostIp();
                op.Computer = User.GetHostName();
                op.SideCode = User.GetSiteCode().SiteCode;//站点
                YUChangeTable om = ServiceConnect.FrontConnect.SaveTransferTable(o, op);
                // Success is judged by the returned StrMsg containing "成功", not by a status field.
                if (om.StrMsg.Contains("成功"))
                {
                    List<RefreshTableState> mm = new List<RefreshTableState>();
                    // Both the target and the original table are refreshed, by the codes the
                    // service returned rather than the numbers typed in.
                    mm.Add(new RefreshTableState() { TableCode = om.TargettableCode });
                    mm.Add(new RefreshTableState() { TableCode = om.OriginaltableCode });
                    MessageEx.RefreshTableState(mm);
                    NotificationShow.ShowSuccessBox("成功");
                    // The close message goes out before the print parameter is read, so any
                    // printing follows the close request.
                    Messenger.Default.Send<string>("CloseTransferTable");

                    var printPara = ServiceConnect.FrontConnect.SearchSysParameterForList(new SysParaModel() { Code = "P_QYCD", HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode }).FirstOrDefault();
                    var isPrint = printPara == null ? null : printPara.FirstValue;
                    // Here only an explicit "0" stops printing, so a missing P_QYCD parameter
                    // still falls through to om.IsPrint. TransferDishVM instead prints only when
                    // the value is "1".
                    if (isPrint=="0")
                    {
                        return;
                    }
                    // The service result must also have IsPrint "1" before anything is printed.
                    if (om.IsPrint=="1")
                    {                      
                        try
                        {
                            // The print order is rebuilt from the result. TableNumber is the
                            // target as "number(name)", MegerTableNo is the source in the same
                            // form, the dish list is empty and print type 7 is requested.
                            // HotelCode here comes from GetUser, while SiteCode comes from
                            // GetSiteCode.
                            ServiceConnect.FrontConnect.KitchenPrint(new YUOrder()
                            {
                                OrderNo = om.OrderNo,
                                TableNumber = om.TargettableNumber + "(" + om.TargettableName + ")",
                                DinerNum = om.DinerNum,
                                MegerTableNo = om.OriginaltableNumber + "(" + om.OriginaltableName + ")",
                                SiteCode=User.GetSiteCode().SiteCode,
                                HotelCode=User.GetUser().HotelCode
                            }, new List<YUOrderDishes>(), new List<int>() { 7 });
                        }
                        catch (Exception ex)
                        {
                            // The transfer is already saved at this point, so a print failure is
                            // only logged at Info level and shown to the user.
                            logger.Info(ex);
                            NotificationShow.ShowWarningBox(ex.Message);
                        }
                    }
                }
                else
                {
                    // Messages containing "失败" get an error box, and any other non-success message
                    // gets a warning.
                    if (om.StrMsg.Contains("失败"))
                        NotificationShow.ShowErrorBox(om.StrMsg);
                    else
                        NotificationShow.ShowWarningBox(om.StrMsg);

                }
            }
        }
        /// <summary>
        /// 验证
        /// </summary>
        /// <returns>bool</returns>
        private bool Validate()
        {
            // The checks run in order: original table empty, target empty, then identical.
            // Whitespace is not trimmed, so "A1" and "A1 " count as different tables.
            if (this.OriginalTable == "" || this.OriginalTable == null)
            {
                NotificationShow.ShowWarningBox("原桌台不允许为空！");
                return false;
            }
            else if (this.TargetTable == "" || this.TargetTable == null)
            {
                NotificationShow.ShowWarningBox("目标桌台不允许为空！");
                return false;
            }
            else if (this.OriginalTable == this.TargetTable)
            {
                NotificationShow.ShowWarningBox("原桌台不能与目标桌台相同！");
                return false;
            }
            return true;

        }
        public ICommand ConfirmComm
        {
            get
            {
                if (_ConfirmComm == null)
                {
                    // The command is created on the first read and cached, so every later read
                    // returns the same instance.
                    _ConfirmComm = new RelayCommand(param => this.SaveTransfer()
                        );
                }
                return _ConfirmComm;
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        public void SaveTransfer()
        {
            TransferTable();
        }
        /// <summary>
        /// 原桌台
        /// </summary>
        public string OriginalTable
        {
            get { return _OriginalTable; }
            set
            {
                _OriginalTable = value;
                RaisePropertyChanged("OriginalTable");
            }
        }
        /// <summary>
        /// 目标桌台								
        /// </summary>
        public string TargetTable
        {
            get { return _TargetTable; }
            set
            {
                _TargetTable = value;
                RaisePropertyChanged("TargetTable");
            }
        }
    }
}
