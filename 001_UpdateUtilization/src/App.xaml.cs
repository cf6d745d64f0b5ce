/*
 * Stores the single command-line argument as the connection string in connection.c, or shows a
 * message and shuts down when the argument count differs.
 */
using System.Linq;
using System.Windows;

namespace UpdateUtilization
{
	static class connection
	{
		public static string c;
	}

	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>
	public partial class App : Application
	{
		private void Application_Startup(object sender, StartupEventArgs e)
		{
			if (e.Args.Length == 1)
				connection.c = e.Args[0];
			else
			{
				MessageBox.Show("This program must be run from the Slabsmith Database Administrator software.");
				Shutdown();
			}
		}
	}
}
