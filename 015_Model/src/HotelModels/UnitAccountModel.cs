// 补写：首次提交缺少此类（Model.HotelModels.UnitAccountModel），按调用方（041 UserConnect 的
// ConvertuMedi/ConvertuOTA、006 的挂账结算/预收款/OTA 账务各界面）用到的成员写出，样式同 UnitAccountQueryModel。
using System.Collections.ObjectModel;
using CustomerManagement.Bussiness;

namespace Model.HotelModels
{
    /// <summary>
    /// 单位/中介挂账账户一行：各付款方式金额、挂账额度与剩余额度、账户信息，以及展开后的明细列表。
    /// 带下划线的属性名即绑定、导出列和变更通知所用的名字。
    /// </summary>
    public class UnitAccountModel : ModelsBase
    {
        /// <summary>
        /// Each amount is a non-nullable decimal that starts at 0, so a payment kind the query
        /// never fills shows 0 rather than blank.
        /// </summary>
        private decimal m_md;
        /// <summary>
        /// 免单
        /// </summary>
        public decimal _md
        {
            get { return m_md; }
            set
            {
                // Every setter stores the value and then raises its own underscore name. The
                // notice fires even when the amount is unchanged, and no setter recomputes any
                // other member.
                m_md = value;
                this.RaisePropertyChanged("_md");
            }
        }

        private decimal m_xj;
        /// <summary>
        /// 现金
        /// </summary>
        public decimal _xj
        {
            get { return m_xj; }
            set
            {
                // The amount is stored as given; negative values are not rejected.
                m_xj = value;
                this.RaisePropertyChanged("_xj");
            }
        }

        private decimal m_yhk;
        /// <summary>
        /// 银行卡
        /// </summary>
        public decimal _yhk
        {
            get { return m_yhk; }
            set
            {
                m_yhk = value;
                this.RaisePropertyChanged("_yhk");
            }
        }

        private decimal m_hyk;
        /// <summary>
        /// 会员卡
        /// </summary>
        public decimal _hyk
        {
            get { return m_hyk; }
            set
            {
                m_hyk = value;
                this.RaisePropertyChanged("_hyk");
            }
        }

        private decimal m_yskxj;
        /// <summary>
        /// 预收款-现金
        /// </summary>
        public decimal _yskxj
        {
            get { return m_yskxj; }
            set
            {
                // This is one of the five advance-payment parts that _yskye sums. Setting it
                // raises a notice for _yskxj only, not for _yskye.
                m_yskxj = value;
                this.RaisePropertyChanged("_yskxj");
            }
        }

        private decimal m_yskyhk;
        /// <summary>
        /// 预收款-银行卡
        /// </summary>
        public decimal _yskyhk
        {
            get { return m_yskyhk; }
            set
            {
                // This second part of _yskye follows the same rule: its notice names only _yskyhk.
                m_yskyhk = value;
                this.RaisePropertyChanged("_yskyhk");
            }
        }

        private decimal m_yskzp;
        /// <summary>
        /// 预收款-支票
        /// </summary>
        public decimal _yskzp
        {
            get { return m_yskzp; }
            set
            {
                // The cheque part of the advance payment is added into _yskye on every read.
                m_yskzp = value;
                this.RaisePropertyChanged("_yskzp");
            }
        }

        private decimal m_yskali;
        /// <summary>
        /// 预收款-支付宝
        /// </summary>
        public decimal _yskali
        {
            get { return m_yskali; }
            set
            {
                // The Alipay advance is added into _yskye, separately from _ali, which holds the
                // ordinary Alipay payment.
                m_yskali = value;
                this.RaisePropertyChanged("_yskali");
            }
        }

        private decimal m_yskwxin;
        /// <summary>
        /// 预收款-微信
        /// </summary>
        public decimal _yskwxin
        {
            get { return m_yskwxin; }
            set
            {
                // The WeChat advance is the last part of the sum in _yskye, and it is kept apart
                // from _wxin.
                m_yskwxin = value;
                this.RaisePropertyChanged("_yskwxin");
            }
        }

        private decimal m_jsysk;
        /// <summary>
        /// 结算用去的预收款（OTA 为预付总金额 yfzje）
        /// </summary>
        public decimal _jsysk
        {
            get { return m_jsysk; }
            set
            {
                // This value is subtracted in _yskye. If it exceeds the five parts together, the
                // balance comes out negative; for example, 100 across the parts with 130 used
                // gives -30.
                m_jsysk = value;
                this.RaisePropertyChanged("_jsysk");
            }
        }

        private decimal m_zdy;
        /// <summary>
        /// 自定义结算
        /// </summary>
        public decimal _zdy
        {
            get { return m_zdy; }
            set
            {
                // This is one of the inputs to _qt, but setting it here leaves _qt unchanged.
                m_zdy = value;
                this.RaisePropertyChanged("_zdy");
            }
        }

        private decimal m_wxin;
        /// <summary>
        /// 微信
        /// </summary>
        public decimal _wxin
        {
            get { return m_wxin; }
            set
            {
                // The WeChat payment also feeds _qt only when a caller recomputes and sets _qt.
                m_wxin = value;
                this.RaisePropertyChanged("_wxin");
            }
        }

        private decimal m_ali;
        /// <summary>
        /// 支付宝
        /// </summary>
        public decimal _ali
        {
            get { return m_ali; }
            set
            {
                // The Alipay payment is the third input to _qt and follows the same rule as _zdy
                // and _wxin.
                m_ali = value;
                this.RaisePropertyChanged("_ali");
            }
        }

        private decimal m_zjgz;
        /// <summary>
        /// 中介挂账（OTA 预付总金额）
        /// </summary>
        public decimal _zjgz
        {
            get { return m_zjgz; }
            set
            {
                // The agency amount is stored as given; nothing here compares it with
                // _medi_attach_amount or updates _gzsyed.
                m_zjgz = value;
                this.RaisePropertyChanged("_zjgz");
            }
        }

        private decimal m_dwgz;
        /// <summary>
        /// 单位挂账
        /// </summary>
        public decimal _dwgz
        {
            get { return m_dwgz; }
            set
            {
                // The unit amount is independent of the agency fields in this class; no setter
                // moves a value between them.
                m_dwgz = value;
                this.RaisePropertyChanged("_dwgz");
            }
        }

        private decimal m_zp;
        /// <summary>
        /// 支票
        /// </summary>
        public decimal _zp
        {
            get { return m_zp; }
            set
            {
                m_zp = value;
                this.RaisePropertyChanged("_zp");
            }
        }

        private decimal m_zjfy;
        /// <summary>
        /// 中介返佣
        /// </summary>
        public decimal _zjfy
        {
            get { return m_zjfy; }
            set
            {
                // This value is kept separate from _zjfy_settle, and nothing here keeps the two
                // consistent or sums them.
                m_zjfy = value;
                this.RaisePropertyChanged("_zjfy");
            }
        }

        private decimal m_zjfy_settle;
        /// <summary>
        /// 中介返佣（已结，佣金）
        /// </summary>
        public decimal _zjfy_settle
        {
            get { return m_zjfy_settle; }
            set
            {
                m_zjfy_settle = value;
                this.RaisePropertyChanged("_zjfy_settle");
            }
        }

        private decimal m_zjzfyj;
        /// <summary>
        /// 中介支付佣金
        /// </summary>
        public decimal _zjzfyj
        {
            get { return m_zjzfyj; }
            set
            {
                // This paid-commission figure and its settled counterpart below are both plain
                // stored values with no link between them.
                m_zjzfyj = value;
                this.RaisePropertyChanged("_zjzfyj");
            }
        }

        private decimal m_zjzfyj_settle;
        /// <summary>
        /// 中介支付佣金（已结）
        /// </summary>
        public decimal _zjzfyj_settle
        {
            get { return m_zjzfyj_settle; }
            set
            {
                m_zjzfyj_settle = value;
                this.RaisePropertyChanged("_zjzfyj_settle");
            }
        }

        private decimal m_dwwjsze;
        /// <summary>
        /// 单位未结算总金额
        /// </summary>
        public decimal _dwwjsze
        {
            get { return m_dwwjsze; }
            set
            {
                // The unit total and _wjsze are stored separately; neither is computed from the
                // other or from the payment amounts.
                m_dwwjsze = value;
                this.RaisePropertyChanged("_dwwjsze");
            }
        }

        private decimal m_wjsze;
        /// <summary>
        /// 未结算总金额
        /// </summary>
        public decimal _wjsze
        {
            get { return m_wjsze; }
            set
            {
                m_wjsze = value;
                this.RaisePropertyChanged("_wjsze");
            }
        }

        /// <summary>
        /// _qt is stored, not computed. After _zdy, _wxin or _ali changes, _qt must be set again
        /// for them to agree; for example, 10 + 20 + 30 gives 60.
        /// </summary>
        private decimal m_qt;
        /// <summary>
        /// 其他（自定义+微信+支付宝，由查询转换时算出）
        /// </summary>
        public decimal _qt
        {
            get { return m_qt; }
            set
            {
                m_qt = value;
                this.RaisePropertyChanged("_qt");
            }
        }

        private string m_medi_attach_amount;
        /// <summary>
        /// 中介挂账额度（"不允许挂账"、"无限制"或数额）
        /// </summary>
        public string _medi_attach_amount
        {
            get { return m_medi_attach_amount; }
            set
            {
                // The limit is kept as text because it can hold a word as well as a number. Any
                // arithmetic on it needs parsing first, and parsing fails on the words.
                m_medi_attach_amount = value;
                this.RaisePropertyChanged("_medi_attach_amount");
            }
        }

        private string m_gzsyed;
        /// <summary>
        /// 中介挂账剩余额度
        /// </summary>
        public string _gzsyed
        {
            get { return m_gzsyed; }
            set
            {
                // The remaining agency limit is text as well, and nothing here derives it from the
                // limit and the unsettled totals.
                m_gzsyed = value;
                this.RaisePropertyChanged("_gzsyed");
            }
        }

        private string m_unit_attach_amount;
        /// <summary>
        /// 单位挂账额度（"不允许挂账"、"无限制"或数额）
        /// </summary>
        public string _unit_attach_amount
        {
            get { return m_unit_attach_amount; }
            set
            {
                // The unit limit is held as text for the same reason as the agency limit, and it
                // may hold either of the same words.
                m_unit_attach_amount = value;
                this.RaisePropertyChanged("_unit_attach_amount");
            }
        }

        private string m_dwgzsyed;
        /// <summary>
        /// 单位挂账剩余额度
        /// </summary>
        public string _dwgzsyed
        {
            get { return m_dwgzsyed; }
            set
            {
                // The remaining unit limit is stored as given and is not recalculated when _dwgz
                // or _unit_attach_amount changes.
                m_dwgzsyed = value;
                this.RaisePropertyChanged("_dwgzsyed");
            }
        }

        private string m_medi_code;
        /// <summary>
        /// 中介代码
        /// </summary>
        public string _medi_code
        {
            get { return m_medi_code; }
            set
            {
                m_medi_code = value;
                this.RaisePropertyChanged("_medi_code");
            }
        }

        private string m_medi_name;
        /// <summary>
        /// 中介名称
        /// </summary>
        public string _medi_name
        {
            get { return m_medi_name; }
            set
            {
                m_medi_name = value;
                this.RaisePropertyChanged("_medi_name");
            }
        }

        private string m_arch_mode;
        /// <summary>
        /// 返佣方式
        /// </summary>
        public string _arch_mode
        {
            get { return m_arch_mode; }
            set
            {
                // The commission mode and _ratio are both free text; nothing here applies the
                // ratio to any amount.
                m_arch_mode = value;
                this.RaisePropertyChanged("_arch_mode");
            }
        }

        private string m_ratio;
        /// <summary>
        /// 比例
        /// </summary>
        public string _ratio
        {
            get { return m_ratio; }
            set
            {
                m_ratio = value;
                this.RaisePropertyChanged("_ratio");
            }
        }

        private short? m_custom_type;
        /// <summary>
        /// 客户类型：0 单位，1 中介，3 OTA
        /// </summary>
        public short? _custom_type
        {
            get { return m_custom_type; }
            set
            {
                // This is nullable, so a row whose type was never set holds null rather than 0,
                // which is already the code for a unit.
                m_custom_type = value;
                this.RaisePropertyChanged("_custom_type");
            }
        }

        private string m_unit_name;
        /// <summary>
        /// 单位名称
        /// </summary>
        public string _unit_name
        {
            get { return m_unit_name; }
            set
            {
                m_unit_name = value;
                this.RaisePropertyChanged("_unit_name");
            }
        }

        private string m_archives_no;
        /// <summary>
        /// 单位档案号
        /// </summary>
        public string _archives_no
        {
            get { return m_archives_no; }
            set
            {
                m_archives_no = value;
                this.RaisePropertyChanged("_archives_no");
            }
        }

        private string m_order_no;
        /// <summary>
        /// 来源单号
        /// </summary>
        public string _order_no
        {
            get { return m_order_no; }
            set
            {
                // The source order number is text, stored as given, with no lookup or format check
                // here.
                m_order_no = value;
                this.RaisePropertyChanged("_order_no");
            }
        }

        private string m_hotel_code;
        /// <summary>
        /// 酒店代码
        /// </summary>
        public string _hotel_code
        {
            get { return m_hotel_code; }
            set
            {
                m_hotel_code = value;
                this.RaisePropertyChanged("_hotel_code");
            }
        }

        private string m_hotel_name;
        /// <summary>
        /// 酒店名称
        /// </summary>
        public string _hotel_name
        {
            get { return m_hotel_name; }
            set
            {
                m_hotel_name = value;
                this.RaisePropertyChanged("_hotel_name");
            }
        }

        private string m_classify_name;
        /// <summary>
        /// 分类名称
        /// </summary>
        public string _classify_name
        {
            get { return m_classify_name; }
            set
            {
                m_classify_name = value;
                this.RaisePropertyChanged("_classify_name");
            }
        }

        /// <summary>
        /// 预收款余额：各方式预收款（现金、银行卡、支票、支付宝、微信）之和减去结算已用的预收款。
        /// 查询转换只填各组成项，余额由此算出。
        /// </summary>
        public decimal _yskye
        {
            // For example, 200 cash, 100 card, 0 cheque, 50 Alipay and 0 WeChat, less 180 used,
            // gives 170. There is no setter and no change notice for _yskye, so a view shows a new
            // figure only when it reads the property again.
            get { return _yskxj + _yskyhk + _yskzp + _yskali + _yskwxin - _jsysk; }
        }

        private ObservableCollection<AClearingModel> m_unSettledMediAccountList;
        /// <summary>
        /// 未结算挂账明细（读时不为 null，调用方先 Clear 再逐条 Add）
        /// </summary>
        public ObservableCollection<AClearingModel> _UnSettledMediAccountList
        {
            get
            {
                // The list is created on first read, so callers can Clear and Add straight away.
                // Creating it raises no notice, and after a null is set the next read starts an
                // empty list.
                if (m_unSettledMediAccountList == null) m_unSettledMediAccountList = new ObservableCollection<AClearingModel>();
                return m_unSettledMediAccountList;
            }
            set
            {
                m_unSettledMediAccountList = value;
                // Replacing the whole collection raises the property notice, while Clear and Add
                // on the existing one raise only the collection's own events.
                this.RaisePropertyChanged("_UnSettledMediAccountList");
            }
        }

        private ObservableCollection<AClearingModel> m_settledMediAccountList;
        /// <summary>
        /// 已结算挂账明细（读时不为 null，调用方先 Clear 再逐条 Add）
        /// </summary>
        public ObservableCollection<AClearingModel> _SettledMediAccountList
        {
            get
            {
                // The settled rows are kept apart from the unsettled list, and nothing here moves
                // rows between the two.
                if (m_settledMediAccountList == null) m_settledMediAccountList = new ObservableCollection<AClearingModel>();
                return m_settledMediAccountList;
            }
            set
            {
                m_settledMediAccountList = value;
                this.RaisePropertyChanged("_SettledMediAccountList");
            }
        }

        private ObservableCollection<AClearingModel> m_gatheringAccountList;
        /// <summary>
        /// 收款明细（读时不为 null，调用方先 Clear 再逐条 Add）
        /// </summary>
        public ObservableCollection<AClearingModel> _GatheringAccountList
        {
            get
            {
                // Receipt rows use the same AClearingModel type as the other lists, and they share
                // the lazy creation.
                if (m_gatheringAccountList == null) m_gatheringAccountList = new ObservableCollection<AClearingModel>();
                return m_gatheringAccountList;
            }
            set
            {
                m_gatheringAccountList = value;
                this.RaisePropertyChanged("_GatheringAccountList");
            }
        }

        private ObservableCollection<AClearingModel> m_accSetManageList;
        /// <summary>
        /// 账套(账本)（读时不为 null，调用方先 Clear 再逐条 Add）
        /// </summary>
        public ObservableCollection<AClearingModel> AccSetManageList
        {
            get
            {
                // This name lacks the leading underscore the other members use, so bindings and
                // notices must use AccSetManageList as written.
                if (m_accSetManageList == null) m_accSetManageList = new ObservableCollection<AClearingModel>();
                return m_accSetManageList;
            }
            set
            {
                m_accSetManageList = value;
                this.RaisePropertyChanged("AccSetManageList");
            }
        }
    }
}
