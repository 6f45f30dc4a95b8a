/*
 * Carries a single Id string, the only input for this request.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class PoliceByCheckInRoom
    {
        public string Id { get; set; }
    }
}
