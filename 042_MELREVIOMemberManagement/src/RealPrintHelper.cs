/*
 * Delegate type for a print call that takes a print model and an optional render name, which
 * defaults to null.
 */
namespace MELREVIO.MemberManagement
{
	public delegate void RealPrintAction(object printModel, string render = null);
}
