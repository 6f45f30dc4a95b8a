/*
 * Extends the front-revenue report row with a room-night count, held as a float, and a room type
 * name.
 */
namespace MELREVIO.Server.NewModel.Account
{
    public class BusinessModelToRpt : FrontRevenueRptModel
    {
        /// <summary>
        /// 房晚数      
        /// </summary>
        public float RoomNightNo { get; set; }

        /// <summary>
        /// 房型名
        /// </summary>
        public string RoomTypeName { get; set; }
    }
}
