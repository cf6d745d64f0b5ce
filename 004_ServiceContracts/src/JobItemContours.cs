/*
 * Maps rows of dbo.JobItemContours for LINQ to SQL; each row belongs to one JobItem and may point
 * to one Slab. Plain columns use a fixed setter sequence: a guard, a hook, an event, the store, an
 * event and a hook. The two foreign keys are tied to EntityRef fields: once a reference is loaded
 * or assigned, the key can change only through the reference property. The reference setters
 * update the other side's JobItemContours collection and copy the parent's key into the private
 * field, so key, reference and parent collection stay consistent.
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
	[Table(Name="dbo.JobItemContours")]
	public partial class JobItemContour : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _JobItemContourID;
		
		private System.Guid _JobItemUID;
		
		private System.Nullable<System.Guid> _SlabUID;
		
		private System.String _ContourType;
		
		private System.Data.Linq.Binary _Data;
		
		private EntityRef<JobItem> _JobItem;
		
		/// <summary>
		/// _JobItem and _Slab are structs the constructor leaves at default. That default means
		/// nothing is loaded or assigned until a reference is set.
		/// </summary>
		private EntityRef<Slab> _Slab;

		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnJobItemContourIDChanging(System.Guid value);
		partial void OnJobItemContourIDChanged();
		partial void OnJobItemUIDChanging(System.Guid value);
		partial void OnJobItemUIDChanged();
		partial void OnSlabUIDChanging(System.Nullable<System.Guid> value);
		partial void OnSlabUIDChanged();
		partial void OnContourTypeChanging(string value);
		partial void OnContourTypeChanged();
		partial void OnDataChanging(System.Data.Linq.Binary value);
		partial void OnDataChanged();
		#endregion

		public JobItemContour()
		{
			this.OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JobItemContourID", DbType="uniqueidentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid JobItemContourID
		{
			get
			{
				return this._JobItemContourID;
			}
			set
			{
				if ((this._JobItemContourID != value))
				{
					this.OnJobItemContourIDChanging(value);
					this.SendPropertyChanging();
					this._JobItemContourID = value;
					this.SendPropertyChanged("JobItemContourID");
					this.OnJobItemContourIDChanged();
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
					// Once JobItem has been loaded or assigned, changing the key directly would
					// disagree with that reference. The setter therefore throws
					// ForeignKeyReferenceAlreadyHasValueException; set JobItem instead.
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
					// The optional Slab link uses the same guard. While no Slab is loaded or
					// assigned, the key may be set freely, including to null.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContourType", DbType="nvarchar(32)")]
		public string ContourType
		{
			get
			{
				return this._ContourType;
			}
			set
			{
				if ((this._ContourType != value))
				{
					this.OnContourTypeChanging(value);
					this.SendPropertyChanging();
					this._ContourType = value;
					this.SendPropertyChanged("ContourType");
					this.OnContourTypeChanged();
				}
			}
		}
		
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
		
		/// <summary>
		/// DeleteRule CASCADE declares that deleting a JobItem deletes its contours. The Slab link
		/// below uses SET NULL instead, which keeps the contour and clears SlabUID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="JobItem_JobItemContour", Storage="_JobItem", ThisKey="JobItemUID", OtherKey="JobItemID", IsForeignKey=true, DeleteRule="CASCADE")]
		public JobItem JobItem
		{
			get
			{
				return this._JobItem.Entity;
			}
			set
			{
				JobItem previousValue = this._JobItem.Entity;
				// The second test lets the first assignment proceed even when it equals the
				// current value, for example null on a fresh object. The reference then becomes
				// marked as assigned and the key is written.
				if (((previousValue != value) 
							|| (this._JobItem.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so if the removal re-enters this
						// setter it finds no previous value and does not remove again.
						this._JobItem.Entity = null;
						previousValue.JobItemContours.Remove(this);
					}
					this._JobItem.Entity = value;
					if ((value != null))
					{
						value.JobItemContours.Add(this);
						// The key is written to the field, not through JobItemUID, whose setter
						// would throw now that the reference is assigned. As a result, no
						// JobItemUID events are raised.
						this._JobItemUID = value.JobItemID;
					}
					else
					{
						// JobItemUID is not nullable, so detaching stores default(Guid) rather
						// than null.
						this._JobItemUID = default(System.Guid);
					}
					this.SendPropertyChanged("JobItem");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Slab_JobItemContour", Storage="_Slab", ThisKey="SlabUID", OtherKey="SlabID", IsForeignKey=true, DeleteRule="SET NULL")]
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
						this._Slab.Entity = null;
						previousValue.JobItemContours.Remove(this);
					}
					this._Slab.Entity = value;
					if ((value != null))
					{
						value.JobItemContours.Add(this);
						this._SlabUID = value.SlabID;
					}
					else
					{
						// For the optional Slab, detaching sets SlabUID to null, matching the
						// nullable uniqueidentifier column.
						this._SlabUID = default(Nullable<System.Guid>);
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
	}
}
