namespace ServiceContracts
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MachineConfig")]
	public class MachineConfig : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _Id;
		
		private string _Id1;
		
		private string _DXFConfig;

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		public MachineConfig()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="uniqueidentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid MachineConfigID
		{
			get
			{
				return this._Id;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id1", DbType="nvarchar(32) NOT NULL", CanBeNull=false)]
		public string ID
		{
			get
			{
				return this._Id1;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DXFConfig", DbType="nvarchar(max) NOT NULL", CanBeNull=false)]
		public string DXFConfig
		{
			get
			{
				return this._DXFConfig;
			}
			set
			{
			}
		}
		
		protected virtual void SendPropertyChanging()
		{
		}
		   
		protected virtual void SendPropertyChanged(String propertyName)
		{
		}
	}
}
#pragma warning restore 1591
