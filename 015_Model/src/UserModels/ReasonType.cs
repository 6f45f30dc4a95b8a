/*
 * Pairs a reason code with its value as two plain strings, without notification.
 */
namespace Model.UserModels
{
    public class ReasonType
    {
        public string ReasonCode { get; set; }
        public string ReasonValue { get; set; }
    }
}
