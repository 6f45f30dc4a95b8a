using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.Park.DralaVan
{
   /// <summary>
   /// This is a monthly card add or update request for the parking system. The dateTime check is
   /// described on ResponeResult.date.
   /// </summary>
   public class AddOrUpdateCarRequest
    {
       /// <summary>
       /// 门店编码
       /// </summary>
       public string ID { get; set; }
       /// <summary>
       /// 当前日期与时间
       /// </summary>
       public string dateTime { get; set; }
       /// <summary>
       /// 请求命令，为 CarInterface 将禁止相关收费拦闸系统，reqCar = 更新车辆、reqQuick = 更新车辆、reqCarPort = 更新车辆，对时问题注意!
       /// </summary>
       public string requestType { get; set; }

       /// <summary>
       /// Each entry is one car or card record.
       /// </summary>
       public List<date> data { get; set; }
    }

   /// <summary>
   /// This is one car record. The class name is date, which is unrelated to the dateTime field.
   /// </summary>
   public class date
   {
       /// <summary>
       /// 操作类型，request自带.
       /// </summary>
       public string actType { get; set; }
       /// <summary>
       ///  除颜色外车牌号码
       /// </summary>
       public string carNum { get; set; }
       /// <summary>
       /// 车牌类型 , 00 = 大型汽车 , 01 = 小型汽车 , 02 = 使馆汽车 , 03 = 领馆汽车 , 04 = 境外汽车 , 05 = 外籍汽车 ,06 = 两、三轮摩托车 ,07 = 轻便摩托车 ,08 = 使馆摩托车 ,09 = 领馆摩托车 ,10 = 境外摩托车 ,11 = 外籍摩托车 ,12 = 农用运输车 ,13 = 拖拉机 ,14 = 挂车 ,15 = 教练汽车 ,16 = 教练摩托车 ,17 = 试验汽车 ,18 = 试验摩托车 ,19 = 临时人境摩托车 , 20 = 临时人境汽车 , 21 = 临时人市拖拉机 ,22 = 临时入境其他车辆 ,23 = 警用汽车 ,24 = 警用摩托 ,25 = 原农机号牌 ,26 = 香港人境车 ,27 = 澳门人境车 ,28 = 武警号牌 , 99 = 其他
       /// </summary>
       public string carType { get; set; }
       /// <summary>
       /// cardID has no summary; it is separate from cardNo, which is the number on the card face.
       /// </summary>
       public string cardID { get; set; }
       /// <summary>
       /// 月卡编号 卡面编号， GZ001
       /// </summary>
       public string cardNo { get; set; }
       /// <summary>
       /// 停车场编号 此处固定值为  Support
       /// </summary>
       public string parkNo { get; set; }
       /// <summary>
       /// 月费，保留两位小数
       /// </summary>
       public string cardMoney { get; set; }
       /// <summary>
       /// 月卡月份（ 8 、 9 、10 … ）
       /// </summary>
       public string monthType { get; set; }
       /// <summary>
       /// 生效时间（ yyyyMMdd ）
       /// </summary>
       public string cardBegin { get; set; }
       /// <summary>
       /// 月卡过期时间( yyyyMMdd )
       /// </summary>
       public string cardEnd { get; set; }
       /// <summary>
       /// 办卡时间（ yyyyMMddhhmmss ）
       /// </summary>
       public string regTime { get; set; }
       /// <summary>
       /// 月卡持卡人姓名
       /// </summary>
       public string hostName { get; set; }
       /// <summary>
       /// 月卡持卡人手机号码
       /// </summary>
       public string hostTel { get; set; }
       /// <summary>
       /// 月卡登记地址门牌号
       /// </summary>
       public string hostAddr { get; set; }
       /// <summary>
       /// 续费收费员编号，换卡时使用，填 0000
       /// </summary>
       public string posNo { get; set; }
       /// <summary>
       /// 续费点编号（ 001 、002、 003 … ）
       /// </summary>
       public string operater { get; set; }
       /// <summary>
       /// 月卡状态（见附录 1-1 ）（返回时此项才有效）（时间段值分别为 20160204-20160205）
       /// </summary>
       public string cardSta { get; set; }
   }
}
