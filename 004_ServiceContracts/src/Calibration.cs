/*
 * Maps rows of the dbo.Calibrations table to objects that LINQ to SQL can track. Each column
 * setter runs the same sequence: it skips if the value is unchanged, calls the partial Changing
 * hook, raises PropertyChanging, stores the field, raises PropertyChanged and calls the Changed
 * hook. Slabs is the one-to-many side of the Calibration_Slab association, joining CalibrationID
 * to each Slab's CalibrationUID. Its attach and detach handlers keep each Slab's back-reference in
 * step with membership.
 */
using System;
using System.Linq.Expressions;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using System.Data.Linq;
using System.Data;
using System.Data.Linq.SqlClient;

namespace ServiceContracts
{
	[Table(Name="dbo.Calibrations")]
	public partial class Calibration : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared argument object is reused for every PropertyChanging raise. It names no
		/// specific property, so listeners learn only that this entity is about to change, not
		/// which member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _CalibrationID;
		
		private System.String _Name;
		
		private System.Data.Linq.Binary _Data;
		
		private System.Boolean _Inactive;
		
		private System.DateTime _Timestamp;
		
		private System.Nullable<System.Guid> _PhotostationUID;
		
		private EntitySet<Slab> _Slabs;

		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnCalibrationIDChanging(System.Guid value);
		partial void OnCalibrationIDChanged();
		partial void OnNameChanging(string value);
		partial void OnNameChanged();
		partial void OnDataChanging(System.Data.Linq.Binary value);
		partial void OnDataChanged();
		partial void OnInactiveChanging(bool value);
		partial void OnInactiveChanged();
		partial void OnTimestampChanging(System.DateTime value);
		partial void OnTimestampChanged();
		partial void OnPhotostationUIDChanging(System.Nullable<System.Guid> value);
		partial void OnPhotostationUIDChanged();
		#endregion

		public Calibration()
		{
			// The set is built before OnCreated runs, so the hook can already use Slabs. The two
			// delegates fire when a Slab joins or leaves the set.
			this._Slabs = new EntitySet<Slab>(new Action<Slab>(this.attach_Slabs), new Action<Slab>(this.detach_Slabs));
			this.OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CalibrationID", DbType="uniqueidentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid CalibrationID
		{
			get
			{
				return this._CalibrationID;
			}
			set
			{
				// Assigning the current value is a no-op: no hooks run and no events fire, so no
				// modification is reported.
				if ((this._CalibrationID != value))
				{
					this.OnCalibrationIDChanging(value);
					this.SendPropertyChanging();
					this._CalibrationID = value;
					this.SendPropertyChanged("CalibrationID");
					this.OnCalibrationIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="nvarchar(64)")]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.OnNameChanging(value);
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
					this.OnNameChanged();
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never keeps this large varbinary(max) column out of the
		/// optimistic-concurrency comparison on updates. The brackets quote the column name in SQL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Data]", Storage="_Data", DbType="varbinary(max)", UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Data
		{
			get
			{
				return this._Data;
			}
			set
			{
				if ((this._Data != value))
				{
					this.OnDataChanging(value);
					this.SendPropertyChanging();
					this._Data = value;
					this.SendPropertyChanged("Data");
					this.OnDataChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Inactive", DbType="bit NOT NULL")]
		public bool Inactive
		{
			get
			{
				return this._Inactive;
			}
			set
			{
				if ((this._Inactive != value))
				{
					this.OnInactiveChanging(value);
					this.SendPropertyChanging();
					this._Inactive = value;
					this.SendPropertyChanged("Inactive");
					this.OnInactiveChanged();
				}
			}
		}
		
		/// <summary>
		/// The database supplies this value (IsDbGenerated), and AutoSync.Always reads it back
		/// after inserts and updates, so a value assigned in code does not survive a submit. It is
		/// also excluded from concurrency checks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Timestamp]", Storage="_Timestamp", AutoSync=AutoSync.Always, DbType="date NOT NULL", IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public System.DateTime Timestamp
		{
			get
			{
				return this._Timestamp;
			}
			set
			{
				if ((this._Timestamp != value))
				{
					this.OnTimestampChanging(value);
					this.SendPropertyChanging();
					this._Timestamp = value;
					this.SendPropertyChanged("Timestamp");
					this.OnTimestampChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PhotostationUID", DbType="uniqueidentifier")]
		public System.Nullable<System.Guid> PhotostationUID
		{
			get
			{
				return this._PhotostationUID;
			}
			set
			{
				if ((this._PhotostationUID != value))
				{
					this.OnPhotostationUIDChanging(value);
					this.SendPropertyChanging();
					this._PhotostationUID = value;
					this.SendPropertyChanged("PhotostationUID");
					this.OnPhotostationUIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Calibration_Slab", Storage="_Slabs", ThisKey="CalibrationID", OtherKey="CalibrationUID")]
		public EntitySet<Slab> Slabs
		{
			get
			{
				return this._Slabs;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than the reference, so
				// the attach and detach handlers stay wired to this entity.
				this._Slabs.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// The EntitySet calls this when a Slab is added. It points the Slab's own Calibration
		/// property at this entity so both sides of the association agree.
		/// </summary>
		private void attach_Slabs(Slab entity)
		{
			this.SendPropertyChanging();
			entity.Calibration = this;
		}
		
		/// <summary>
		/// Counterpart of attach_Slabs for removal. Both raise PropertyChanging first because
		/// altering the collection counts as a change to this entity.
		/// </summary>
		private void detach_Slabs(Slab entity)
		{
			this.SendPropertyChanging();
			entity.Calibration = null;
		}
	}
}
