// 补写：首次提交缺少 TuOrderByMultBatches.TeamInfor 的类型（在住团队；没有调用方写出它的类名，这里名为 TuTeamInfor），
// 按调用方（022 IUOrderService 与 ICheckInService、041 UserConnect、003 CheckInNewVM、008 DestineBussinessViewModel、019 SelectLivingRoomOrTeam）用到的成员写出。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
    /// <summary>
    /// The living team a new check-in joins: its name, relation code and salesman code.
    /// </summary>
    [Serializable]
    public class TuTeamInfor : BaseViewModel
    {
        private string _team_name;
        private string _rela_code;
        private string _male_code;

        public TuTeamInfor()
        {
            _team_name = null;
            _rela_code = null;
            _male_code = null;
        }

        public string TeamName
        {
            get { return _team_name; }
            set
            {
                _team_name = value;
                RaisePropertyChanged("TeamName");
            }
        }

        public string Rela_Code
        {
            get { return _rela_code; }
            set
            {
                _rela_code = value;
                RaisePropertyChanged("Rela_Code");
            }
        }

        public string MaleCode
        {
            get { return _male_code; }
            set
            {
                _male_code = value;
                RaisePropertyChanged("MaleCode");
            }
        }
    }
}
