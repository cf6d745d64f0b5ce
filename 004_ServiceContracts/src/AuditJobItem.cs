/*
 * Maps one row of the Audit.JobItem table: a recorded activity by a username, with optional before
 * and after text, tied to a JobItem through JobItemUID. Every column setter follows the same
 * sequence: skip equal values, call the partial Changing hook, raise PropertyChanging, store the
 * field, raise PropertyChanged, then call the Changed hook. The LINQ to SQL change tracker relies
 * on PropertyChanging arriving before the field changes. Timestamp and JobItemTransactionID come
 * from the database. The JobItem association keeps the foreign-key field and the parent's
 * AuditJobItems collection in step.
 */
#pragma warning disable 1591

namespace ServiceContracts
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Audit.JobItem")]
	public partial class AuditJobItem : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is passed for every property, so
		/// PropertyChanging listeners learn only that the entity is about to change, not which
		/// member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.DateTime _Timestamp;
		
		private string _Activity;
		
		private string _Username;
		
		private string _Before;
		
		private string _After;
		
		private System.Guid _JobItemTransactionID;
		
		private System.Guid _JobItemUID;
		
		/// <summary>
		/// Once this reference is loaded or assigned, HasLoadedOrAssignedValue turns true and the
		/// JobItemUID setter refuses direct changes.
		/// </summary>
		private EntityRef<JobItem> _JobItem;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnTimestampChanging(System.DateTime value);
    partial void OnTimestampChanged();
    partial void OnActivityChanging(string value);
    partial void OnActivityChanged();
    partial void OnUsernameChanging(string value);
    partial void OnUsernameChanged();
    partial void OnBeforeChanging(string value);
    partial void OnBeforeChanged();
    partial void OnAfterChanging(string value);
    partial void OnAfterChanged();
    partial void OnJobItemTransactionIDChanging(System.Guid value);
    partial void OnJobItemTransactionIDChanged();
    partial void OnJobItemUIDChanging(System.Guid value);
    partial void OnJobItemUIDChanged();
    #endregion
		
		public AuditJobItem()
		{
			// A default EntityRef has no loaded or assigned value, so JobItemUID can be set
			// directly until JobItem itself is touched.
			this._JobItem = default(EntityRef<JobItem>);
			this.OnCreated();
		}
		
		/// <summary>
		/// Because the column is database-generated with AutoSync.Always, LINQ to SQL reads it back
		/// after both insert and update. UpdateCheck.Never keeps it out of the concurrency check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Timestamp]", Storage="_Timestamp", DbType="datetime NOT NULL", AutoSync=AutoSync.Always, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public System.DateTime Timestamp
		{
			get
			{
				return this._Timestamp;
			}
			set
			{
				// Assigning the value already held raises no events, so the entity is not marked
				// as modified.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Activity", DbType="nvarchar(256) NOT NULL", CanBeNull=false)]
		public string Activity
		{
			get
			{
				return this._Activity;
			}
			set
			{
				if ((this._Activity != value))
				{
					this.OnActivityChanging(value);
					this.SendPropertyChanging();
					this._Activity = value;
					this.SendPropertyChanged("Activity");
					this.OnActivityChanged();
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Before]", Storage="_Before", DbType="nvarchar(64)")]
		public string Before
		{
			get
			{
				return this._Before;
			}
			set
			{
				if ((this._Before != value))
				{
					this.OnBeforeChanging(value);
					this.SendPropertyChanging();
					this._Before = value;
					this.SendPropertyChanged("Before");
					this.OnBeforeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[After]", Storage="_After", DbType="nvarchar(64)")]
		public string After
		{
			get
			{
				return this._After;
			}
			set
			{
				if ((this._After != value))
				{
					this.OnAfterChanging(value);
					this.SendPropertyChanging();
					this._After = value;
					this.SendPropertyChanged("After");
					this.OnAfterChanged();
				}
			}
		}
		
		/// <summary>
		/// The key is generated by the database and read back only after insert; it is never part
		/// of update checks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JobItemTransactionID", AutoSync=AutoSync.OnInsert, DbType="uniqueidentifier NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public System.Guid JobItemTransactionID
		{
			get
			{
				return this._JobItemTransactionID;
			}
			set
			{
				if ((this._JobItemTransactionID != value))
				{
					this.OnJobItemTransactionIDChanging(value);
					this.SendPropertyChanging();
					this._JobItemTransactionID = value;
					this.SendPropertyChanged("JobItemTransactionID");
					this.OnJobItemTransactionIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JobItemUID", DbType="uniqueidentifier NOT NULL")]
		public System.Guid JobItemUID
		{
			get
			{
				return this._JobItemUID;
			}
			set
			{
				if ((this._JobItemUID != value))
				{
					// After the reference is set, the key may change only through the JobItem
					// property, so key and reference cannot disagree.
					if (this._JobItem.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnJobItemUIDChanging(value);
					this.SendPropertyChanging();
					this._JobItemUID = value;
					this.SendPropertyChanged("JobItemUID");
					this.OnJobItemUIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="JobItem_AuditJobItem", Storage="_JobItem", ThisKey="JobItemUID", OtherKey="JobItemID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public JobItem JobItem
		{
			get
			{
				return this._JobItem.Entity;
			}
			set
			{
				JobItem previousValue = this._JobItem.Entity;
				// The second condition lets the first assignment through even when it equals the
				// current entity, for example null onto an unloaded reference, so the reference
				// becomes marked as assigned.
				if (((previousValue != value) 
							|| (this._JobItem.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so any callback from the
						// parent's collection that re-enters this setter with null finds nothing
						// left to change.
						this._JobItem.Entity = null;
						previousValue.AuditJobItems.Remove(this);
					}
					this._JobItem.Entity = value;
					if ((value != null))
					{
						value.AuditJobItems.Add(this);
						// The key is written to the field directly, because the JobItemUID setter
						// would throw now that the reference is assigned.
						this._JobItemUID = value.JobItemID;
					}
					else
					{
						// With DeleteOnNull, an audit row left without a JobItem is deleted on
						// submit rather than saved with an empty key.
						this._JobItemUID = default(System.Guid);
					}
					this.SendPropertyChanged("JobItem");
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
				// Unlike the changing event, each call carries the name of the property that
				// changed.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
