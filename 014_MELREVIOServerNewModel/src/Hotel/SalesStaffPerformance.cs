/*
 * Carries one sales staff member's figures as a plain container with no logic: room revenue,
 * consumption, room nights, recharges and member count, plus the unit and medi variants. It
 * doesn't derive from BaseViewModel, so unlike the view models in this namespace its setters raise
 * no change notifications. Every value is simply stored and returned.
 */
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.NewModel.Hotel
{
    public class SalesStaffPerformance
    {
        private string userid;
        private string name;
        /// <summary>
        /// Money totals use decimal, while room-night counts use float, so night figures can carry
        /// binary rounding; for example, 0.1f is not stored exactly.
        /// </summary>
        private decimal roommoney;
        private decimal consumptionmony;
        private float roomnightno;
        private decimal rechargemony;
        /// <summary>
        /// Member count is an int, and nothing here enforces that it is non-negative.
        /// </summary>
        private int membernum;
        private decimal unitroommony;
        private decimal unitconsumptionmony;
        private decimal mediroommony;
        private decimal mediconsumptionmony;
        private float unitroomnightno;
        private float mediroomnightno;
        public string UserId
        {
            get { return this.userid; }
            set { this.userid = value; }
        }
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
        public decimal RoomMoney
        {
            get { return roommoney; }
            set { this.roommoney = value; }
        }
        public decimal ConsumptionMony
        {
            get { return this.consumptionmony; }
            set { this.consumptionmony = value; }
        }
        public float RoomNightNo
        {
            get { return this.roomnightno; }
            set { this.roomnightno = value; }
        }
        public decimal RechargeMony
        {
            get { return this.rechargemony; }
            set { this.rechargemony = value; }
        }
        public int MemberNum
        {
            get { return this.membernum; }
            set { this.membernum = value; }
        }
        /// <summary>
        /// The unit and medi values are stored as given and none is computed here from the totals.
        /// Callers must keep them consistent with RoomMoney and the other totals.
        /// </summary>
        public decimal UnitRoomMony
        {
            get { return this.unitroommony; }
            set { this.unitroommony = value; }
        }
        public decimal UnitConsumptionMony
        {
            get { return this.unitconsumptionmony; }
            set { this.unitconsumptionmony = value; }
        }
        public decimal MediRoomMony
        {
            get { return mediroommony; }
            set { this.mediroommony = value; }
        }
        public decimal MediConsumptionMony
        {
            get { return this.mediconsumptionmony; }
            set { this.mediconsumptionmony = value; }
        }
        public float UnitroomNightNo
        {
            get { return this.unitroomnightno; }
            set { this.unitroomnightno = value; }
        }
        public float MediroomNightNo
        {
            get { return this.mediroomnightno; }
            set { this.mediroomnightno = value; }
        }
        
    }
}
