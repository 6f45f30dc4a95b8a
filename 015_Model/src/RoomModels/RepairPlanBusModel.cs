/*
 * Binds one row of a room repair plan: a room number, a room type title, and the TRRepairPlan
 * record itself. Public property names keep a leading underscore, and each setter calls
 * RaisePropertyChanged with that same underscored string, so bindings must use those names as
 * written.
 */
using MELREVIO.Server.Models.Room;

namespace Model.RoomModels
{
    public class RepairPlanBusModel : ModelsBase
    {
        /// <summary>
        /// 房号
        /// </summary>
        private string _room_noField;

        /// <summary>
        /// 房型
        /// </summary>
        private string _room_type_titleField;
        /// <summary>
        /// 检修计划
        /// </summary>
        private TRRepairPlan reoairplan;

        /// <summary>
        /// 房号
        /// </summary>
        public string _room_no
        {
            // Plain getter with no default, so _room_no is null until assigned.
            get
            {
                return _room_noField;
            }
            set
            {
                _room_noField = value;
                RaisePropertyChanged("_room_no");
            }
        }

        /// <summary>
        /// 房型
        /// </summary>
        public string _room_type_title
        {
            get
            {
                return _room_type_titleField;
            }
            set
            {
                _room_type_titleField = value;
                RaisePropertyChanged("_room_type_title");
            }
        }
        /// <summary>
        /// 检修计划
        /// </summary>
        public TRRepairPlan _RepairPlan
        {
            // The plan is created empty on first read, so callers can fill its fields without a
            // null check.
            get
            {
                // This checks the field named reoairplan, which backs _RepairPlan. Assigning null
                // resets it, and the next read creates a fresh plan.
                if (reoairplan == null)
                {
                    reoairplan = new TRRepairPlan();
                }
                return reoairplan;
            }
            set
            {
                reoairplan = value;
                RaisePropertyChanged("_RepairPlan");
            }
        }
    }
}
