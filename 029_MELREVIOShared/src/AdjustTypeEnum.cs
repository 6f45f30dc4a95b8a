/*
 * Adjustment kinds with fixed, non-contiguous codes 2, 5, 7 and 12.
 */
namespace MELREVIO.Shared
{
	public enum AdjustTypeEnum
	{ 
		其他入库 = 5,
		报损出库 = 7,
		其他出库 = 12,
		报溢入库 = 2
	}
}
