/*
 * A plain state and name pair with auto-properties, so changes raise no notification.
 */
using System.Net.Sockets;

using MELREVIO.Server.Models.User;

namespace Model.UserModels
{
    public class TeamState
    {
        public string State { get;set; }

        public string Name { get;set; }

    }
}
