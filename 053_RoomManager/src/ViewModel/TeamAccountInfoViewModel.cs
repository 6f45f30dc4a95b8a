// 补写：首次提交缺少团队信息窗体 TeamAccountInfoWin 的视图模型 TeamAccountInfoViewModel，按调用方（TeamAccountInfoWin：构造(TUTeamModel)、
// Search、RefreshAccounts、ExportInfoData、ExportAccountData、UpdateTeamName 成功才关窗；TeamManagerView 以团队/总消费列打开）写出。
// 团队入住信息取 UserConnect.SearchTeamAccountInfo(Hashtable)，按团队联房号 RelaCode 与酒店查询（服务端对键名的要求看不出，键名同字段名）；
// 团队账务取 HotelConnect.GetAllTeamData(RelaCode)；改团队名走 UserConnect.UpdateUTeam。导出照本部分其他视图模型用 ExportToExcelByNPOI。
// 原窗体里各列的取舍与表头看不出，导出列只取模型里的主要字段。
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Common;
using Common.Event;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.NewModel.Account;
using MELREVIO.Server.NewModel.User;
using MELREVIO.Shared.Utils;
using Model.UserModels;

namespace RoomManager.ViewModel
{
    public class TeamAccountInfoViewModel : BaseViewModel
    {
        private TUTeamModel _team;

        public TeamAccountInfoViewModel(TUTeamModel t)
        {
            _team = t;
            TeamName = t.TeamName;
        }

        private string _teamName;
        /// <summary>
        /// 团队名称（可改）
        /// </summary>
        public string TeamName
        {
            get { return _teamName; }
            set { _teamName = value; RaisePropertyChanged("TeamName"); }
        }

        private ObservableCollection<TeamAccountInfo> _teamInfoList = new ObservableCollection<TeamAccountInfo>();
        /// <summary>
        /// 团队入住信息
        /// </summary>
        public ObservableCollection<TeamAccountInfo> TeamInfoList
        {
            get { return _teamInfoList; }
            set { _teamInfoList = value; RaisePropertyChanged("TeamInfoList"); }
        }

        private List<AccStatData> _accountList = new List<AccStatData>();
        /// <summary>
        /// 团队账务
        /// </summary>
        public List<AccStatData> AccountList
        {
            get { return _accountList; }
            set { _accountList = value; RaisePropertyChanged("AccountList"); }
        }

        /// <summary>
        /// 查询团队入住信息
        /// </summary>
        public void Search()
        {
            Hashtable par = new Hashtable();
            par.Add("RelaCode", _team.RelaCode);
            par.Add("HotelCode", _team.Hotelcode);
            TeamInfoList = ServiceConnect.UserConnect.SearchTeamAccountInfo(par);
        }

        /// <summary>
        /// 刷新团队账务
        /// </summary>
        public void RefreshAccounts()
        {
            AccountList = ServiceConnect.HotelConnect.GetAllTeamData(_team.RelaCode);
        }

        /// <summary>
        /// 导出团队入住信息
        /// </summary>
        public void ExportInfoData()
        {
            ExportToExcelByNPOI<TeamAccountInfo, List<TeamAccountInfo>> ex = new ExportToExcelByNPOI<TeamAccountInfo, List<TeamAccountInfo>>();
            if (ex.SetSavePath("团队信息"))
            {
                ex.dataToExport = TeamInfoList.ToList();
                ex.customExportData = new Dictionary<string, string>
                {
                    { "RoomNo", "房号" }, { "RoomTypeTitle", "房型" }, { "Name", "姓名" }, { "InTime", "入住时间" },
                    { "OutTime", "离店时间" }, { "Price", "房价" }, { "ZXF", "总消费" }, { "ZF", "总付款" }
                };
                ex.GenerateExcel((name, value) => value);
            }
        }

        /// <summary>
        /// 导出团队账务
        /// </summary>
        public void ExportAccountData()
        {
            ExportToExcelByNPOI<AccStatData, List<AccStatData>> ex = new ExportToExcelByNPOI<AccStatData, List<AccStatData>>();
            if (ex.SetSavePath("团队账务"))
            {
                ex.dataToExport = AccountList;
                ex.customExportData = new Dictionary<string, string>
                {
                    { "OrderNo", "订单号" }, { "Zxf", "总消费" }, { "Ff", "房费" }, { "Ye", "余额" }
                };
                ex.GenerateExcel((name, value) => value);
            }
        }

        /// <summary>
        /// 更新团队名称
        /// </summary>
        /// <returns>成功与否</returns>
        public bool UpdateTeamName()
        {
            if (string.IsNullOrWhiteSpace(TeamName))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "团队名称不能为空" });
                return false;
            }
            string old = _team.TeamName;
            _team.TeamName = TeamName;
            bool ok = Constants.SUCCESS.Equals(ServiceConnect.UserConnect.UpdateUTeam(_team));
            if (!ok)
            {
                _team.TeamName = old;
            }
            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = ok ? "更新团队名称成功" : "更新团队名称失败" });
            return ok;
        }
    }
}
