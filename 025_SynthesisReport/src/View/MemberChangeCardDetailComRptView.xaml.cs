/*
 * Defaults the type argument to 1 and passes it unchanged to the MemberChangeCardDetailRptView
 * constructor. This view is therefore that report with type 1, unless a caller supplies another
 * value.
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
    /// MemberChangeCardDetailComRptView 的交互逻辑
    /// </summary>
    public class MemberChangeCardDetailComRptView : MemberChangeCardDetailRptView
    {
        public MemberChangeCardDetailComRptView(int type = 1)
            : base(type)
        {
        }
    }
}
