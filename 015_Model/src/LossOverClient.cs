/*
 * Gives TWLossOverflow a subclass in the Model namespace with no added members.
 */
using MELREVIO.Server.Models.Depot;
using Model;

namespace Model
{
    public class LossOverClient : TWLossOverflow
    {
    }
}
