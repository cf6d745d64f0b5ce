/*
 * Maps rows of Inventory.ScanSlab for LINQ to SQL. Each row has a key, an optional SlabUID link, a
 * timestamp, four required text columns and an Applied flag. Column setters raise change events
 * around the field write, with partial hooks on either side, so the data context can track edits.
 * The Slab reference and the SlabUID key are kept in step. Assigning Slab updates that Slab's
 * ScanSlabs collection and the key, and the key cannot be set directly once the reference is in
 * use.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using System.Data.Linq;
using System.Data;
using System.Data.Linq.SqlClient;

namespace ServiceContracts
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Inventory.ScanSlab")]
	public partial class ScanSlab : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _ScanSlabID;
		
		private System.Nullable<System.Guid> _SlabUID;
		
		private System.DateTime _Timestamp;
		
		private string _Username;
		
		private string _Location;
		
		private bool _Applied;
		
		private string _InitialLocation;
		
		private string _Scan;

		/// <summary>
		/// At its default value this EntityRef holds no loaded or assigned Slab, so SlabUID may be
		/// written directly until the Slab property is used.
		/// </summary>
		private EntityRef<Slab> _Slab;

		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnScanSlabIDChanging(System.Guid value);
		partial void OnScanSlabIDChanged();
		partial void OnSlabUIDChanging(System.Nullable<System.Guid> value);
		partial void OnSlabUIDChanged();
		partial void OnTimestampChanging(System.DateTime value);
		partial void OnTimestampChanged();
		partial void OnUsernameChanging(string value);
		partial void OnUsernameChanged();
		partial void OnLocationChanging(string value);
		partial void OnLocationChanged();
		partial void OnAppliedChanging(bool value);
		partial void OnAppliedChanged();
		partial void OnInitialLocationChanging(string value);
		partial void OnInitialLocationChanged();
		partial void OnScanChanging(string value);
		partial void OnScanChanged();
		#endregion

		/// <summary>
		/// Only the OnCreated hook runs here. The EntityRef needs no setup because its default
		/// struct value is a valid empty reference.
		/// </summary>
		public ScanSlab()
		{
			this.OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScanSlabID", DbType="uniqueidentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid ScanSlabID
		{
			get
			{
				return this._ScanSlabID;
			}
			set
			{
				if ((this._ScanSlabID != value))
				{
					this.OnScanSlabIDChanging(value);
					this.SendPropertyChanging();
					this._ScanSlabID = value;
					this.SendPropertyChanged("ScanSlabID");
					this.OnScanSlabIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SlabUID", DbType="uniqueidentifier")]
		public System.Nullable<System.Guid> SlabUID
		{
			get
			{
				return this._SlabUID;
			}
			set
			{
				if ((this._SlabUID != value))
				{
					// Throws once Slab has been loaded or assigned, because a directly written key
					// could then name a different slab than the reference. Reassign Slab instead.
					if (this._Slab.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnSlabUIDChanging(value);
					this.SendPropertyChanging();
					this._SlabUID = value;
					this.SendPropertyChanged("SlabUID");
					this.OnSlabUIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Unlike a database-generated column, this datetime is stored as set in code. It takes
		/// part in update checks, since no UpdateCheck setting excludes it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Timestamp]", Storage="_Timestamp", DbType="datetime NOT NULL")]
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
		
		/// <summary>
		/// CanBeNull=false tells LINQ to SQL this string column is required, matching NOT NULL.
		/// Location, InitialLocation and Scan are mapped the same way, and InitialLocation is
		/// limited to 32 characters rather than 64.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Username", DbType="nvarchar(64) NOT NULL", CanBeNull=false)]
		public string Username
		{
			get
			{
				return this._Username;
			}
			set
			{
				if ((this._Username != value))
				{
					this.OnUsernameChanging(value);
					this.SendPropertyChanging();
					this._Username = value;
					this.SendPropertyChanged("Username");
					this.OnUsernameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Location", DbType="nvarchar(64) NOT NULL", CanBeNull=false)]
		public string Location
		{
			get
			{
				return this._Location;
			}
			set
			{
				if ((this._Location != value))
				{
					this.OnLocationChanging(value);
					this.SendPropertyChanging();
					this._Location = value;
					this.SendPropertyChanged("Location");
					this.OnLocationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Applied", DbType="bit NOT NULL")]
		public bool Applied
		{
			get
			{
				return this._Applied;
			}
			set
			{
				if ((this._Applied != value))
				{
					this.OnAppliedChanging(value);
					this.SendPropertyChanging();
					this._Applied = value;
					this.SendPropertyChanged("Applied");
					this.OnAppliedChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InitialLocation", DbType="nvarchar(32) NOT NULL", CanBeNull=false)]
		public string InitialLocation
		{
			get
			{
				return this._InitialLocation;
			}
			set
			{
				if ((this._InitialLocation != value))
				{
					this.OnInitialLocationChanging(value);
					this.SendPropertyChanging();
					this._InitialLocation = value;
					this.SendPropertyChanged("InitialLocation");
					this.OnInitialLocationChanged();
				}
			}
		}
		
		/// <summary>
		/// The Scan property maps to the lower-case column name scan.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="scan", Storage="_Scan", DbType="nvarchar(64) NOT NULL", CanBeNull=false)]
		public string Scan
		{
			get
			{
				return this._Scan;
			}
			set
			{
				if ((this._Scan != value))
				{
					this.OnScanChanging(value);
					this.SendPropertyChanging();
					this._Scan = value;
					this.SendPropertyChanged("Scan");
					this.OnScanChanged();
				}
			}
		}
		
		/// <summary>
		/// CASCADE declares that deleting a Slab removes its scan rows. The key column is nullable,
		/// so a ScanSlab may also exist with no Slab.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Slab_ScanSlab", Storage="_Slab", ThisKey="SlabUID", OtherKey="SlabID", IsForeignKey=true, DeleteRule="CASCADE")]
		public Slab Slab
		{
			get
			{
				return this._Slab.Entity;
			}
			set
			{
				Slab previousValue = this._Slab.Entity;
				// Proceeds when the target differs or no value has been assigned yet. Assigning
				// null to a fresh entity therefore still marks the reference as assigned and
				// blocks direct writes to SlabUID.
				if (((previousValue != value) 
							|| (this._Slab.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the row is removed from the old Slab's
						// ScanSlabs, so a re-entrant call during Remove sees no previous slab.
						this._Slab.Entity = null;
						previousValue.ScanSlabs.Remove(this);
					}
					this._Slab.Entity = value;
					if ((value != null))
					{
						value.ScanSlabs.Add(this);
						// Copies the new Slab's SlabID into the field directly, skipping the
						// SlabUID setter that would now throw. For example, moving from slab A to
						// slab B removes this row from A.ScanSlabs, adds it to B.ScanSlabs and
						// sets SlabUID to B's SlabID.
						this._SlabUID = value.SlabID;
					}
					else
					{
						this._SlabUID = default(Nullable<System.Guid>);
					}
					// Only a Slab change event is raised here; listeners watching SlabUID get no
					// notice of the key change made above.
					this.SendPropertyChanged("Slab");
				}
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
	}
}
