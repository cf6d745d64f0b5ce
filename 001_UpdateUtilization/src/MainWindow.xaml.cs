/*
 * Uses an UpdateModel as the window's data context, disposes it when the window closes, and runs
 * its Process on a thread-pool task for each button click.
 */
using System.ComponentModel;
using System.Windows;

namespace UpdateUtilization
{
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : Window
	{
		private UpdateModel model;

		public MainWindow()
		{
			model = new UpdateModel();

			InitializeComponent();

			DataContext = model;
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);

			model.Dispose();
		}

		private async void Button_Click(object sender, RoutedEventArgs e)
		{
			// Process runs off the UI thread, so its property updates reach bindings from that
			// worker thread.
			await System.Threading.Tasks.Task.Run(() =>
			{
				model.Process();
			});
		}
	}
}
