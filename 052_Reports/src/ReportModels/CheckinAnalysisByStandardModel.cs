// 补写：首次提交缺少 CheckinAnalysisByStandardModel，按调用方（View/CheckinAnalysisByCheckinStandand.xaml.cs 的 load_data）写出：
// 调用方只建了它的空列表（报表实际绑定服务返回的 THCheckinAnalysisByStandand），未用任何成员，故无成员；原有字段无从得知。
namespace Reports.ReportModels
{
    /// <summary>
    /// 按入住标准分析入住情况model
    /// </summary>
    public class CheckinAnalysisByStandardModel
    {
    }
}
