/*
 * Nests a private two-member enum, AFL = 1 and PFL = 2, in ComFacade.
 */
using MixingConsole.Common;
using MixingConsole.Data;

namespace MixingConsole.Communicate
{
	public partial class ComFacade : IComStsAccessor
	{
		private enum enAflPfl
		{
			AFL = 1,
			PFL = 2,
		}
	}
}
