/*
 * Holds one line of a breakfast day report: room number, room price, a quantity with its free and
 * recovered counts, and the catering category name. Each property passes straight through to its
 * private field with no checks, so nothing here relates FreeNum or RecoveryNum to Num.
 */
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.NewModel.Hotel
{
    public class BreakFastDayReport
    {
        private string roomNo;

        /// <summary>
        /// 房间号
        /// </summary>
        public string RoomNo
        {
            get { return this.roomNo; }
            set
            {
                this.roomNo = value;
            }
        }

        /// <summary>
        /// The price is a decimal that starts at 0 when unset.
        /// </summary>
        private decimal roomPrice;

        /// <summary>
        /// 房价
        /// </summary>
        public decimal RoomPrice
        {
            get { return this.roomPrice; }
            set
            {
                this.roomPrice = value;
            }
        }

        /// <summary>
        /// The counts are ints that start at 0; negative values are stored as given.
        /// </summary>
        private int num;

        /// <summary>
        /// 数量
        /// </summary>
        public int Num
        {
            get { return this.num; }
            set
            {
                this.num = value;
            }
        }

        private int freeNum;

        /// <summary>
        /// 免费数
        /// </summary>
        public int FreeNum
        {
            get { return this.freeNum; }
            set
            {
                this.freeNum = value;
            }
        }

        private int recoveryNum;

        /// <summary>
        /// 回收数
        /// </summary>
        public int RecoveryNum
        {
            get { return this.recoveryNum; }
            set
            {
                this.recoveryNum = value;
            }
        }

        private string name;

        /// <summary>
        /// 餐饮类别
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set
            {
                this.name = value;
            }
        }


    }
}
