/*
 * Maps one row of the PurchaseOrders table to an object for LINQ to SQL, keeping its columns in
 * private fields and its related rows in EntityRef and EntitySet holders. Every column setter
 * compares the new value with the stored one. Only when they differ does it raise PropertyChanging
 * before the write and PropertyChanged after it, which is how a DataContext tracking this object
 * learns of edits. The four reference properties keep their key fields (BillTo, ShipTo, VendorUID,
 * TemplateUID) in step with the assigned entity. The line-item set calls back into each
 * PurchaseOrderLineItem so that both ends of that relation agree.
 */
namespace ServiceContracts
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PurchaseOrders")]
	public class PurchaseOrder : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name is passed for every PropertyChanging
		/// event, so no arguments object is allocated per edit; listeners are not told which
		/// property is about to change.
		/// </summary>
		static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.Guid _PurchaseOrderID;

		private System.Guid _VendorUID;

		private System.Guid _TemplateUID;

		private string _Number;

		private string _ShippingMethod;

		private string _Terms;

		private System.Nullable<System.Guid> _ShipTo;

		private bool _Complete;

		private string _Note;

		private System.Nullable<System.Guid> _BillTo;

		private decimal _Subtotal;

		private double _Tax;

		private decimal _Total;

		private System.Nullable<System.DateTime> _Date;

		private System.Nullable<System.DateTime> _DeliverBy;

		/// <summary>
		/// Line items whose PurchaseOrderUID joins to this order's PurchaseOrderID; built with
		/// attach and detach callbacks so adding or removing an item also rewrites that item's
		/// back-reference.
		/// </summary>
		private EntitySet<PurchaseOrderLineItem> _PurchaseOrderLineItems;
				
		/// <summary>
		/// Entity behind the BillTo key, reached through the CompanyAddress property.
		/// </summary>
		private EntityRef<CompanyAddress> _CompanyAddress;
		
		/// <summary>
		/// Entity behind the ShipTo key, reached through CompanyAddress1; both address references
		/// point at the CompanyAddress table and differ only in which key field they fill.
		/// </summary>
		private EntityRef<CompanyAddress> _CompanyAddress1;
		
		private EntityRef<Vendor> _Vendor;

		/// <summary>
		/// The association joins TemplateUID, not a field named after the slab, to SlabID.
		/// </summary>
		private EntityRef<Slab> _Slab;

		public PurchaseOrder()
		{
			// The set must exist before any item is attached, since the
			// PurchaseOrderLineItem.PurchaseOrder setter adds the item to this collection; the two
			// callbacks run on each Add and Remove.
			this._PurchaseOrderLineItems = new EntitySet<PurchaseOrderLineItem>(new Action<PurchaseOrderLineItem>(this.attach_PurchaseOrderLineItems), new Action<PurchaseOrderLineItem>(this.detach_PurchaseOrderLineItems));
		}

		/// <summary>
		/// Primary key; its setter raises the same change events as any column, so a key edit is
		/// visible to the tracker.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid PurchaseOrderID
		{
			get
			{
				return this._PurchaseOrderID;
			}
			set
			{
				// Equal values return early without events, so assigning the same value again does
				// not mark the object as modified; every column setter below follows this pattern.
				if ((this._PurchaseOrderID != value))
				{
					this.SendPropertyChanging();
					this._PurchaseOrderID = value;
					this.SendPropertyChanged("PurchaseOrderID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VendorUID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid VendorUID
		{
			get
			{
				return this._VendorUID;
			}
			set
			{
				if ((this._VendorUID != value))
				{
					this.SendPropertyChanging();
					this._VendorUID = value;
					this.SendPropertyChanged("VendorUID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TemplateUID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid TemplateUID
		{
			get
			{
				return this._TemplateUID;
			}
			set
			{
				if ((this._TemplateUID != value))
				{
					this.SendPropertyChanging();
					this._TemplateUID = value;
					this.SendPropertyChanged("TemplateUID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Number", DbType="NVarChar(16)")]
		public string Number
		{
			get
			{
				return this._Number;
			}
			set
			{
				if ((this._Number != value))
				{
					this.SendPropertyChanging();
					this._Number = value;
					this.SendPropertyChanged("Number");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShippingMethod", DbType="nvarchar(10)")]
		public string ShippingMethod
		{
			get
			{
				return this._ShippingMethod;
			}
			set
			{
				if ((this._ShippingMethod != value))
				{
					this.SendPropertyChanging();
					this._ShippingMethod = value;
					this.SendPropertyChanged("ShippingMethod");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Terms", DbType="nvarchar(10)")]
		public string Terms
		{
			get
			{
				return this._Terms;
			}
			set
			{
				if ((this._Terms != value))
				{
					this.SendPropertyChanging();
					this._Terms = value;
					this.SendPropertyChanged("Terms");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShipTo", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> ShipTo
		{
			get
			{
				return this._ShipTo;
			}
			set
			{
				// Comparison on Nullable<Guid> is lifted: two nulls count as equal and null
				// differs from any Guid, so setting null on an already empty ShipTo raises
				// nothing.
				if ((this._ShipTo != value))
				{
					this.SendPropertyChanging();
					this._ShipTo = value;
					this.SendPropertyChanged("ShipTo");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Complete", DbType="Bit NOT NULL")]
		public bool Complete
		{
			get
			{
				return this._Complete;
			}
			set
			{
				if ((this._Complete != value))
				{
					this.SendPropertyChanging();
					this._Complete = value;
					this.SendPropertyChanged("Complete");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Note", DbType="nvarchar(4000)")]
		public string Note
		{
			get
			{
				return this._Note;
			}
			set
			{
				if ((this._Note != value))
				{
					this.SendPropertyChanging();
					this._Note = value;
					this.SendPropertyChanged("Note");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillTo", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> BillTo
		{
			get
			{
				return this._BillTo;
			}
			set
			{
				if ((this._BillTo != value))
				{
					this.SendPropertyChanging();
					this._BillTo = value;
					this.SendPropertyChanged("BillTo");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Subtotal", DbType="Money NOT NULL")]
		public decimal Subtotal
		{
			get
			{
				return this._Subtotal;
			}
			set
			{
				if ((this._Subtotal != value))
				{
					this.SendPropertyChanging();
					this._Subtotal = value;
					this.SendPropertyChanged("Subtotal");
				}
			}
		}

		/// <summary>
		/// Subtotal and Total are decimal Money columns while Tax is a double Float column; no code
		/// here derives Total from the other two, so callers keep them consistent.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Tax", DbType="Float NOT NULL")]
		public double Tax
		{
			get
			{
				return this._Tax;
			}
			set
			{
				if ((this._Tax != value))
				{
					this.SendPropertyChanging();
					this._Tax = value;
					this.SendPropertyChanged("Tax");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Total", DbType="Money NOT NULL")]
		public decimal Total
		{
			get
			{
				return this._Total;
			}
			set
			{
				if ((this._Total != value))
				{
					this.SendPropertyChanging();
					this._Total = value;
					this.SendPropertyChanged("Total");
				}
			}
		}

		/// <summary>
		/// Marked as database-generated: with AutoSync.Always LINQ to SQL reads the value back
		/// after each insert and update, replacing what was set here, and UpdateCheck.Never leaves
		/// it out of the optimistic concurrency check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date", AutoSync=AutoSync.Always, DbType="Date", IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date
		{
			get
			{
				return this._Date;
			}
			set
			{
				if ((this._Date != value))
				{
					this.SendPropertyChanging();
					this._Date = value;
					this.SendPropertyChanged("Date");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DeliverBy", DbType="Date")]
		public System.Nullable<System.DateTime> DeliverBy
		{
			get
			{
				return this._DeliverBy;
			}
			set
			{
				if ((this._DeliverBy != value))
				{
					this.SendPropertyChanging();
					this._DeliverBy = value;
					this.SendPropertyChanged("DeliverBy");
				}
			}
		}
				
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PurchaseOrder_PurchaseOrderLineItem", Storage="_PurchaseOrderLineItems", ThisKey="PurchaseOrderID", OtherKey="PurchaseOrderUID")]
		public EntitySet<PurchaseOrderLineItem> PurchaseOrderLineItems
		{
			get
			{
				return this._PurchaseOrderLineItems;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than swapping the holder
				// object, so the callbacks created in the constructor stay attached.
				this._PurchaseOrderLineItems.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CompanyAddress_PurchaseOrder", Storage="_CompanyAddress", ThisKey="BillTo", OtherKey="CompanyAddressID", IsForeignKey=true)]
		public CompanyAddress CompanyAddress
		{
			get
			{
				return this._CompanyAddress.Entity;
			}
			set
			{
				CompanyAddress previousValue = this._CompanyAddress.Entity;
				// The HasLoadedOrAssignedValue test lets the first assignment through even when it
				// equals the current unloaded null, so setting null on a fresh order still writes
				// the key and raises events.
				if (((previousValue != value) || (this._CompanyAddress.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					this._CompanyAddress.Entity = value;
					// The key field is written directly, bypassing the BillTo setter, so only a
					// CompanyAddress event is raised. Example: assigning an address whose
					// CompanyAddressID is G sets BillTo to G; assigning null sets BillTo back to
					// null.
					if ((value != null))
					{
						this._BillTo = value.CompanyAddressID;
					}
					else
					{
						this._BillTo = default(System.Nullable<System.Guid>);
					}
					this.SendPropertyChanged("CompanyAddress");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CompanyAddress_PurchaseOrder1", Storage="_CompanyAddress1", ThisKey="ShipTo", OtherKey="CompanyAddressID", IsForeignKey=true)]
		public CompanyAddress CompanyAddress1
		{
			get
			{
				return this._CompanyAddress1.Entity;
			}
			set
			{
				CompanyAddress previousValue = this._CompanyAddress1.Entity;
				// Same pattern as CompanyAddress, but it fills ShipTo and raises CompanyAddress1.
				if (((previousValue != value) || (this._CompanyAddress1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					this._CompanyAddress1.Entity = value;
					if ((value != null))
					{
						this._ShipTo = value.CompanyAddressID;
					}
					else
					{
						this._ShipTo = default(System.Nullable<System.Guid>);
					}
					this.SendPropertyChanged("CompanyAddress1");
				}
			}
		}
		
		/// <summary>
		/// This setter updates only the key and this reference; it does not add the order to any
		/// collection on Vendor.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Vendor_PurchaseOrder", Storage="_Vendor", ThisKey="VendorUID", OtherKey="VendorID", IsForeignKey=true)]
		public Vendor Vendor
		{
			get
			{
				return this._Vendor.Entity;
			}
			set
			{
				Vendor previousValue = this._Vendor.Entity;
				if (((previousValue != value) || (this._Vendor.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					this._Vendor.Entity = value;
					if ((value != null))
					{
						this._VendorUID = value.VendorID;
					}
					else
					{
						// VendorUID is a non-nullable Guid over a NOT NULL column, so clearing the
						// vendor stores the default Guid instead of null.
						this._VendorUID = default(System.Guid);
					}
					this.SendPropertyChanged("Vendor");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Slab_PurchaseOrder", Storage="_Slab", ThisKey="TemplateUID", OtherKey="SlabID", IsForeignKey=true)]
		public Slab Slab
		{
			get
			{
				return this._Slab.Entity;
			}
			set
			{
				Slab previousValue = this._Slab.Entity;
				if (((previousValue != value) || (this._Slab.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					this._Slab.Entity = value;
					if ((value != null))
					{
						this._TemplateUID = value.SlabID;
					}
					else
					{
						// As with Vendor, clearing the slab leaves TemplateUID at the default Guid
						// because the field cannot hold null.
						this._TemplateUID = default(System.Guid);
					}
					this.SendPropertyChanged("Slab");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Called by every setter before its field is written, so a tracking DataContext can record
		/// original values first; the null check covers the case where no one is subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Called after the write with the property's name; a new arguments object is made each
		/// time because the name varies.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
				
		/// <summary>
		/// Runs when an item is added to PurchaseOrderLineItems; setting the item's PurchaseOrder
		/// points its reference and PurchaseOrderUID at this order, so the key follows the
		/// collection change.
		/// </summary>
		private void attach_PurchaseOrderLineItems(PurchaseOrderLineItem entity)
		{
			this.SendPropertyChanging();
			entity.PurchaseOrder = this;
		}
		
		/// <summary>
		/// Runs on Remove; setting the item's PurchaseOrder to null clears its key, and the
		/// DeleteOnNull setting on that association has LINQ to SQL delete the row at submit.
		/// </summary>
		private void detach_PurchaseOrderLineItems(PurchaseOrderLineItem entity)
		{
			this.SendPropertyChanging();
			entity.PurchaseOrder = null;
		}
	}
}
