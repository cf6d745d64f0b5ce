/*
 * Maps the dbo.ContactInfo and dbo.CompanyAddresses tables to LINQ to SQL entity classes that
 * report each property change through INotifyPropertyChanging and INotifyPropertyChanged.
 * ContactInfo holds matching bill-to and ship-to contact columns and owns four child collections,
 * each holding rows whose ContactInfoUID equals its ContactInfoID. CompanyAddress points back to
 * one ContactInfo and owns two purchase order collections: one matched on the order's BillTo key,
 * the other on its ShipTo key. The two sides of each association are kept in step. Adding to or
 * removing from an EntitySet runs an attach or detach callback that sets the child's
 * back-reference, and setting a back-reference adds the child to, or removes it from, the parent's
 * set.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace ServiceContracts
{
	/// <summary>
	/// Every column setter raises PropertyChanging before writing its field and PropertyChanged
	/// after, and this pair is the only change notification the class sends.
	/// </summary>
	[Table(Name = "dbo.ContactInfo")]
	public class ContactInfo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared by all instances and passed with every PropertyChanging notification, so
		/// listeners learn that this entity is about to change but not which property. It is
		/// created once in the static constructor.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs;

		private Guid _ContactInfoID;

		private string _BillToCompany;

		private string _BillToFirst;

		private string _BillToLast;

		private string _BillToAddress1;

		private string _BillToAddress2;

		private string _BillToEmail;

		private string _BillToWeb;

		private string _BillToCity;

		private string _BillToState;

		private string _BillToPostalCode;

		private string _BillToCountry;

		private string _BillToPhone;

		private string _BillToFax;

		private string _ShipToCompany;

		private string _ShipToFirst;

		private string _ShipToLast;

		private string _ShipToAddress1;

		private string _ShipToFax;

		private string _ShipToEmail;

		private string _ShipToWeb;

		private string _ShipToAddress2;

		private string _ShipToCity;

		private string _ShipToState;

		private string _ShipToPostalCode;

		private string _ShipToCountry;

		private string _ShipToPhone;

		/// <summary>
		/// Holds the Customer rows whose ContactInfoUID equals this ContactInfoID. The constructor
		/// builds it with callbacks that set or clear each customer's ContactInfo.
		/// </summary>
		private EntitySet<Customer> _Customers;

		private EntitySet<CompanyAddress> _CompanyAddresses;

		private EntitySet<Vendor> _Vendors;

		private EntitySet<Reseller> _Resellers;

		/// <summary>
		/// The four sets must exist before any association is read or written, because the getters
		/// return these fields without a null check. The attach and detach delegates passed here
		/// are what keep each child's back-reference pointing at this object.
		/// </summary>
		public ContactInfo()
		{
			this._Customers = new EntitySet<Customer>(new Action<Customer>(this.attach_Customers), new Action<Customer>(this.detach_Customers));
			this._CompanyAddresses = new EntitySet<CompanyAddress>(new Action<CompanyAddress>(this.attach_CompanyAddresses), new Action<CompanyAddress>(this.detach_CompanyAddresses));
			this._Vendors = new EntitySet<Vendor>(new Action<Vendor>(this.attach_Vendors), new Action<Vendor>(this.detach_Vendors));
			this._Resellers = new EntitySet<Reseller>(new Action<Reseller>(this.attach_Resellers), new Action<Reseller>(this.detach_Resellers));
		}

		/// <summary>
		/// Primary key. Children find this row by copying this value into their ContactInfoUID.
		/// </summary>
		[Column(Storage = "_ContactInfoID", DbType = "UniqueIdentifier NOT NULL", IsPrimaryKey = true)]
		public Guid ContactInfoID
		{
			get { return this._ContactInfoID; }
			set
			{
				// Events fire only when the value really differs, so assigning the same key again
				// sends no notification.
				if (this._ContactInfoID != value)
				{
					// Changing is raised while the field still holds the old value, so a listener
					// can read it. Changed then follows with the property name.
					this.SendPropertyChanging();
					this._ContactInfoID = value;
					this.SendPropertyChanged("ContactInfoID");
				}
			}
		}

		[Column(Storage = "_BillToCompany", DbType = "nvarchar(64)")]
		public string BillToCompany
		{
			get { return this._BillToCompany; }
			set
			{
				// For strings, != compares contents, so assigning an equal string built elsewhere
				// raises nothing. Changing null to an empty string does count as a change.
				if (this._BillToCompany != value)
				{
					this.SendPropertyChanging();
					// The nvarchar(64) size in the mapping is not checked here, so a longer string
					// is accepted by the setter and only meets the column limit later.
					this._BillToCompany = value;
					this.SendPropertyChanged("BillToCompany");
				}
			}
		}

		[Column(Storage = "_BillToFirst", DbType = "nvarchar(32)")]
		public string BillToFirst
		{
			get { return this._BillToFirst; }
			set
			{
				if (this._BillToFirst != value)
				{
					this.SendPropertyChanging();
					this._BillToFirst = value;
					this.SendPropertyChanged("BillToFirst");
				}
			}
		}

		[Column(Storage = "_BillToLast", DbType = "nvarchar(32)")]
		public string BillToLast
		{
			get { return this._BillToLast; }
			set
			{
				if (this._BillToLast != value)
				{
					this.SendPropertyChanging();
					this._BillToLast = value;
					this.SendPropertyChanged("BillToLast");
				}
			}
		}

		[Column(Storage = "_BillToAddress1", DbType = "nvarchar(64)")]
		public string BillToAddress1
		{
			get { return this._BillToAddress1; }
			set
			{
				if (this._BillToAddress1 != value)
				{
					this.SendPropertyChanging();
					this._BillToAddress1 = value;
					this.SendPropertyChanged("BillToAddress1");
				}
			}
		}

		[Column(Storage = "_BillToAddress2", DbType = "nvarchar(64)")]
		public string BillToAddress2
		{
			get { return this._BillToAddress2; }
			set
			{
				if (this._BillToAddress2 != value)
				{
					this.SendPropertyChanging();
					this._BillToAddress2 = value;
					this.SendPropertyChanged("BillToAddress2");
				}
			}
		}

		[Column(Storage = "_BillToEmail", DbType = "nvarchar(64)")]
		public string BillToEmail
		{
			get { return this._BillToEmail; }
			set
			{
				if (this._BillToEmail != value)
				{
					this.SendPropertyChanging();
					this._BillToEmail = value;
					this.SendPropertyChanged("BillToEmail");
				}
			}
		}

		/// <summary>
		/// The web columns are the widest, at 256 characters. The other text columns are 16, 32 or
		/// 64 characters.
		/// </summary>
		[Column(Storage = "_BillToWeb", DbType = "nvarchar(256)")]
		public string BillToWeb
		{
			get { return this._BillToWeb; }
			set
			{
				if (this._BillToWeb != value)
				{
					this.SendPropertyChanging();
					this._BillToWeb = value;
					this.SendPropertyChanged("BillToWeb");
				}
			}
		}

		[Column(Storage = "_BillToCity", DbType = "nvarchar(32)")]
		public string BillToCity
		{
			get { return this._BillToCity; }
			set
			{
				if (this._BillToCity != value)
				{
					this.SendPropertyChanging();
					this._BillToCity = value;
					this.SendPropertyChanged("BillToCity");
				}
			}
		}

		[Column(Storage = "_BillToState", DbType = "nvarchar(32)")]
		public string BillToState
		{
			get { return this._BillToState; }
			set
			{
				if (this._BillToState != value)
				{
					this.SendPropertyChanging();
					this._BillToState = value;
					this.SendPropertyChanged("BillToState");
				}
			}
		}

		/// <summary>
		/// Postal code is the narrowest text column, at 16 characters, on both the bill-to and
		/// ship-to sides.
		/// </summary>
		[Column(Storage = "_BillToPostalCode", DbType = "nvarchar(16)")]
		public string BillToPostalCode
		{
			get { return this._BillToPostalCode; }
			set
			{
				if (this._BillToPostalCode != value)
				{
					this.SendPropertyChanging();
					this._BillToPostalCode = value;
					this.SendPropertyChanged("BillToPostalCode");
				}
			}
		}

		[Column(Storage = "_BillToCountry", DbType = "nvarchar(32)")]
		public string BillToCountry
		{
			get { return this._BillToCountry; }
			set
			{
				if (this._BillToCountry != value)
				{
					this.SendPropertyChanging();
					this._BillToCountry = value;
					this.SendPropertyChanged("BillToCountry");
				}
			}
		}

		[Column(Storage = "_BillToPhone", DbType = "nvarchar(32)")]
		public string BillToPhone
		{
			get { return this._BillToPhone; }
			set
			{
				if (this._BillToPhone != value)
				{
					this.SendPropertyChanging();
					this._BillToPhone = value;
					this.SendPropertyChanged("BillToPhone");
				}
			}
		}

		[Column(Storage = "_BillToFax", DbType = "nvarchar(32)")]
		public string BillToFax
		{
			get { return this._BillToFax; }
			set
			{
				if (this._BillToFax != value)
				{
					this.SendPropertyChanging();
					this._BillToFax = value;
					this.SendPropertyChanged("BillToFax");
				}
			}
		}

		/// <summary>
		/// The ship-to columns mirror the bill-to columns one for one, with the same sizes, so a
		/// value copied from one side to the other fits.
		/// </summary>
		[Column(Storage = "_ShipToCompany", DbType = "nvarchar(64)")]
		public string ShipToCompany
		{
			get { return this._ShipToCompany; }
			set
			{
				if (this._ShipToCompany != value)
				{
					this.SendPropertyChanging();
					this._ShipToCompany = value;
					this.SendPropertyChanged("ShipToCompany");
				}
			}
		}

		[Column(Storage = "_ShipToFirst", DbType = "nvarchar(32)")]
		public string ShipToFirst
		{
			get { return this._ShipToFirst; }
			set
			{
				if (this._ShipToFirst != value)
				{
					this.SendPropertyChanging();
					this._ShipToFirst = value;
					this.SendPropertyChanged("ShipToFirst");
				}
			}
		}

		[Column(Storage = "_ShipToLast", DbType = "nvarchar(32)")]
		public string ShipToLast
		{
			get { return this._ShipToLast; }
			set
			{
				if (this._ShipToLast != value)
				{
					this.SendPropertyChanging();
					this._ShipToLast = value;
					this.SendPropertyChanged("ShipToLast");
				}
			}
		}

		[Column(Storage = "_ShipToAddress1", DbType = "nvarchar(64)")]
		public string ShipToAddress1
		{
			get { return this._ShipToAddress1; }
			set
			{
				if (this._ShipToAddress1 != value)
				{
					this.SendPropertyChanging();
					this._ShipToAddress1 = value;
					this.SendPropertyChanged("ShipToAddress1");
				}
			}
		}

		[Column(Storage = "_ShipToFax", DbType = "nvarchar(32)")]
		public string ShipToFax
		{
			get { return this._ShipToFax; }
			set
			{
				if (this._ShipToFax != value)
				{
					this.SendPropertyChanging();
					this._ShipToFax = value;
					this.SendPropertyChanged("ShipToFax");
				}
			}
		}

		[Column(Storage = "_ShipToEmail", DbType = "nvarchar(64)")]
		public string ShipToEmail
		{
			get { return this._ShipToEmail; }
			set
			{
				if (this._ShipToEmail != value)
				{
					this.SendPropertyChanging();
					this._ShipToEmail = value;
					this.SendPropertyChanged("ShipToEmail");
				}
			}
		}

		[Column(Storage = "_ShipToWeb", DbType = "nvarchar(256)")]
		public string ShipToWeb
		{
			get { return this._ShipToWeb; }
			set
			{
				if (this._ShipToWeb != value)
				{
					this.SendPropertyChanging();
					this._ShipToWeb = value;
					this.SendPropertyChanged("ShipToWeb");
				}
			}
		}

		[Column(Storage = "_ShipToAddress2", DbType = "nvarchar(64)")]
		public string ShipToAddress2
		{
			get { return this._ShipToAddress2; }
			set
			{
				if (this._ShipToAddress2 != value)
				{
					this.SendPropertyChanging();
					this._ShipToAddress2 = value;
					this.SendPropertyChanged("ShipToAddress2");
				}
			}
		}

		[Column(Storage = "_ShipToCity", DbType = "nvarchar(32)")]
		public string ShipToCity
		{
			get { return this._ShipToCity; }
			set
			{
				if (this._ShipToCity != value)
				{
					this.SendPropertyChanging();
					this._ShipToCity = value;
					this.SendPropertyChanged("ShipToCity");
				}
			}
		}

		[Column(Storage = "_ShipToState", DbType = "nvarchar(32)")]
		public string ShipToState
		{
			get { return this._ShipToState; }
			set
			{
				if (this._ShipToState != value)
				{
					this.SendPropertyChanging();
					this._ShipToState = value;
					this.SendPropertyChanged("ShipToState");
				}
			}
		}

		[Column(Storage = "_ShipToPostalCode", DbType = "nvarchar(16)")]
		public string ShipToPostalCode
		{
			get { return this._ShipToPostalCode; }
			set
			{
				if (this._ShipToPostalCode != value)
				{
					this.SendPropertyChanging();
					this._ShipToPostalCode = value;
					this.SendPropertyChanged("ShipToPostalCode");
				}
			}
		}

		[Column(Storage = "_ShipToCountry", DbType = "nvarchar(32)")]
		public string ShipToCountry
		{
			get { return this._ShipToCountry; }
			set
			{
				if (this._ShipToCountry != value)
				{
					this.SendPropertyChanging();
					this._ShipToCountry = value;
					this.SendPropertyChanged("ShipToCountry");
				}
			}
		}

		[Column(Storage = "_ShipToPhone", DbType = "nvarchar(32)")]
		public string ShipToPhone
		{
			get { return this._ShipToPhone; }
			set
			{
				if (this._ShipToPhone != value)
				{
					this.SendPropertyChanging();
					this._ShipToPhone = value;
					this.SendPropertyChanged("ShipToPhone");
				}
			}
		}

		/// <summary>
		/// Links this row's ContactInfoID to Customer.ContactInfoUID. The Vendor, Reseller and
		/// CompanyAddress associations below use the same pair of keys.
		/// </summary>
		[Association(Name = "ContactInfo_Customer", Storage = "_Customers", ThisKey = "ContactInfoID", OtherKey = "ContactInfoUID")]
		public EntitySet<Customer> Customers
		{
			get { return this._Customers; }
			set
			{
				// Assign loads the given items into the existing set rather than replacing the
				// EntitySet object, so the attach and detach callbacks from the constructor stay
				// in place.
				this._Customers.Assign(value);
			}
		}

		[Association(Name = "ContactInfo_CompanyAddress", Storage = "_CompanyAddresses", ThisKey = "ContactInfoID", OtherKey = "ContactInfoUID")]
		public EntitySet<CompanyAddress> CompanyAddresses
		{
			get { return this._CompanyAddresses; }
			set
			{
				this._CompanyAddresses.Assign(value);
			}
		}

		[Association(Name = "ContactInfo_Vendor", Storage = "_Vendors", ThisKey = "ContactInfoID", OtherKey = "ContactInfoUID")]
		public EntitySet<Vendor> Vendors
		{
			get { return this._Vendors; }
			set
			{
				this._Vendors.Assign(value);
			}
		}

		[Association(Name = "ContactInfo_Reseller", Storage = "_Resellers", ThisKey = "ContactInfoID", OtherKey = "ContactInfoUID")]
		public EntitySet<Reseller> Resellers
		{
			get { return this._Resellers; }
			set
			{
				this._Resellers.Assign(value);
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			// The handler is copied to a local first, so a subscriber removed between the null
			// check and the call cannot cause a null invocation.
			PropertyChangingEventHandler handler = this.PropertyChanging;
			if (handler != null)
			{
				handler(this, ContactInfo.emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
			{
				// Unlike the changing event, a new args object is built for every call, because
				// each one carries the changed property's name.
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void attach_Customers(Customer entity)
		{
			// Runs when a Customer is added to Customers. This parent raises PropertyChanging
			// first, and then the child's ContactInfo is pointed at this object.
			this.SendPropertyChanging();
			entity.ContactInfo = this;
		}

		private void detach_Customers(Customer entity)
		{
			this.SendPropertyChanging();
			// Runs when a Customer is removed from Customers. The child's reference is cleared so
			// it no longer points at this parent.
			entity.ContactInfo = null;
		}

		private void attach_CompanyAddresses(CompanyAddress entity)
		{
			this.SendPropertyChanging();
			// Same pattern as for customers. The CompanyAddress.ContactInfo setter stops at once
			// here, because the reference is already this object.
			entity.ContactInfo = this;
		}

		private void detach_CompanyAddresses(CompanyAddress entity)
		{
			this.SendPropertyChanging();
			entity.ContactInfo = null;
		}

		private void attach_Vendors(Vendor entity)
		{
			this.SendPropertyChanging();
			entity.ContactInfo = this;
		}

		private void detach_Vendors(Vendor entity)
		{
			this.SendPropertyChanging();
			entity.ContactInfo = null;
		}

		private void attach_Resellers(Reseller entity)
		{
			this.SendPropertyChanging();
			entity.ContactInfo = this;
		}

		private void detach_Resellers(Reseller entity)
		{
			this.SendPropertyChanging();
			entity.ContactInfo = null;
		}

		static ContactInfo()
		{
			// Runs once before the first use of the class and sets up the shared empty-name args
			// used by SendPropertyChanging.
			emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
		}
	}


	/// <summary>
	/// Each address belongs to one ContactInfo through ContactInfoUID and can be the bill-to or
	/// ship-to address of purchase orders.
	/// </summary>
	[Table(Name = "dbo.CompanyAddresses")]
	public class CompanyAddress : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs;

		private Guid _CompanyAddressID;

		/// <summary>
		/// Foreign key to ContactInfo.ContactInfoID. While the ContactInfo reference is loaded or
		/// assigned, this key can only change through that reference.
		/// </summary>
		private Guid _ContactInfoUID;

		private string _ID;

		/// <summary>
		/// A bit column on the address itself. It is separate from PurchaseOrder's ShipTo key that
		/// PurchaseOrders1 is matched on.
		/// </summary>
		private bool _ShipTo;

		/// <summary>
		/// Orders that use this address as BillTo. Its callbacks set or clear
		/// PurchaseOrder.CompanyAddress.
		/// </summary>
		private EntitySet<PurchaseOrder> _PurchaseOrders;

		/// <summary>
		/// Orders that use this address as ShipTo. Its callbacks set or clear
		/// PurchaseOrder.CompanyAddress1, not CompanyAddress.
		/// </summary>
		private EntitySet<PurchaseOrder> _PurchaseOrders1;

		private EntityRef<ContactInfo> _ContactInfo;

		public CompanyAddress()
		{
			this._PurchaseOrders = new EntitySet<PurchaseOrder>(new Action<PurchaseOrder>(this.attach_PurchaseOrders), new Action<PurchaseOrder>(this.detach_PurchaseOrders));
			this._PurchaseOrders1 = new EntitySet<PurchaseOrder>(new Action<PurchaseOrder>(this.attach_PurchaseOrders1), new Action<PurchaseOrder>(this.detach_PurchaseOrders1));
			// A default EntityRef holds no entity and reports no loaded or assigned value. Until
			// the reference is set or loaded, ContactInfoUID can therefore be written directly.
			this._ContactInfo = default(EntityRef<ContactInfo>);
		}

		[Column(Storage = "_CompanyAddressID", DbType = "UniqueIdentifier NOT NULL", IsPrimaryKey = true)]
		public Guid CompanyAddressID
		{
			get { return this._CompanyAddressID; }
			set
			{
				if (this._CompanyAddressID != value)
				{
					this.SendPropertyChanging();
					this._CompanyAddressID = value;
					this.SendPropertyChanged("CompanyAddressID");
				}
			}
		}

		[Column(Storage = "_ContactInfoUID", DbType = "UniqueIdentifier NOT NULL")]
		public Guid ContactInfoUID
		{
			get { return this._ContactInfoUID; }
			set
			{
				if (this._ContactInfoUID != value)
				{
					// Once the reference holds a ContactInfo, writing the key directly would let
					// the two disagree, so it throws. Change the ContactInfo property instead.
					if (this._ContactInfo.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ContactInfoUID = value;
					this.SendPropertyChanged("ContactInfoUID");
				}
			}
		}

		[Column(Storage = "_ID", DbType = "NVarChar(32)")]
		public string ID
		{
			get { return this._ID; }
			set
			{
				if (this._ID != value)
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}

		/// <summary>
		/// Not nullable, so a new address that never sets this is stored with false.
		/// </summary>
		[Column(Storage = "_ShipTo", DbType = "bit NOT NULL")]
		public bool ShipTo
		{
			get { return this._ShipTo; }
			set
			{
				if (this._ShipTo != value)
				{
					this.SendPropertyChanging();
					this._ShipTo = value;
					this.SendPropertyChanged("ShipTo");
				}
			}
		}

		/// <summary>
		/// Joins this CompanyAddressID to PurchaseOrder.BillTo. The attach callback below pairs
		/// this set with PurchaseOrder.CompanyAddress.
		/// </summary>
		[Association(Name = "CompanyAddress_PurchaseOrder", Storage = "_PurchaseOrders", ThisKey = "CompanyAddressID", OtherKey = "BillTo")]
		public EntitySet<PurchaseOrder> PurchaseOrders
		{
			get { return this._PurchaseOrders; }
			set
			{
				this._PurchaseOrders.Assign(value);
			}
		}

		/// <summary>
		/// Same join target but on PurchaseOrder.ShipTo. Swapping the callbacks of the two sets
		/// would attach orders to the wrong side.
		/// </summary>
		[Association(Name = "CompanyAddress_PurchaseOrder1", Storage = "_PurchaseOrders1", ThisKey = "CompanyAddressID", OtherKey = "ShipTo")]
		public EntitySet<PurchaseOrder> PurchaseOrders1
		{
			get { return this._PurchaseOrders1; }
			set
			{
				this._PurchaseOrders1.Assign(value);
			}
		}

		/// <summary>
		/// With DeleteOnNull, setting this reference to null marks the address for deletion when
		/// changes are submitted, instead of leaving an orphan. CASCADE also removes addresses when
		/// their ContactInfo row is deleted.
		/// </summary>
		[Association(Name = "ContactInfo_CompanyAddress", Storage = "_ContactInfo", ThisKey = "ContactInfoUID", OtherKey = "ContactInfoID", IsForeignKey = true, DeleteOnNull = true, DeleteRule = "CASCADE")]
		public ContactInfo ContactInfo
		{
			get { return this._ContactInfo.Entity; }
			set
			{
				ContactInfo entity = this._ContactInfo.Entity;
				// The second test lets the first assignment run even when it repeats the current
				// value. For example, a new address given null has entity null and value null but
				// nothing assigned yet, so it still records null and resets the key.
				if (entity != value || !this._ContactInfo.HasLoadedOrAssignedValue)
				{
					this.SendPropertyChanging();
					if (entity != null)
					{
						// The field is cleared before Remove. Remove calls the detach callback,
						// which sets this property to null again. That nested call then sees null
						// equal to null with a value already assigned, and returns instead of
						// recursing.
						this._ContactInfo.Entity = null;
						entity.CompanyAddresses.Remove(this);
					}
					// The new entity is stored before Add. The attach callback assigns this
					// property to the same value, and the equality test above ends that call at
					// once.
					this._ContactInfo.Entity = value;
					if (value != null)
					{
						value.CompanyAddresses.Add(this);
						// Writes the field directly because the ContactInfoUID setter would throw
						// now that the reference holds a value. Skipping the setter also means no
						// separate notification is raised for the key.
						this._ContactInfoUID = value.ContactInfoID;
					}
					else
					{
						// With no parent, the key falls back to the Guid default so it no longer
						// names the old ContactInfo.
						this._ContactInfoUID = default(Guid);
					}
					this.SendPropertyChanged("ContactInfo");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// SendPropertyChanging and SendPropertyChanged work as in ContactInfo, including the
		/// shared empty-name changing args.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			PropertyChangingEventHandler handler = this.PropertyChanging;
			if (handler != null)
			{
				handler(this, CompanyAddress.emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void attach_PurchaseOrders(PurchaseOrder entity)
		{
			this.SendPropertyChanging();
			// Runs when an order is added to PurchaseOrders and points its CompanyAddress at this
			// address.
			entity.CompanyAddress = this;
		}

		private void detach_PurchaseOrders(PurchaseOrder entity)
		{
			this.SendPropertyChanging();
			// Clears PurchaseOrder.CompanyAddress when an order leaves PurchaseOrders.
			// CompanyAddress1 is left untouched.
			entity.CompanyAddress = null;
		}

		private void attach_PurchaseOrders1(PurchaseOrder entity)
		{
			this.SendPropertyChanging();
			// Runs for PurchaseOrders1 and sets CompanyAddress1, so an order can name one address
			// as bill-to and another as ship-to.
			entity.CompanyAddress1 = this;
		}

		private void detach_PurchaseOrders1(PurchaseOrder entity)
		{
			this.SendPropertyChanging();
			entity.CompanyAddress1 = null;
		}

		static CompanyAddress()
		{
			// Set up once per type. This is a separate instance from the one in ContactInfo,
			// though it holds the same empty property name.
			emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
		}
	}
}
