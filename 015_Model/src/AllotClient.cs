/*
 * Defines a type that adds nothing to TWStoreAllot, giving it a name in the Model namespace.
 */
using MELREVIO.Server.Models.Depot;
using Model;

namespace Model
{
    public class AllotClient : TWStoreAllot
    {
    }
}
