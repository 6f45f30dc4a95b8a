/*
 * View model for issuing an invoice against one account. Each Init overload handles one account
 * kind: a guest order (TUOrderRela), a unit settlement (THUnitAccount) or a member recharge
 * (TMemberCardConsume). Each one sets ConsumAmount and GuestName, builds the InvoiceBase template,
 * and loads the existing invoice records whose amounts are summed into OfInvoicedAmount.
 * SaveHInvoiceRecords validates the entered number, amount and tax, then sends a record built from
 * InvoiceBase. Refresh reloads by InvoiceBase.OrderNo and clears the inputs. An Init call must
 * come first, because Refresh and SaveHInvoiceRecords read InvoiceBase.
 */
#region

using System.Collections.ObjectModel;
using System.Linq;
using ALMERO.Common;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.CommonBusiness.ServiceConnect;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.User;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;

#endregion

namespace MELREVIO.CommonBusiness.ViewModel
{
    /// <summary>
    ///     开票VM
    /// </summary>
    internal class BeInvoicedVm : BaseViewModel
    {
        private decimal _ConsumAmount;

        /// <summary>消费总金额
        /// 
        /// </summary>
        public decimal ConsumAmount
        {
            get { return _ConsumAmount; }
            set
            {
                _ConsumAmount = value;
                RaisePropertyChanged("ConsumAmount");
            }
        }

        private decimal _OfInvoicedAmount;

        /// <summary>
        ///     已开票金额
        /// </summary>
        public decimal OfInvoicedAmount
        {
            get { return _OfInvoicedAmount; }
            set
            {
                _OfInvoicedAmount = value;
                RaisePropertyChanged("OfInvoicedAmount");
            }
        }

        private ObservableCollection<THInvoiceRecords> _invoiceReordsList;

        /// <summary>发票纪录列表
        /// 
        /// </summary>
        public ObservableCollection<THInvoiceRecords> InvoiceRecordsList
        {
            get { return _invoiceReordsList ?? (_invoiceReordsList = new ObservableCollection<THInvoiceRecords>()); }
            set
            {
                _invoiceReordsList = value;
                RaisePropertyChanged("InvoiceRecordsList");
            }
        }

        private decimal _InvoiceAmount;

        /// <summary>发票金额
        /// 
        /// </summary>
        public decimal InvoiceAmount
        {
            get { return _InvoiceAmount; }
            set
            {
                _InvoiceAmount = value;
                RaisePropertyChanged("InvoiceAmount");
            }
        }

        private decimal _InvoiceTax;

        /// <summary>发票税金
        /// 
        /// </summary>
        public decimal InvoiceTax
        {
            get { return _InvoiceTax; }
            set
            {
                _InvoiceTax = value;
                RaisePropertyChanged("InvoiceTax");
            }
        }

        private string _InvoiceNo;

        /// <summary>发票号
        /// 
        /// </summary>
        public string InvoiceNo
        {
            get { return _InvoiceNo; }
            set
            {
                _InvoiceNo = value;
                RaisePropertyChanged("InvoiceNo");
            }
        }

        private string _InvoiceRemark;

        /// <summary>备注
        /// 
        /// </summary>
        public string InvoiceRemark
        {
            get { return _InvoiceRemark; }
            set
            {
                _InvoiceRemark = value;
                RaisePropertyChanged("InvoiceRemark");
            }
        }

        private string _GuestName;

        /// <summary>
        /// 应开票对象
        /// </summary>
        public string GuestName
        {
            get { return _GuestName; }
            set
            {
                _GuestName = value;
                RaisePropertyChanged("GuestName");
            }
        }

        /// <summary>
        /// 基本开票纪录
        /// </summary>
        private THInvoiceRecords InvoiceBase { get; set; }

        /// <summary>
        ///     构造函数
        /// </summary>
        public BeInvoicedVm()
        {
        }

        /// <summary>
        /// 开票对象VM初始化
        /// </summary>
        /// <param name="orderRela">账务记录</param>
        /// <param name="invoiceMoney">待开票金额</param>
        /// <param name="needCompute">是否重新计算消费统计总额</param>
        public void Init(TUOrderRela orderRela, decimal invoiceMoney, bool needCompute)
        {
            var sorderRela = orderRela;
            InvoiceRecordsList.Clear();
            var thInvoiceRecords = new THInvoiceRecords();
            // The query key depends on GroupMark. For "1", or for "2" with MainMark "1", only
            // RelaCode is set. Otherwise both OrderNo and RelaCode are set.
            switch (sorderRela.GroupMark)
            {
                case "1":
                    thInvoiceRecords.RelaCode = sorderRela.RelaCode;
                    break;
                case "2":
                    if (sorderRela.MainMark == "1")
                    {
                        thInvoiceRecords.RelaCode = sorderRela.RelaCode;
                    }
                    else
                    {
                        thInvoiceRecords.OrderNo = sorderRela.OrderNo;
                        thInvoiceRecords.RelaCode = sorderRela.RelaCode;
                    }
                    break;
                default:
                    thInvoiceRecords.OrderNo = sorderRela.OrderNo;
                    thInvoiceRecords.RelaCode = sorderRela.RelaCode;
                    break;
            }
            //是否需要重新计算消费统计总额
            this.ConsumAmount = needCompute ? GetStatistics(thInvoiceRecords.OrderNo, thInvoiceRecords.RelaCode) : invoiceMoney;
            // InvoiceBase always takes orderRela.OrderNo, whatever the switch chose, so a later
            // Refresh queries by order number even when the first load used only RelaCode.
            InvoiceBase = new THInvoiceRecords
            {
                OrderNo = orderRela.OrderNo,
                RoomNo = orderRela.Roomn,
                ConsumeAmount = ConsumAmount,
            };
            //这里判断是不是临客账务
            if (sorderRela.InState == "5")
            {
                GuestName = "临客";
                this.InvoiceBase.GuestName = this.GuestName;
                this.InvoiceBase.Name = "非在住客";
                this.InvoiceBase.InvoiceType = "临客账务";
            }
            else
            {
                this.GuestName = sorderRela.Name;
                this.InvoiceBase.GuestName = this.GuestName;
                this.InvoiceBase.Name = this.GuestName;
                this.InvoiceBase.InvoiceType = "客人账务";
            }
            // Loads existing records with the switch-built criteria, not with InvoiceBase.
            GetRecordList(thInvoiceRecords);
        }

        /// <summary>
        /// 单位结算开票对象VM初始化
        /// </summary>
        /// <param name="unitAccount">单位结算账务记录</param>
        public void Init(THUnitAccount unitAccount)
        {
            // A null Money counts as 0, so ConsumAmount is never null.
            this.ConsumAmount = unitAccount.Money ?? 0;
            InvoiceRecordsList.Clear();
            // The unit account's Id, as a string, serves as the order number for both the lookup
            // and the template.
            var thInvoiceRecords = new THInvoiceRecords { OrderNo = unitAccount.Id.ToString() };
            GuestName = unitAccount.Name;
            // This runs before InvoiceBase is built, unlike the guest overload; the order does not
            // matter because GetRecordList never reads InvoiceBase.
            GetRecordList(thInvoiceRecords);
            InvoiceBase = new THInvoiceRecords
            {
                OrderNo = thInvoiceRecords.OrderNo,
                RoomNo = "",
                ConsumeAmount = ConsumAmount,
                GuestName = unitAccount.Name,
                Name = unitAccount.Name,
                InvoiceType = "单位结算",
            };
        }

        /// <summary>
        /// 会员开票对象VM初始化
        /// </summary>
        /// <param name="mRecharge">会员账务记录</param>
        public void Init(TMemberCardConsume mRecharge)
        {
            this.ConsumAmount = mRecharge.Money ?? 0;
            InvoiceRecordsList.Clear();
            var thInvoiceRecords = new THInvoiceRecords { OrderNo = mRecharge.OrderNo };
            GuestName = mRecharge.MemberName;
            GetRecordList(thInvoiceRecords);
            InvoiceBase = new THInvoiceRecords
            {
                OrderNo = thInvoiceRecords.OrderNo,
                RoomNo = "",
                ConsumeAmount = ConsumAmount,
                GuestName = mRecharge.MemberName,
                Name = mRecharge.MemberName,
                InvoiceType = "会员充值",
            };
        }

        /// <summary>
        /// 获得发票纪录列表
        /// </summary>
        /// <param name="thinvoicerecords">查询基础条件</param>
        private void GetRecordList(THInvoiceRecords thinvoicerecords)
        {
            var pageList = BusinessConnect.SearchHInvoiceRecords(thinvoicerecords,null);
            // Replaces the collection instead of filling it, so the setter notifies bindings of
            // the new instance.
            InvoiceRecordsList = pageList.List;
            // Every returned record needs a non-null InvoiceAmount, because .Value is read; an
            // empty list gives 0.
            OfInvoicedAmount = InvoiceRecordsList.Sum(cc => cc.InvoiceAmount.Value);
        }

        /// <summary>
        /// 刷新发票纪录
        /// </summary>
        public void Refresh()
        {
            // Empties the old instance that bound views still hold before the new list is
            // assigned.
            this.InvoiceRecordsList.Clear();
            this.InvoiceRecordsList = BusinessConnect.SearchHInvoiceRecords(new THInvoiceRecords
                {
                    OrderNo = this.InvoiceBase.OrderNo//只查询orderNo，目前查询rela_code的可能性最小，另外，理论上orderNo是rela_code的子集
                }, null).List;
            this.OfInvoicedAmount = this.InvoiceRecordsList.Sum(cc => cc.InvoiceAmount.Value);//由于是开完票立刻刷新的，故在这之前不存在非加票的金额”负“改动
            // Resets the entry fields so the next invoice starts blank.
            this.InvoiceNo = null;
            this.InvoiceAmount = 0.00m;
            this.InvoiceRemark = null;
            this.InvoiceTax = 0.00m;
        }
        #region 保存发票纪录
        /// <summary>开票前信息验证
        /// 
        /// </summary>
        /// <returns></returns>
        public bool SaveHInvoiceRecords()
        {
            // Checks run in order: positive amount, non-blank number, then the over-limit
            // confirmation. The first check that fails shows its own warning and returns false.
            if (this.InvoiceAmount <= 0.00m)
            {
                NotificationShow.ShowWarningBox("开票金额不能小于等于零！");
                return false;
            }
            if (string.IsNullOrWhiteSpace(InvoiceNo))
            {
                NotificationShow.ShowWarningBox("发票编号不能为空！");
                return false;
            }
            // Example: ConsumAmount 500, already invoiced 300, new amount 250 gives 50 over, so
            // with tax 0 the user is asked to confirm; with tax 10 the save proceeds without
            // asking.
            if (this.InvoiceAmount + this.OfInvoicedAmount - this.ConsumAmount > 0 && InvoiceTax <= 0)//金额又是大于可开票金额，又没有在税金框输入任何正数
            {
                bool? ok = UMessageBox.Show(Constants.TOOLTIPTITLE, "开票金额超过消费金额，确认要继续开票吗?");
                // A null result from the dialog is treated as a refusal, just like false.
                if (ok != true)
                {
                    return false;
                }
            }
            // Returns the service's result unchanged. The operator is the current user's name and
            // the time is the local clock at save.
            return BusinessConnect.SaveHInvoiceRecords(new THInvoiceRecords()//注意：其中rela_code并未赋值，发票是按照下面的语句的范围来确定的，
                //而不是关联码范围内的，而关联码实际以目前的语句范围应该是消费所在的最小分账号
            {
                OrderNo = this.InvoiceBase.OrderNo,
                RoomNo = this.InvoiceBase.RoomNo,
                GuestName = GuestName,
                ConsumeAmount = this.ConsumAmount,
                InvoiceNo = this.InvoiceNo,
                InvoiceType = this.InvoiceBase.InvoiceType,
                Name = this.InvoiceBase.Name,
                InvoiceAmount = this.InvoiceAmount,
                InvoiceTax = this.InvoiceTax,
                InvoiceOperator = StockUsers.GetStockUser().Name,
                InvoiceDateTime = System.DateTime.Now,
               InvoiceRemark = this.InvoiceRemark
            });
        }
        #endregion
        #region 删除发票纪录
        /// <summary>
        /// 删除发票纪录
        /// </summary>
        /// <param name="thInvoiceRecords"></param>
        /// <returns></returns>
        public bool DeleteHInvoiceRecords(THInvoiceRecords thInvoiceRecords)
        {
            
                // Passes the record straight to BusinessConnect and returns its result, with no
                // local checks.
                return BusinessConnect.DeleteHInvoiceRecords(thInvoiceRecords);

                }
        #endregion
        #region 计算总消费额
        /// <summary>
        /// 计算总的消费信息
        /// 优先先使用单号计算
        /// </summary>
        /// <param name="orderno"></param>
        /// <param name="rela_code"></param>
        private decimal GetStatistics(string orderno, string rela_code)
        {
            var recordsRela = new TUOrderRela();
            // The order number takes priority over the relation code. For example, ("A", "R")
            // queries by "A", (null, "R") queries by "R", and two blanks return 0 without calling
            // the service.
            if (!string.IsNullOrWhiteSpace(orderno))
            {
                recordsRela.OrderNo = orderno;
            }
            else if(!string.IsNullOrWhiteSpace(rela_code))
            {
                recordsRela.RelaCode = rela_code;
            }
            else
            {
                return 0;
            }
            return  BusinessConnect.GetTotalXf(recordsRela);//开票的消费统计即总消费，而非占用账务
        }
        #endregion
    }
}
