/*
 * Identifies a check-out by mobile number, hotel code and room code.
 */
namespace MELREVIO.Server.NewModel.AppButt.HaiXin
{
   public class CheckOutRequest
    {
        public string mobile { get; set; }
        public string hotelCode { get; set; }
        public string roomCode { get; set; }
    }
}
