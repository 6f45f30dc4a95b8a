/*
 * Opens the cash-out detail report in group mode. The default type 1 goes to MemberCashOutReport,
 * which then hides the site picker, uses the group title and drops the site filter when loading
 * data.
 */
using System.Windows;
using System.Windows.Controls;
using ALMERO.Common.Report;
using ALMERO.SvcModel.Report;
using ALMERO.SvcModel.User;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using MELREVIO.Shared;
using MELREVIO.Shared.UserCommon;
using SynthesisReport.ReportCommon;
using SynthesisReport.ReportModels;
using SynthesisReport.ServerConnect;

namespace SynthesisReport.View
{
    /// <summary>
    /// MemberCashOutComReport 的交互逻辑
    /// </summary>
    public class MemberCashOutComReport : MemberCashOutReport
    {
        public MemberCashOutComReport(int type = 1)
            : base(type)
        {
        }
    }
}
