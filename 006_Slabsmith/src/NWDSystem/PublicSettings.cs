using System.Configuration;
using System.Globalization;

namespace NWDSystem
{
	/// <summary>Settings of the program, from its config file's appSettings; loaded on first read.</summary>
	public static class PublicSettings
	{
		private static double? currentPickTolerance;

		/// <summary>The pick tolerance (appSettings key CurrentPickTolerance); 0 when it is not set.</summary>
		public static double CurrentPickTolerance
		{
			get
			{
				if (!currentPickTolerance.HasValue)
				{
					string value = ConfigurationManager.AppSettings["CurrentPickTolerance"];
					currentPickTolerance = value == null ? 0.0 : double.Parse(value, CultureInfo.InvariantCulture);
				}
				return currentPickTolerance.Value;
			}
		}
	}
}
