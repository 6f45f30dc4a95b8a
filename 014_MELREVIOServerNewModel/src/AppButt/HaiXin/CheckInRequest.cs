/*
 * Check-in request data under the HaiXin namespace. It holds the guest's name, mobile number, ID
 * card and card serial, the hotel code, room code and room number, plus gender, a day count and an
 * expiry time string.
 */
namespace MELREVIO.Server.NewModel.AppButt.HaiXin
{
    public class CheckInRequest
    {
        public string memberName
        {
            get;
            set;
        }
        public string mobile
        {
            get;
            set;
        }
        public string idCard
        {
            get;
            set;
        }
        public string hotelCode
        {
            get;
            set;
        }
        public string roomCode
        {
            get;
            set;
        }
        public string roomNo
        {
            get;
            set;
        }
        public string idCardSN
        {
            get;
            set;
        }
        /// <summary>
        /// Gender and days are ints, so an unset value stays 0.
        /// </summary>
        public int gender
        {
            get;
            set;
        }
        public int days
        {
            get;
            set;
        }
        public string expireTime
        {
            get;
            set;
        }
    }
}
