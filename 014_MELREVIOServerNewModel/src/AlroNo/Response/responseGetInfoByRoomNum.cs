/*
 * Returns accounts, integral, storage time and room number for one room, all as strings.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class responseGetInfoByRoomNum
    {
        public string accounts { get; set; }
        public string integral { get; set; }
        public string storageTime { get; set; }
        public string roomNum { get; set; }
    }
}
