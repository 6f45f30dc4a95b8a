/*
 * An empty view model deriving from BaseViewModel; it adds no members.
 */
using MELREVIO.Shared.BaseModel;

namespace SmsManage.ViewModel
{
    public class SmsAccountViewModel : BaseViewModel
    {
    }
}
