/*
 * Empty class with no members, so it carries no data of its own.
 */
namespace ALMERO.SvcModel.Wxdc
{
    public class WxdcBaseInfoModel
    {
    }
}
