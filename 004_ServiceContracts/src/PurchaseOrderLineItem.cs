/*
 * Maps one row of the PurchaseOrderLineItems table for LINQ to SQL, using the same notification
 * pattern as PurchaseOrder: each column setter skips equal values and otherwise raises
 * PropertyChanging, writes, then raises PropertyChanged. Three reference properties tie the row to
 * its PurchaseOrder, a VendorProduct and a Slab, and each keeps its key field in step. Only the
 * PurchaseOrder reference is two-way. Its setter moves this item between the old and new order's
 * PurchaseOrderLineItems sets, and those sets call back into the setter. The order of steps there
 * keeps both sides consistent without endless recursion.
 */
namespace ServiceContracts
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PurchaseOrderLineItems")]
	public class PurchaseOrderLineItem : INotifyPropertyChanging, INotifyPropertyChanged
	{		
		/// <summary>
		/// Reused for every PropertyChanging raise, so listeners get an empty property name rather
		/// than the changed one.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.Guid _PurchaseOrderLineItemID;

		private System.Guid _PurchaseOrderUID;

		private System.Nullable<System.Guid> _ProductUID;

		/// <summary>
		/// Quantity, Length, Width, Received and LineItem are single-precision floats over Real
		/// columns; the setters compare them exactly, so NaN never equals itself and always raises
		/// events.
		/// </summary>
		private float _Quantity;

		private float _Length;

		private float _Width;

		private string _Description;

		private decimal _LineTotal;

		private float _Received;

		/// <summary>
		/// UnitCost is kept as text in an NVarChar(1024) column, unlike the decimal LineTotal; no
		/// code here parses or checks it.
		/// </summary>
		private string _UnitCost;

		private System.Guid _SlabUID;

		private float _LineItem;

		/// <summary>
		/// Starts with no loaded or assigned value, a state the PurchaseOrder setter treats
		/// specially.
		/// </summary>
		private EntityRef<PurchaseOrder> _PurchaseOrder;

		private EntityRef<VendorProduct> _VendorProduct;

		private EntityRef<Slab> _Slab;

		/// <summary>
		/// Nothing to set up: this class holds no EntitySet, only EntityRef fields that start
		/// empty.
		/// </summary>
		public PurchaseOrderLineItem()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderLineItemID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid PurchaseOrderLineItemID
		{
			get
			{
				return this._PurchaseOrderLineItemID;
			}
			set
			{
				if ((this._PurchaseOrderLineItemID != value))
				{
					this.SendPropertyChanging();
					this._PurchaseOrderLineItemID = value;
					this.SendPropertyChanged("PurchaseOrderLineItemID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderUID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid PurchaseOrderUID
		{
			get
			{
				return this._PurchaseOrderUID;
			}
			set
			{
				if ((this._PurchaseOrderUID != value))
				{
					this.SendPropertyChanging();
					this._PurchaseOrderUID = value;
					this.SendPropertyChanged("PurchaseOrderUID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductUID", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> ProductUID
		{
			get
			{
				return this._ProductUID;
			}
			set
			{
				if ((this._ProductUID != value))
				{
					this.SendPropertyChanging();
					this._ProductUID = value;
					this.SendPropertyChanged("ProductUID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity", DbType="Real NOT NULL")]
		public float Quantity
		{
			get
			{
				return this._Quantity;
			}
			set
			{
				if ((this._Quantity != value))
				{
					this.SendPropertyChanging();
					this._Quantity = value;
					this.SendPropertyChanged("Quantity");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Length", DbType="Real NOT NULL")]
		public float Length
		{
			get
			{
				return this._Length;
			}
			set
			{
				if ((this._Length != value))
				{
					this.SendPropertyChanging();
					this._Length = value;
					this.SendPropertyChanged("Length");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Width", DbType="Real NOT NULL")]
		public float Width
		{
			get
			{
				return this._Width;
			}
			set
			{
				if ((this._Width != value))
				{
					this.SendPropertyChanging();
					this._Width = value;
					this.SendPropertyChanged("Width");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(1024)")]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LineTotal", DbType="Money NOT NULL")]
		public decimal LineTotal
		{
			get
			{
				return this._LineTotal;
			}
			set
			{
				if ((this._LineTotal != value))
				{
					this.SendPropertyChanging();
					this._LineTotal = value;
					this.SendPropertyChanged("LineTotal");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Received", DbType="Real NOT NULL")]
		public float Received
		{
			get
			{
				return this._Received;
			}
			set
			{
				if ((this._Received != value))
				{
					this.SendPropertyChanging();
					this._Received = value;
					this.SendPropertyChanged("Received");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitCost", DbType="NVarChar(1024)")]
		public string UnitCost
		{
			get
			{
				return this._UnitCost;
			}
			set
			{
				if ((this._UnitCost != value))
				{
					this.SendPropertyChanging();
					this._UnitCost = value;
					this.SendPropertyChanged("UnitCost");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SlabUID", DbType="UniqueIdentifier")]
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
					this.SendPropertyChanging();
					this._SlabUID = value;
					this.SendPropertyChanged("SlabUID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LineItem", DbType="Real NOT NULL")]
		public float LineItem
		{
			get
			{
				return this._LineItem;
			}
			set
			{
				if ((this._LineItem != value))
				{
					this.SendPropertyChanging();
					this._LineItem = value;
					this.SendPropertyChanged("LineItem");
				}
			}
		}

		/// <summary>
		/// DeleteOnNull makes LINQ to SQL delete this row at submit when its PurchaseOrder is set
		/// to null, so an item removed from its order is not left without one.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PurchaseOrder_PurchaseOrderLineItem", Storage="_PurchaseOrder", ThisKey="PurchaseOrderUID", OtherKey="PurchaseOrderID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public PurchaseOrder PurchaseOrder
		{
			get
			{
				return this._PurchaseOrder.Entity;
			}
			set
			{
				PurchaseOrder previousValue = this._PurchaseOrder.Entity;
				// A false HasLoadedOrAssignedValue lets the first assignment run even when it
				// equals the unloaded null.
				if (((previousValue != value) || (this._PurchaseOrder.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The reference is cleared before Remove: Remove runs the order's detach
					// callback, which sets this property to null, and since the stored entity is
					// already null that nested call sees no change and returns.
					if ((previousValue != null))
					{
						this._PurchaseOrder.Entity = null;
						previousValue.PurchaseOrderLineItems.Remove(this);
					}
					// The new entity is stored before Add for the same reason: Add runs the
					// order's attach callback, which assigns this same order and finds nothing to
					// do. Example: moving an item from order A to B removes it from A's set, adds
					// it to B's, and sets PurchaseOrderUID to B's PurchaseOrderID.
					this._PurchaseOrder.Entity = value;
					if ((value != null))
					{
						value.PurchaseOrderLineItems.Add(this);
						this._PurchaseOrderUID = value.PurchaseOrderID;
					}
					else
					{
						// With the order cleared, PurchaseOrderUID falls to the default Guid, and
						// DeleteOnNull schedules the row for deletion.
						this._PurchaseOrderUID = default(System.Guid);
					}
					this.SendPropertyChanged("PurchaseOrder");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="VendorProduct_PurchaseOrderLineItem", Storage="_VendorProduct", ThisKey="ProductUID", OtherKey="ProductID", IsForeignKey=true)]
		public VendorProduct VendorProduct
		{
			get
			{
				return this._VendorProduct.Entity;
			}
			set
			{
				VendorProduct previousValue = this._VendorProduct.Entity;
				if (((previousValue != value) || (this._VendorProduct.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// Only this side changes. ProductUID follows the product's ProductID, and a
					// null product clears it to null because the field is nullable.
					this._VendorProduct.Entity = value;
					if ((value != null))
					{
						this._ProductUID = value.ProductID;
					}
					else
					{
						this._ProductUID = default(System.Nullable<System.Guid>);
					}
					this.SendPropertyChanged("VendorProduct");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Slab_PurchaseOrderLineItem", Storage="_Slab", ThisKey="SlabUID", OtherKey="SlabID", IsForeignKey=true)]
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
						this._SlabUID = value.SlabID;
					}
					else
					{
						// SlabUID is a non-nullable Guid, so clearing the slab stores the default
						// Guid instead of null.
						this._SlabUID = default(System.Guid);
					}
					this.SendPropertyChanged("Slab");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised before every write, so a tracking DataContext can record original values first.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Raised after the write with the property name; the PurchaseOrder setter raises it once
		/// for "PurchaseOrder" even though it also rewrites PurchaseOrderUID directly.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
