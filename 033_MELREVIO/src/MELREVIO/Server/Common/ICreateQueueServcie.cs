/*
 * Declares an internal class that has no fields, methods or behavior.
 */
namespace MELREVIO.Server.Common
{
    class ICreateQueueServcie
    {
    }
}
