// STAND-IN for the obfuscator's string table QMLrA1n50lnWDq8ZGK.InitHelper, whose data is not
// part of the shipped code. It decodes nothing: each offset gets a fixed text of its own
// ("InitHelper.<offset>"), so the task host's event name (offset 548) is stable.
namespace QMLrA1n50lnWDq8ZGK
{
	internal static class InitHelper
	{
		public static string GetString(int offset)
		{
			return "InitHelper." + offset;
		}
	}
}
