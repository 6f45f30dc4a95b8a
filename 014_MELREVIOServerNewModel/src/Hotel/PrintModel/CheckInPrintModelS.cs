using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.Hotel.PrintModel
{
    /// <summary>
    /// Check-in slip, and also the base class of DepositPrintModelS.
    /// </summary>
    public class CheckInPrintModelS : BasePrintModelS
    {
        private string _cardType;
        private string _availablePoints;
        /// <summary>
        /// 客户姓名
        /// </summary>
        public string ClientName { get; set; }
        /// <summary>
        /// 单据编号
        /// </summary>
        public string OrderNo { get; set; }
        /// <summary>
        /// 证件号码
        /// </summary>
        public string IdNo { get; set; }
        /// <summary>
        /// 房号
        /// </summary>
        public string RoomNo { get; set; }
        /// <summary>
        /// 房间类型
        /// </summary>
        public string RoomType { get; set; }
        /// <summary>
        /// 详细地址
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// 入住标准
        /// </summary>
        public string InStandard { get; set; }
        /// <summary>
        /// 房间单价
        /// </summary>
        public string Price { get; set; }
        /// <summary>
        /// 国籍
        /// </summary>
        public string Nation { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public string Sex { get; set; }
        /// <summary>
        /// 职业
        /// </summary>
        public string Occuption { get; set; }
        /// <summary>
        /// 出生年月
        /// </summary>
        public string Birth { get; set; }
        /// <summary>
        /// 证件类型
        /// </summary>
        public string CertType { get; set; }
        /// <summary>
        /// 到店时间
        /// </summary>
        public string Arrival { get; set; }
        /// <summary>
        /// 离店时间
        /// </summary>
        public string Departure { get; set; }
        /// <summary>
        /// 地区
        /// </summary>
        public string Regions { get; set; }
        /// <summary>
        /// 预订人
        /// </summary>
        public string Mediation { get; set; }
        /// <summary>
        /// 客户性质
        /// </summary>
        public string Customer { get; set; }
        /// <summary>
        /// 签约单位
        /// </summary>
        public string Company { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        public string CardID { get; set; }
        /// <summary>
        /// 卡种
        /// </summary>
        public string CardType
        {
            // CardType and AvailablePoints use explicit backing fields but store the value
            // unchanged. Unlike DetailBillPrintModelS, empty input is not turned into "".
            set
            {
                _cardType = value;
            }
            get
            {
                return _cardType;
            }
        }
        /// <summary>
        /// 可用积分
        /// </summary>
        public string AvailablePoints
        {
            set
            {
                _availablePoints = value;
            }
            get
            {
                return _availablePoints;
            }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// Stays null until it is assigned.
        /// </summary>
        private List<string> _serviceGuides;
        /// <summary>
        /// 服务指南
        /// </summary>
        public List<string> ServiceGuides
        {
            get
            {
                return _serviceGuides;
            }
            set
            {
                _serviceGuides = value;
            }
        }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string ClientTel { get; set; }
        public string Cashier { get; set; }

        public string TeamName { get; set; }//团队名称
        public string PublicPay { get; set; }//公付

        /// <summary>
        /// 入住信息
        /// </summary>
        public List<BillInfoS> RoomInfoList { get; set; }

        /// <summary>
        /// 10万
        /// </summary>
        public string HundredThousand { get; set; }
        /// <summary>
        /// 万
        /// </summary>
        public string Tenthousand { get; set; }
        /// <summary>
        /// 千
        /// </summary>
        public string Thousand { get; set; }
        /// <summary>
        /// 百
        /// </summary>
        public string Hundred { get; set; }
        /// <summary>
        /// 十
        /// </summary>
        public string Ten { get; set; }
        /// <summary>
        /// 元
        /// </summary>
        public string Yuan { get; set; }
        /// <summary>
        /// 角
        /// </summary>
        public string Jiao { get; set; }
        /// <summary>
        /// 分
        /// </summary>
        public string Second { get; set; }
        /// <summary>
        /// 合计金额
        /// </summary>
        public string TotalMoney { get; set; }
        /// <summary>
        /// 支票押金
        /// </summary>
        public string Money { get; set; }
        /// <summary>
        /// 年
        /// </summary>
        public string Year { get; set; }
        /// <summary>
        /// 月
        /// </summary>
        public string Month { get; set; }
        /// <summary>
        /// 日
        /// </summary>
        public string Day { get; set; }
        /// <summary>
        /// 押金方式
        /// </summary>
        public string Deposit { get; set; }
        /// <summary>
        /// 同单
        /// </summary>
        public string Together { get; set; }
        /// <summary>
        /// 预计到店年月日
        /// </summary>
        public string ArrivalYear { get; set; }
        public string ArrivalMonth { get; set; }
        public string ArrivalDay { get; set; }
        public string ArrivalHour { get; set; }//预计到店时间
        /// <summary>
        ///预计离开年月日时
        /// </summary>
        public string DepartureYear { get; set; }
        public string DepartureMonth { get; set; }
        public string DepartureDay { get; set; }
        public string DepartureHour { get; set; }//预计离开时间
        /// <summary>
        /// 备注
        /// </summary>
        public string Remarks { get; set; }
        public string VisaNo { get; set; }//识别码
        public string BlackTime { get; set; }//封控时间
        public string WeiXin { get; set; }//微信号
        public string ArrivalMinute { get; set; }//到店分钟
        public string DepartureMinute { get; set; }//离店分钟
        /// <summary>
        /// 客户手机号
        /// </summary>
        public string Mobile { get; set; }
        /// <summary>
        /// 备注内容加房间价格列表
        /// </summary>
        public string RemarkAndRoomList { get; set; }

        public string TotalPrice { get; set; }
    }
}
