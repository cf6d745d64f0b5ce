#pragma warning disable 1591

namespace ServiceContracts
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Importer.Companies")]
	public partial class Company : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _Id;
		
		private string _Name;
		
		private string _BrandIDs;
		
		private PropertyChangingEventHandler propertyChanging;
		
		private PropertyChangedEventHandler propertyChanged;
		
    #region Extensibility Method Definitions
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    #endregion

		
		public Company()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CompanyID", Storage="_Id", DbType="uniqueidentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid Id
		{
			get
			{
                return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CompanyName", Storage="_Name", DbType="nvarchar(50) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BrandIDs", DbType="nvarchar(max) NOT NULL", CanBeNull=false)]
		public string BrandIDs
		{
			get
			{
				return this._BrandIDs;
			}
			set
			{
				if ((this._BrandIDs != value))
				{
					this.SendPropertyChanging();
					this._BrandIDs = value;
					this.SendPropertyChanged("BrandIDs");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				this.propertyChanging += value;
			}
			remove
			{
				this.propertyChanging -= value;
			}
		}
		
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				this.propertyChanged += value;
			}
			remove
			{
				this.propertyChanged -= value;
			}
		}

		protected virtual void SendPropertyChanging()
		{
			if ((this.propertyChanging != null))
			{
				this.propertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.propertyChanged != null))
			{
				this.propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Importer.PropertyConversion")]
	public partial class PropertyConversion : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _ConversionID;
		
		private System.Guid _CompanyUID;
		
		private string _LocalPropertyName;
		
		private string _RemotePropertyName;

        private string _Script;

        private PropertyChangingEventHandler propertyChanging;
		
		private PropertyChangedEventHandler propertyChanged;
		#region Extensibility Method Definitions
		partial void OnLoaded();
		partial void OnValidate(System.Data.Linq.ChangeAction action);
		partial void OnCreated();
		#endregion
		
		public PropertyConversion()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConversionID", DbType="uniqueidentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid ConversionID
		{
			get
			{
				return this._ConversionID;
			}
			set
			{
				if ((this._ConversionID != value))
				{
					this.SendPropertyChanging();
					this._ConversionID = value;
					this.SendPropertyChanged("ConversionID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CompanyUID", DbType="uniqueidentifier NOT NULL")]
		public System.Guid CompanyUID
		{
			get
			{
				return this._CompanyUID;
			}
			set
			{
				if ((this._CompanyUID != value))
				{
					this.SendPropertyChanging();
					this._CompanyUID = value;
					this.SendPropertyChanged("CompanyUID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LocalPropertyName", DbType="nvarchar(64) NOT NULL", CanBeNull=false)]
		public string LocalPropertyName
		{
			get
			{
				return this._LocalPropertyName;
			}
			set
			{
				if ((this._LocalPropertyName != value))
				{
					this.SendPropertyChanging();
					this._LocalPropertyName = value;
					this.SendPropertyChanged("LocalPropertyName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RemotePropertyName", DbType="nvarchar(64)")]
		public string RemotePropertyName
		{
			get
			{
				return this._RemotePropertyName;
			}
			set
			{
				if ((this._RemotePropertyName != value))
				{
					this.SendPropertyChanging();
					this._RemotePropertyName = value;
					this.SendPropertyChanged("RemotePropertyName");
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Script", DbType = "nvarchar(max)")]
        public string Script
        {
            get
            {
				return this._Script;
            }
            set
            {
				if ((this._Script != value))
				{
					this.SendPropertyChanging();
					this._Script = value;
					this.SendPropertyChanged("Script");
				}
            }
        }

        public event PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				this.propertyChanging += value;
			}
			remove
			{
				this.propertyChanging -= value;
			}
		}
		
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				this.propertyChanged += value;
			}
			remove
			{
				this.propertyChanged -= value;
			}
		}

		protected virtual void SendPropertyChanging()
		{
			if ((this.propertyChanging != null))
			{
				this.propertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.propertyChanged != null))
			{
				this.propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.JobSlabContours")]
	public partial class JobSlabContour : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _JobSlabContourID;
		
		private System.Guid _JobSlabUID;

		private string _Template;

		private string _ContourID;
		
		private double _Length;
		
		private double _Width;
		
		private double _Area;
		
		private EntityRef<JobSlab> _JobSlab;

		private PropertyChangingEventHandler propertyChanging;
		
		private PropertyChangedEventHandler propertyChanged;
		#region Extensibility Method Definitions
		partial void OnLoaded();
		partial void OnValidate(System.Data.Linq.ChangeAction action);
		partial void OnCreated();
		#endregion
		
		public JobSlabContour()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JobSlabContourID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid JobSlabContourID
		{
			get
			{
				return this._JobSlabContourID;
			}
			set
			{
				if ((this._JobSlabContourID != value))
				{
					this.SendPropertyChanging();
					this._JobSlabContourID = value;
					this.SendPropertyChanged("JobSlabContourID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JobSlabUID")]
		public System.Guid JobSlabUID
		{
			get
			{
				return this._JobSlabUID;
			}
			set
			{
				if ((this._JobSlabUID != value))
				{
					if (this._JobSlab.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._JobSlabUID = value;
					this.SendPropertyChanged("JobSlabUID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Template", DbType="nvarchar(512)")]
		public string Template
		{
			get
			{
				return this._Template;
			}
			set
			{
				if ((this._Template != value))
				{
					this.SendPropertyChanging();
					this._Template = value;
					this.SendPropertyChanged("Template");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContourID", DbType="nvarchar(64)", CanBeNull=false)]
		public string ContourID
		{
			get
			{
				return this._ContourID;
			}
			set
			{
				if ((this._ContourID != value))
				{
					this.SendPropertyChanging();
					this._ContourID = value;
					this.SendPropertyChanged("ContourID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Length", DbType="Float")]
		public double Length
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Width", DbType="Float")]
		public double Width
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Area", DbType="Float")]
		public double Area
		{
			get
			{
				return this._Area;
			}
			set
			{
				if ((this._Area != value))
				{
					this.SendPropertyChanging();
					this._Area = value;
					this.SendPropertyChanged("Area");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="JobSlab_JobSlabContour", Storage="_JobSlab", ThisKey="JobSlabUID", OtherKey="JobSlabID", IsForeignKey=true)]
		public JobSlab JobSlab
		{
			get
			{
				return this._JobSlab.Entity;
			}
			set
			{
				JobSlab previousValue = this._JobSlab.Entity;
				if (((previousValue != value) 
							|| (this._JobSlab.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._JobSlab.Entity = null;
						previousValue.JobSlabContours.Remove(this);
					}
					this._JobSlab.Entity = value;
					if ((value != null))
					{
						value.JobSlabContours.Add(this);
						this._JobSlabUID = value.JobSlabID;
					}
					else
					{
						this._JobSlabUID = default(System.Guid);
					}
					this.SendPropertyChanged("JobSlab");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				this.propertyChanging += value;
			}
			remove
			{
				this.propertyChanging -= value;
			}
		}
		
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				this.propertyChanged += value;
			}
			remove
			{
				this.propertyChanged -= value;
			}
		}

		protected virtual void SendPropertyChanging()
		{
			if ((this.propertyChanging != null))
			{
				this.propertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.propertyChanged != null))
			{
				this.propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	public class GetRolesResult
	{
		
		private string _Role;
		
		private object _Description;
		
		public GetRolesResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Role", DbType="nvarchar(128)")]
		public string Role
		{
			get
			{
				return this._Role;
			}
			set
			{
				if ((this._Role != value))
				{
					this._Role = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="Variant")]
		public object Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this._Description = value;
				}
			}
		}
	}

	public class GetRoleViewPermissionsResult
	{
		
		private string _PermissionName;
		
		public GetRoleViewPermissionsResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="permission_name", Storage="_PermissionName", DbType="nvarchar(60)")]
		public string PermissionName
		{
			get
			{
				return this._PermissionName;
			}
			set
			{
				if ((this._PermissionName != value))
				{
					this._PermissionName = value;
				}
			}
		}
	}

	public class CreateMultipleInventoryIDResult
	{
		
		private string _Id;
		
		public CreateMultipleInventoryIDResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="id", Storage="_Id", DbType="nvarchar(32)")]
		public string Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this._Id = value;
				}
			}
		}
	}

	public class GetColumnsForTableResult
	{
		
		private string _TableName;
		
		private string _ColumnName;
		
		public GetColumnsForTableResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="TABLE_NAME", Storage="_TableName", DbType="nvarchar(128) NOT NULL", CanBeNull=false)]
		public string TableName
		{
			get
			{
				return this._TableName;
			}
			set
			{
				if ((this._TableName != value))
				{
					this._TableName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="COLUMN_NAME", Storage="_ColumnName", DbType="nvarchar(128)")]
		public string ColumnName
		{
			get
			{
				return this._ColumnName;
			}
			set
			{
				if ((this._ColumnName != value))
				{
					this._ColumnName = value;
				}
			}
		}
	}

	public class GetDependentViewsResult
	{
		
		private string _SchemaName;
		
		private string _ViewName;
		
		public GetDependentViewsResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SchemaName", DbType="nvarchar(128) NOT NULL", CanBeNull=false)]
		public string SchemaName
		{
			get
			{
				return this._SchemaName;
			}
			set
			{
				if ((this._SchemaName != value))
				{
					this._SchemaName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ViewName", DbType="nvarchar(128) NOT NULL", CanBeNull=false)]
		public string ViewName
		{
			get
			{
				return this._ViewName;
			}
			set
			{
				if ((this._ViewName != value))
				{
					this._ViewName = value;
				}
			}
		}
	}

	public class GetExtendedPropertyResult
	{
		
		private object _Value;
		
		public GetExtendedPropertyResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Value", DbType="Variant")]
		public object Value
		{
			get
			{
				return this._Value;
			}
			set
			{
				if ((this._Value != value))
				{
					this._Value = value;
				}
			}
		}
	}

	public class GetPermissionsForObjectResult
	{
		
		private string _Column1;
		
		public GetPermissionsForObjectResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Column1", DbType="nvarchar(1232)")]
		public string Column1
		{
			get
			{
				return this._Column1;
			}
			set
			{
				if ((this._Column1 != value))
				{
					this._Column1 = value;
				}
			}
		}
	}

	public class GetUsersResult
	{
		
		private string _UserName;
		
		private string _RoleName;
		
		private string _LoginName;
		
		public GetUsersResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserName", DbType="nvarchar(128) NOT NULL", CanBeNull=false)]
		public string UserName
		{
			get
			{
				return this._UserName;
			}
			set
			{
				if ((this._UserName != value))
				{
					this._UserName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RoleName", DbType="nvarchar(128) NOT NULL", CanBeNull=false)]
		public string RoleName
		{
			get
			{
				return this._RoleName;
			}
			set
			{
				if ((this._RoleName != value))
				{
					this._RoleName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LoginName", DbType="nvarchar(128)")]
		public string LoginName
		{
			get
			{
				return this._LoginName;
			}
			set
			{
				if ((this._LoginName != value))
				{
					this._LoginName = value;
				}
			}
		}
	}

	public class ShowSlabtributeViewVisibilityResult
	{
		
		private string _Name;
		
		private string _ViewVisible;
		
		private int _Ordinal;
		
		private string _Query;
		
		public ShowSlabtributeViewVisibilityResult()
		{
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
					this._Name = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ViewVisible", DbType="nvarchar(64) NOT NULL", CanBeNull=false)]
		public string ViewVisible
		{
			get
			{
				return this._ViewVisible;
			}
			set
			{
				if ((this._ViewVisible != value))
				{
					this._ViewVisible = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ordinal", DbType="int NOT NULL")]
		public int Ordinal
		{
			get
			{
				return this._Ordinal;
			}
			set
			{
				if ((this._Ordinal != value))
				{
					this._Ordinal = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Query", DbType="nvarchar")]
		public string Query
		{
			get
			{
				return this._Query;
			}
			set
			{
				if ((this._Query != value))
				{
					this._Query = value;
				}
			}
		}
	}

	public class GetTransactionsForSlabResult
	{
		
		private System.Guid _SlabTransactionID;
		
		private System.Guid _SlabUID;
		
		private System.DateTime _Timestamp;
		
		private string _Activity;
		
		private string _Username;

		private string _Before;

		private string _After;
		
		public GetTransactionsForSlabResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SlabTransactionID", DbType="uniqueidentifier NOT NULL")]
		public System.Guid SlabTransactionID
		{
			get
			{
				return this._SlabTransactionID;
			}
			set
			{
				if ((this._SlabTransactionID != value))
				{
					this._SlabTransactionID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SlabUID", DbType="uniqueidentifier NOT NULL")]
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
					this._SlabUID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Timestamp", DbType="datetime NOT NULL")]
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
					this._Timestamp = value;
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
					this._Activity = value;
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
					this._Username = value;
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Before", DbType = "nvarchar")]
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
					this._Before = value;
				}
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_After", DbType = "nvarchar")]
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
					this._After = value;
				}
            }
        }
	}

}
#pragma warning restore 1591
