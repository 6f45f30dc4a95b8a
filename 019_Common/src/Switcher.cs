/*
 * Declares a Device subclass with an empty constructor and no members.
 */
using MELREVIO.Shared;

namespace Common
{
	public class Switcher : Device
	{
		public Switcher()
		{
		}
	}
}
