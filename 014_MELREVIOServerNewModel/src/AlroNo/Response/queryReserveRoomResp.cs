/*
 * Reserved-room result: order number, price, room type and out time as strings, plus a nested
 * lockparams object.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class queryReserveRoomResp
    {
        public string orderno { get; set; }

        public string price { get; set; }

        public string roomtype { get; set; }

        public string outtime { get; set; }

        public lockparams lockparams { get; set; }
    }
}
