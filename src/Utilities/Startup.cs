/*
 * Initialize is internal and static; its empty body performs no work.
 */
namespace Utilities
{
	internal class Startup
	{
		internal static void Initialize()
		{
		}
	}
}
