/*
 * Confirmation states; 全部 and 未确认 both equal 0, so they compare equal.
 */
namespace MELREVIO.Shared
{
	public enum StateTypeEnum
	{
		全部 = 0,
		已确认 = 1,
		未确认 = 0,
		取消 = 2
	}
}
