/*
 * Has the same single Id string as PoliceByCheckInRoom, kept as a separate type.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class PoliceByCheckOutRoom
    {
        public string Id { get; set; }
    }
}
