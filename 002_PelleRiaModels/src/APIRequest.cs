/*
 * Empty abstract base types for API request and response objects; they hold no members.
 */
namespace PelleRia.Models
{
    public abstract class APIRequest
    {
    }

    public abstract class APIResponse
    {
    }
}
