/*
 * Plain result carrier holding an error code, a message and a string payload.
 */
namespace ALMERO.SvcModel.Wxdc.Base
{
    public class ResponseModel
    {
        public int ErrorCode { get; set; }

        public string Msg { get; set; }

        public string Data { get; set; }
    }
}
