/*
 * Plain data pair of an optional short value and its display name.
 */
using ALMERO.Common;
using ALMERO.Services.ServiceConnect;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.FrontManage.ViewModel
{
    public class DiningMode
    {
        public short? Value { get; set; }
        public string Name { get; set; }
    }
}
