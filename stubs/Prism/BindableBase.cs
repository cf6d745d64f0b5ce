// STAND-IN for Prism.Mvvm.BindableBase of the Prism.Core package, which no registry here serves.
// Only the members the project calls: SetProperty and RaisePropertyChanged.
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Prism { }

namespace Prism.Mvvm
{
	/// <summary>A base for view models: raises PropertyChanged when a property gets a new value.</summary>
	public abstract class BindableBase : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>Stores value and raises PropertyChanged, unless it equals what is stored; true on a change.</summary>
		protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
		{
			if (EqualityComparer<T>.Default.Equals(storage, value)) return false;
			storage = value;
			RaisePropertyChanged(propertyName);
			return true;
		}

		protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
