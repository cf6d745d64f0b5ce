/*
 * Maps one row of dbo.JobSlabs, linking a JobItem to a Slab with a location, a color and optional
 * utilized, reserved and waste figures, and owning a set of JobSlabContour rows. Column setters
 * skip equal values, call the partial Changing hook, raise PropertyChanging, store the value,
 * raise PropertyChanged and call the Changed hook. The JobItem and Slab references each keep their
 * key field and the other side's JobSlabs collection consistent. Adding a contour to
 * JobSlabContours runs attach_JobSlabContours, and removing one runs detach_JobSlabContours; both
 * point the contour's back-reference at this slab or clear it. JobSlabID is not
 * database-generated, so its value comes from the object.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.JobSlabs")]
	public partial class JobSlab : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// This one empty-named instance is reused by SendPropertyChanging for every property, so
		/// listeners cannot tell which member is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _JobSlabID;
		
		private System.Guid _JobItemUID;
		
		private System.Guid _SlabUID;
		
		private string _Location;
		
		private string _Color;
		
		private System.Nullable<double> _Utilized;
		
		private System.Nullable<double> _Reserved;
		
		private System.Nullable<double> _Waste;
		
		/// <summary>
		/// This child collection is built with add and remove callbacks in the constructor. Those
		/// callbacks keep each contour's JobSlab reference matching its membership here.
		/// </summary>
		private EntitySet<JobSlabContour> _JobSlabContours;
		
		/// <summary>
		/// While a JobItem is loaded or assigned here, HasLoadedOrAssignedValue blocks direct
		/// writes to JobItemUID.
		/// </summary>
		private EntityRef<JobItem> _JobItem;
		
		/// <summary>
		/// This reference guards SlabUID in the same way.
		/// </summary>
		private EntityRef<Slab> _Slab;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnJobSlabIDChanging(System.Guid value);
    partial void OnJobSlabIDChanged();
    partial void OnJobItemUIDChanging(System.Guid value);
    partial void OnJobItemUIDChanged();
    partial void OnSlabUIDChanging(System.Guid value);
    partial void OnSlabUIDChanged();
    partial void OnLocationChanging(string value);
    partial void OnLocationChanged();
    partial void OnColorChanging(string value);
    partial void OnColorChanged();
    partial void OnUtilizedChanging(System.Nullable<double> value);
    partial void OnUtilizedChanged();
    partial void OnReservedChanging(System.Nullable<double> value);
    partial void OnReservedChanged();
    partial void OnWasteChanging(System.Nullable<double> value);
    partial void OnWasteChanged();
    #endregion
		
		public JobSlab()
		{
			// Adding a contour to the set calls attach_JobSlabContours, and removing one calls
			// detach_JobSlabContours, so both sides of the link update together.
			this._JobSlabContours = new EntitySet<JobSlabContour>(new Action<JobSlabContour>(this.attach_JobSlabContours), new Action<JobSlabContour>(this.detach_JobSlabContours));
			this._JobItem = default(EntityRef<JobItem>);
			this._Slab = default(EntityRef<Slab>);
			this.OnCreated();
		}
		
		/// <summary>
		/// Without IsDbGenerated, the key must be assigned on the object before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JobSlabID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid JobSlabID
		{
			get
			{
				return this._JobSlabID;
			}
			set
			{
				if ((this._JobSlabID != value))
				{
					this.OnJobSlabIDChanging(value);
					this.SendPropertyChanging();
					this._JobSlabID = value;
					this.SendPropertyChanged("JobSlabID");
					this.OnJobSlabIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JobItemUID", DbType="UniqueIdentifier NOT NULL")]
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
					// Once JobItem is set or loaded, changing the key through this setter throws;
					// reassign JobItem instead.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SlabUID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid SlabUID
		{
			get
			{
				return this._SlabUID;
			}
			set
			{
				if ((this._SlabUID != value))
				{
					// The same guard applies to Slab: the key may only follow the Slab reference
					// once that reference is set or loaded.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Location", DbType="NVarChar(128)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Color", DbType="NVarChar(10)")]
		public string Color
		{
			get
			{
				return this._Color;
			}
			set
			{
				if ((this._Color != value))
				{
					this.OnColorChanging(value);
					this.SendPropertyChanging();
					this._Color = value;
					this.SendPropertyChanged("Color");
					this.OnColorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Utilized", DbType="float")]
		public System.Nullable<double> Utilized
		{
			get
			{
				return this._Utilized;
			}
			set
			{
				// The lifted != on Nullable<double> treats null and 0.0 as different, so going
				// from null to 0.0 raises events. Assigning NaN over NaN also raises them, because
				// NaN never equals itself.
				if ((this._Utilized != value))
				{
					this.OnUtilizedChanging(value);
					this.SendPropertyChanging();
					this._Utilized = value;
					this.SendPropertyChanged("Utilized");
					this.OnUtilizedChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Reserved", DbType="float")]
		public System.Nullable<double> Reserved
		{
			get
			{
				return this._Reserved;
			}
			set
			{
				if ((this._Reserved != value))
				{
					this.OnReservedChanging(value);
					this.SendPropertyChanging();
					this._Reserved = value;
					this.SendPropertyChanged("Reserved");
					this.OnReservedChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Waste", DbType="float")]
		public System.Nullable<double> Waste
		{
			get
			{
				return this._Waste;
			}
			set
			{
				if ((this._Waste != value))
				{
					this.OnWasteChanging(value);
					this.SendPropertyChanging();
					this._Waste = value;
					this.SendPropertyChanged("Waste");
					this.OnWasteChanged();
				}
			}
		}
		
		/// <summary>
		/// This is the parent side of the link: each contour's JobSlabUID holds this slab's
		/// JobSlabID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="JobSlab_JobSlabContour", Storage="_JobSlabContours", ThisKey="JobSlabID", OtherKey="JobSlabUID")]
		public EntitySet<JobSlabContour> JobSlabContours
		{
			get
			{
				return this._JobSlabContours;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than the set object, so
				// the attach and detach callbacks stay wired.
				this._JobSlabContours.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="JobItem_JobSlab", Storage="_JobItem", ThisKey="JobItemUID", OtherKey="JobItemID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public JobItem JobItem
		{
			get
			{
				return this._JobItem.Entity;
			}
			set
			{
				JobItem previousValue = this._JobItem.Entity;
				// The unloaded-reference condition lets a first assignment through even if it
				// matches the current entity, so the reference becomes marked as assigned.
				if (((previousValue != value) 
							|| (this._JobItem.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before leaving the old JobItem's JobSlabs, so a
						// re-entrant null assignment from that collection finds nothing to do.
						this._JobItem.Entity = null;
						previousValue.JobSlabs.Remove(this);
					}
					this._JobItem.Entity = value;
					if ((value != null))
					{
						value.JobSlabs.Add(this);
						// The key is written to the field, bypassing the JobItemUID setter, which
						// would throw now that the reference is assigned.
						this._JobItemUID = value.JobItemID;
					}
					else
					{
						// Because of DeleteOnNull, a slab left without a JobItem is deleted on
						// submit rather than stored with an empty key.
						this._JobItemUID = default(System.Guid);
					}
					this.SendPropertyChanged("JobItem");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Slab_JobSlab", Storage="_Slab", ThisKey="SlabUID", OtherKey="SlabID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Slab Slab
		{
			get
			{
				return this._Slab.Entity;
			}
			set
			{
				Slab previousValue = this._Slab.Entity;
				if (((previousValue != value) 
							|| (this._Slab.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The slab reference is cleared before removal for the same reason as
						// JobItem: re-entry with null then finds nothing to change.
						this._Slab.Entity = null;
						previousValue.JobSlabs.Remove(this);
					}
					this._Slab.Entity = value;
					if ((value != null))
					{
						value.JobSlabs.Add(this);
						// The foreign key follows the new slab's SlabID directly, without going
						// through the guarded SlabUID setter.
						this._SlabUID = value.SlabID;
					}
					else
					{
						// Clearing Slab empties the key, and DeleteOnNull turns this row into a
						// delete on submit.
						this._SlabUID = default(System.Guid);
					}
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
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void attach_JobSlabContours(JobSlabContour entity)
		{
			// This slab is reported as changing before the contour's back-reference moves, so the
			// tracker records the altered relationship.
			this.SendPropertyChanging();
			// The contour is pointed back at this slab, so the child's reference agrees with its
			// membership in this set.
			entity.JobSlab = this;
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void detach_JobSlabContours(JobSlabContour entity)
		{
			this.SendPropertyChanging();
			// Removal from the set clears the contour's back-reference, so the contour no longer
			// names this slab.
			entity.JobSlab = null;
		}
	}
}
#pragma warning restore 1591
