#pragma warning disable 1591

namespace ServiceContracts
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// A layout: one item of a job, with the slabs it is laid out on, its contours and its audit rows.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.JobItems")]
	public partial class JobItem : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _JobItemID;
		
		private System.Guid _JobUID;
		
		private string _State;
		
		private System.Nullable<System.DateTime> _CreationDate;
		
		private EntityRef<Job> _Job;
		
		private EntitySet<JobSlab> _JobSlabs;
		
		private EntitySet<AuditJobItem> _AuditJobItems;
		
		private EntitySet<JobItemContour> _JobItemContours;
		
		public JobItem()
		{
			this._Job = default(EntityRef<Job>);
			this._JobSlabs = new EntitySet<JobSlab>(new Action<JobSlab>(this.attach_JobSlabs), new Action<JobSlab>(this.detach_JobSlabs));
			this._AuditJobItems = new EntitySet<AuditJobItem>(new Action<AuditJobItem>(this.attach_AuditJobItems), new Action<AuditJobItem>(this.detach_AuditJobItems));
			this._JobItemContours = new EntitySet<JobItemContour>(new Action<JobItemContour>(this.attach_JobItemContours), new Action<JobItemContour>(this.detach_JobItemContours));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JobItemID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid JobItemID
		{
			get
			{
				return this._JobItemID;
			}
			set
			{
				if ((this._JobItemID != value))
				{
					this.SendPropertyChanging();
					this._JobItemID = value;
					this.SendPropertyChanged("JobItemID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JobUID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid JobUID
		{
			get
			{
				return this._JobUID;
			}
			set
			{
				if ((this._JobUID != value))
				{
					if (this._Job.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._JobUID = value;
					this.SendPropertyChanged("JobUID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_State", DbType="NVarChar(50)")]
		public string State
		{
			get
			{
				return this._State;
			}
			set
			{
				if ((this._State != value))
				{
					this.SendPropertyChanging();
					this._State = value;
					this.SendPropertyChanged("State");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreationDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> CreationDate
		{
			get
			{
				return this._CreationDate;
			}
			set
			{
				if ((this._CreationDate != value))
				{
					this.SendPropertyChanging();
					this._CreationDate = value;
					this.SendPropertyChanged("CreationDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Job_JobItem", Storage="_Job", ThisKey="JobUID", OtherKey="JobID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Job Job
		{
			get
			{
				return this._Job.Entity;
			}
			set
			{
				Job previousValue = this._Job.Entity;
				if (((previousValue != value) 
							|| (this._Job.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Job.Entity = null;
						previousValue.JobItems.Remove(this);
					}
					this._Job.Entity = value;
					if ((value != null))
					{
						value.JobItems.Add(this);
						this._JobUID = value.JobID;
					}
					else
					{
						this._JobUID = default(System.Guid);
					}
					this.SendPropertyChanged("Job");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="JobItem_JobSlab", Storage="_JobSlabs", ThisKey="JobItemID", OtherKey="JobItemUID")]
		public EntitySet<JobSlab> JobSlabs
		{
			get
			{
				return this._JobSlabs;
			}
			set
			{
				this._JobSlabs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="JobItem_AuditJobItem", Storage="_AuditJobItems", ThisKey="JobItemID", OtherKey="JobItemUID")]
		public EntitySet<AuditJobItem> AuditJobItems
		{
			get
			{
				return this._AuditJobItems;
			}
			set
			{
				this._AuditJobItems.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="JobItem_JobItemContour", Storage="_JobItemContours", ThisKey="JobItemID", OtherKey="JobItemUID")]
		public EntitySet<JobItemContour> JobItemContours
		{
			get
			{
				return this._JobItemContours;
			}
			set
			{
				this._JobItemContours.Assign(value);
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
		
		private void attach_JobSlabs(JobSlab entity)
		{
			this.SendPropertyChanging();
			entity.JobItem = this;
		}
		
		private void detach_JobSlabs(JobSlab entity)
		{
			this.SendPropertyChanging();
			entity.JobItem = null;
		}
		
		private void attach_AuditJobItems(AuditJobItem entity)
		{
			this.SendPropertyChanging();
			entity.JobItem = this;
		}
		
		private void detach_AuditJobItems(AuditJobItem entity)
		{
			this.SendPropertyChanging();
			entity.JobItem = null;
		}
		
		private void attach_JobItemContours(JobItemContour entity)
		{
			this.SendPropertyChanging();
			entity.JobItem = this;
		}
		
		private void detach_JobItemContours(JobItemContour entity)
		{
			this.SendPropertyChanging();
			entity.JobItem = null;
		}
	}

	/// <summary>
	/// A user of the system; owns jobs.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Users")]
	public partial class User : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _UserID;
		
		private EntitySet<Job> _Jobs;
		
		public User()
		{
			this._Jobs = new EntitySet<Job>(new Action<Job>(this.attach_Jobs), new Action<Job>(this.detach_Jobs));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid UserID
		{
			get
			{
				return this._UserID;
			}
			set
			{
				if ((this._UserID != value))
				{
					this.SendPropertyChanging();
					this._UserID = value;
					this.SendPropertyChanged("UserID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_Job", Storage="_Jobs", ThisKey="UserID", OtherKey="OwnerUID")]
		public EntitySet<Job> Jobs
		{
			get
			{
				return this._Jobs;
			}
			set
			{
				this._Jobs.Assign(value);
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
		
		private void attach_Jobs(Job entity)
		{
			this.SendPropertyChanging();
			entity.User = this;
		}
		
		private void detach_Jobs(Job entity)
		{
			this.SendPropertyChanging();
			entity.User = null;
		}
	}

	/// <summary>
	/// A customer, with its contact information and jobs.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Customers")]
	public partial class Customer : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _CustomerID;
		
		private System.Guid _ContactInfoUID;
		
		private EntityRef<ContactInfo> _ContactInfo;
		
		private EntitySet<Job> _Jobs;
		
		public Customer()
		{
			this._ContactInfo = default(EntityRef<ContactInfo>);
			this._Jobs = new EntitySet<Job>(new Action<Job>(this.attach_Jobs), new Action<Job>(this.detach_Jobs));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid CustomerID
		{
			get
			{
				return this._CustomerID;
			}
			set
			{
				if ((this._CustomerID != value))
				{
					this.SendPropertyChanging();
					this._CustomerID = value;
					this.SendPropertyChanged("CustomerID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContactInfoUID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid ContactInfoUID
		{
			get
			{
				return this._ContactInfoUID;
			}
			set
			{
				if ((this._ContactInfoUID != value))
				{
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ContactInfo_Customer", Storage="_ContactInfo", ThisKey="ContactInfoUID", OtherKey="ContactInfoID", IsForeignKey=true)]
		public ContactInfo ContactInfo
		{
			get
			{
				return this._ContactInfo.Entity;
			}
			set
			{
				ContactInfo previousValue = this._ContactInfo.Entity;
				if (((previousValue != value) 
							|| (this._ContactInfo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ContactInfo.Entity = null;
						previousValue.Customers.Remove(this);
					}
					this._ContactInfo.Entity = value;
					if ((value != null))
					{
						value.Customers.Add(this);
						this._ContactInfoUID = value.ContactInfoID;
					}
					else
					{
						this._ContactInfoUID = default(System.Guid);
					}
					this.SendPropertyChanged("ContactInfo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Customer_Job", Storage="_Jobs", ThisKey="CustomerID", OtherKey="CustomerUID")]
		public EntitySet<Job> Jobs
		{
			get
			{
				return this._Jobs;
			}
			set
			{
				this._Jobs.Assign(value);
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
		
		private void attach_Jobs(Job entity)
		{
			this.SendPropertyChanging();
			entity.Customer = this;
		}
		
		private void detach_Jobs(Job entity)
		{
			this.SendPropertyChanging();
			entity.Customer = null;
		}
	}

	/// <summary>
	/// A reseller, with its contact information and jobs.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Resellers")]
	public partial class Reseller : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _ResellerID;
		
		private System.Guid _ContactInfoUID;
		
		private EntityRef<ContactInfo> _ContactInfo;
		
		private EntitySet<Job> _Jobs;
		
		public Reseller()
		{
			this._ContactInfo = default(EntityRef<ContactInfo>);
			this._Jobs = new EntitySet<Job>(new Action<Job>(this.attach_Jobs), new Action<Job>(this.detach_Jobs));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ResellerID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid ResellerID
		{
			get
			{
				return this._ResellerID;
			}
			set
			{
				if ((this._ResellerID != value))
				{
					this.SendPropertyChanging();
					this._ResellerID = value;
					this.SendPropertyChanged("ResellerID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContactInfoUID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid ContactInfoUID
		{
			get
			{
				return this._ContactInfoUID;
			}
			set
			{
				if ((this._ContactInfoUID != value))
				{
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ContactInfo_Reseller", Storage="_ContactInfo", ThisKey="ContactInfoUID", OtherKey="ContactInfoID", IsForeignKey=true)]
		public ContactInfo ContactInfo
		{
			get
			{
				return this._ContactInfo.Entity;
			}
			set
			{
				ContactInfo previousValue = this._ContactInfo.Entity;
				if (((previousValue != value) 
							|| (this._ContactInfo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ContactInfo.Entity = null;
						previousValue.Resellers.Remove(this);
					}
					this._ContactInfo.Entity = value;
					if ((value != null))
					{
						value.Resellers.Add(this);
						this._ContactInfoUID = value.ContactInfoID;
					}
					else
					{
						this._ContactInfoUID = default(System.Guid);
					}
					this.SendPropertyChanged("ContactInfo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Reseller_Job", Storage="_Jobs", ThisKey="ResellerID", OtherKey="ResellerUID")]
		public EntitySet<Job> Jobs
		{
			get
			{
				return this._Jobs;
			}
			set
			{
				this._Jobs.Assign(value);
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
		
		private void attach_Jobs(Job entity)
		{
			this.SendPropertyChanging();
			entity.Reseller = this;
		}
		
		private void detach_Jobs(Job entity)
		{
			this.SendPropertyChanging();
			entity.Reseller = null;
		}
	}

	/// <summary>
	/// A vendor that purchase orders are placed with.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Vendors")]
	public partial class Vendor : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _VendorID;
		
		private System.Guid _ContactInfoUID;
		
		private EntityRef<ContactInfo> _ContactInfo;
		
		public Vendor()
		{
			this._ContactInfo = default(EntityRef<ContactInfo>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VendorID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid VendorID
		{
			get
			{
				return this._VendorID;
			}
			set
			{
				if ((this._VendorID != value))
				{
					this.SendPropertyChanging();
					this._VendorID = value;
					this.SendPropertyChanged("VendorID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContactInfoUID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid ContactInfoUID
		{
			get
			{
				return this._ContactInfoUID;
			}
			set
			{
				if ((this._ContactInfoUID != value))
				{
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ContactInfo_Vendor", Storage="_ContactInfo", ThisKey="ContactInfoUID", OtherKey="ContactInfoID", IsForeignKey=true)]
		public ContactInfo ContactInfo
		{
			get
			{
				return this._ContactInfo.Entity;
			}
			set
			{
				ContactInfo previousValue = this._ContactInfo.Entity;
				if (((previousValue != value) 
							|| (this._ContactInfo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ContactInfo.Entity = null;
						previousValue.Vendors.Remove(this);
					}
					this._ContactInfo.Entity = value;
					if ((value != null))
					{
						value.Vendors.Add(this);
						this._ContactInfoUID = value.ContactInfoID;
					}
					else
					{
						this._ContactInfoUID = default(System.Guid);
					}
					this.SendPropertyChanged("ContactInfo");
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

	/// <summary>
	/// A product a vendor sells; purchase order lines refer to it.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.VendorProducts")]
	public partial class VendorProduct : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _ProductID;
		
		public VendorProduct()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid ProductID
		{
			get
			{
				return this._ProductID;
			}
			set
			{
				if ((this._ProductID != value))
				{
					this.SendPropertyChanging();
					this._ProductID = value;
					this.SendPropertyChanged("ProductID");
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

	/// <summary>
	/// A file attached to a job, with its audit rows.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AttachmentsJobs")]
	public partial class AttachmentsJob : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _AttachmentID;
		
		private System.Guid _JobUID;
		
		private EntityRef<Job> _Job;
		
		private EntitySet<AuditAttachmentJob> _AuditAttachmentJob;
		
		public AttachmentsJob()
		{
			this._Job = default(EntityRef<Job>);
			this._AuditAttachmentJob = new EntitySet<AuditAttachmentJob>(new Action<AuditAttachmentJob>(this.attach_AuditAttachmentJob), new Action<AuditAttachmentJob>(this.detach_AuditAttachmentJob));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AttachmentID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid AttachmentID
		{
			get
			{
				return this._AttachmentID;
			}
			set
			{
				if ((this._AttachmentID != value))
				{
					this.SendPropertyChanging();
					this._AttachmentID = value;
					this.SendPropertyChanged("AttachmentID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JobUID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid JobUID
		{
			get
			{
				return this._JobUID;
			}
			set
			{
				if ((this._JobUID != value))
				{
					if (this._Job.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._JobUID = value;
					this.SendPropertyChanged("JobUID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Job_AttachmentsJob", Storage="_Job", ThisKey="JobUID", OtherKey="JobID", IsForeignKey=true)]
		public Job Job
		{
			get
			{
				return this._Job.Entity;
			}
			set
			{
				Job previousValue = this._Job.Entity;
				if (((previousValue != value) 
							|| (this._Job.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Job.Entity = null;
						previousValue.AttachmentsJobs.Remove(this);
					}
					this._Job.Entity = value;
					if ((value != null))
					{
						value.AttachmentsJobs.Add(this);
						this._JobUID = value.JobID;
					}
					else
					{
						this._JobUID = default(System.Guid);
					}
					this.SendPropertyChanged("Job");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AttachmentsJob_AuditAttachmentJob", Storage="_AuditAttachmentJob", ThisKey="AttachmentID", OtherKey="AttachmentUID")]
		public EntitySet<AuditAttachmentJob> AuditAttachmentJob
		{
			get
			{
				return this._AuditAttachmentJob;
			}
			set
			{
				this._AuditAttachmentJob.Assign(value);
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
		
		private void attach_AuditAttachmentJob(AuditAttachmentJob entity)
		{
			this.SendPropertyChanging();
			entity.AttachmentsJob = this;
		}
		
		private void detach_AuditAttachmentJob(AuditAttachmentJob entity)
		{
			this.SendPropertyChanging();
			entity.AttachmentsJob = null;
		}
	}

	/// <summary>
	/// A file attached to a job item, with its audit rows.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AttachmentsJobItems")]
	public partial class AttachmentsJobItem : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _AttachmentID;
		
		private EntitySet<AuditAttachmentsJobItem> _AuditAttachmentsJobItem;
		
		public AttachmentsJobItem()
		{
			this._AuditAttachmentsJobItem = new EntitySet<AuditAttachmentsJobItem>(new Action<AuditAttachmentsJobItem>(this.attach_AuditAttachmentsJobItem), new Action<AuditAttachmentsJobItem>(this.detach_AuditAttachmentsJobItem));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AttachmentID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid AttachmentID
		{
			get
			{
				return this._AttachmentID;
			}
			set
			{
				if ((this._AttachmentID != value))
				{
					this.SendPropertyChanging();
					this._AttachmentID = value;
					this.SendPropertyChanged("AttachmentID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AttachmentsJobItem_AuditAttachmentsJobItem", Storage="_AuditAttachmentsJobItem", ThisKey="AttachmentID", OtherKey="AttachmentUID")]
		public EntitySet<AuditAttachmentsJobItem> AuditAttachmentsJobItem
		{
			get
			{
				return this._AuditAttachmentsJobItem;
			}
			set
			{
				this._AuditAttachmentsJobItem.Assign(value);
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
		
		private void attach_AuditAttachmentsJobItem(AuditAttachmentsJobItem entity)
		{
			this.SendPropertyChanging();
			entity.AttachmentsJobItem = this;
		}
		
		private void detach_AuditAttachmentsJobItem(AuditAttachmentsJobItem entity)
		{
			this.SendPropertyChanging();
			entity.AttachmentsJobItem = null;
		}
	}

	/// <summary>
	/// The definition of a slab attribute; its choices refer to it.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SlabtributeDefinitions")]
	public partial class SlabtributeDefinition : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _DefinitionID;
		
		private string _Name;
		
		public SlabtributeDefinition()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefinitionID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid DefinitionID
		{
			get
			{
				return this._DefinitionID;
			}
			set
			{
				if ((this._DefinitionID != value))
				{
					this.SendPropertyChanging();
					this._DefinitionID = value;
					this.SendPropertyChanged("DefinitionID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(50)")]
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
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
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

	/// <summary>
	/// A state an object can be in; Target names what the state is for (Layout for layouts) and Ordinal orders them.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.States")]
	public partial class State : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _Name;
		
		private string _NameInformationKey;
		
		private int _CardinalSort;
		
		public State()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="State", Storage="_Name", DbType="NVarChar(50) NOT NULL", IsPrimaryKey=true)]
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
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="Target", Storage="_NameInformationKey", DbType="NVarChar(50) NOT NULL", IsPrimaryKey=true)]
		public string NameInformationKey
		{
			get
			{
				return this._NameInformationKey;
			}
			set
			{
				if ((this._NameInformationKey != value))
				{
					this.SendPropertyChanging();
					this._NameInformationKey = value;
					this.SendPropertyChanged("NameInformationKey");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="Ordinal", Storage="_CardinalSort", DbType="Int NOT NULL")]
		public int CardinalSort
		{
			get
			{
				return this._CardinalSort;
			}
			set
			{
				if ((this._CardinalSort != value))
				{
					this.SendPropertyChanging();
					this._CardinalSort = value;
					this.SendPropertyChanged("CardinalSort");
				}
			}
		}
		
		/// <summary>
		/// True when this is the default layout state; set by GetJobLayoutStates, not stored.
		/// </summary>
		public bool NotIncludeDefaultState { get; set; }
		
		/// <summary>
		/// Run by LINQ to SQL for each state it reads: the latest one read of each name is the
		/// cached state.
		/// </summary>
		private void OnLoaded()
		{
			Utilities.SlabtributeStates[this._Name] = this;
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

	/// <summary>
	/// A recorded change of a layout's status.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LayoutStatusChanges")]
	public partial class LayoutStatusChange : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _LayoutStatusChangeID;
		
		public LayoutStatusChange()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LayoutStatusChangeID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid LayoutStatusChangeID
		{
			get
			{
				return this._LayoutStatusChangeID;
			}
			set
			{
				if ((this._LayoutStatusChangeID != value))
				{
					this.SendPropertyChanging();
					this._LayoutStatusChangeID = value;
					this.SendPropertyChanged("LayoutStatusChangeID");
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

	/// <summary>
	/// Data stored for a user.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.UserData")]
	public partial class UserData : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _UserDataID;
		
		public UserData()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserDataID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid UserDataID
		{
			get
			{
				return this._UserDataID;
			}
			set
			{
				if ((this._UserDataID != value))
				{
					this.SendPropertyChanging();
					this._UserDataID = value;
					this.SendPropertyChanged("UserDataID");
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

	/// <summary>
	/// Whether a slab attribute shows in a view.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SlabtributeViewVisibility")]
	public partial class SlabtributeViewVisibility : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _SlabtributeViewVisibilityID;
		
		public SlabtributeViewVisibility()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SlabtributeViewVisibilityID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid SlabtributeViewVisibilityID
		{
			get
			{
				return this._SlabtributeViewVisibilityID;
			}
			set
			{
				if ((this._SlabtributeViewVisibilityID != value))
				{
					this.SendPropertyChanging();
					this._SlabtributeViewVisibilityID = value;
					this.SendPropertyChanged("SlabtributeViewVisibilityID");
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

	/// <summary>
	/// A procedure run by a trigger.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TriggeredProcedures")]
	public partial class TriggeredProcedure : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _TriggeredProcedureID;
		
		public TriggeredProcedure()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TriggeredProcedureID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid TriggeredProcedureID
		{
			get
			{
				return this._TriggeredProcedureID;
			}
			set
			{
				if ((this._TriggeredProcedureID != value))
				{
					this.SendPropertyChanging();
					this._TriggeredProcedureID = value;
					this.SendPropertyChanged("TriggeredProcedureID");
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
