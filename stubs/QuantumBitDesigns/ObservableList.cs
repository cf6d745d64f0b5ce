// STAND-IN for QuantumBitDesigns.Core.ObservableList<T>, which no registry here serves: an
// ObservableCollection that may be changed from any thread and raises its change events on the
// dispatcher of the thread that created it.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Threading;

namespace QuantumBitDesigns.Core
{
	public class ObservableList<T> : ObservableCollection<T>
	{
		private readonly Dispatcher dispatcher = Dispatcher.FromThread(System.Threading.Thread.CurrentThread);

		protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
		{
			if (dispatcher == null || dispatcher.CheckAccess())
				base.OnCollectionChanged(e);
			else
				dispatcher.BeginInvoke(new System.Action(() => base.OnCollectionChanged(e)));
		}

		protected override void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			if (dispatcher == null || dispatcher.CheckAccess())
				base.OnPropertyChanged(e);
			else
				dispatcher.BeginInvoke(new System.Action(() => base.OnPropertyChanged(e)));
		}
	}
}
