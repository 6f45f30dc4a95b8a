/*
 * Carries the values for a no-show printout on top of the inherited print fields. Every member is
 * a plain auto-property with no checks, and BillInfoList stays null until a caller assigns a list.
 */
using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.Hotel.PrintModel
{
   public class NoShowPrintModelS: BasePrintModelS
    {
        public string Customer { get; set; }//客户姓名
        public string TeamName { get; set; }//团队名称 
        public string TelNum { get; set; }//联系电话 
        public string ReservePrice { get; set; }//预订价格
        public string ReserveRoomNo { get; set; }//预订房号
        public string CheckInTime { get; set; }//入住时间
        public string Departure { get; set; }//离店日期
        public string Remark { get; set; }//未达备注
        public string NoShowPrice { get; set; }//取消号费用
        public string SK { get; set; }//收款人
        public string Creater { get; set; }//建立人
        public List<BillInfoS> BillInfoList { get; set; }
        public string TK { get; set; }//退款金额

    }
}
