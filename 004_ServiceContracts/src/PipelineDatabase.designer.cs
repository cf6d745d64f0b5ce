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
                return default(System.Guid);
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CompanyName", Storage="_Name", DbType="nvarchar(50) NOT NULL", CanBeNull=false)]
		public string Name
		{
			get
			{
				return default(string);
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BrandIDs", DbType="nvarchar(max) NOT NULL", CanBeNull=false)]
		public string BrandIDs
		{
			get
			{
				return default(string);
			}
			set
			{
			}
		}

		public event PropertyChangingEventHandler PropertyChanging
		{
			add
			{

			}
			remove
			{

			}
		}
		
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{

			}
			remove
			{

			}
		}

		protected virtual void SendPropertyChanging()
		{

		}

		protected virtual void SendPropertyChanged(String propertyName)
		{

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
				return default(System.Guid);
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CompanyUID", DbType="uniqueidentifier NOT NULL")]
		public System.Guid CompanyUID
		{
			get
			{
				return default(System.Guid);
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LocalPropertyName", DbType="nvarchar(64) NOT NULL", CanBeNull=false)]
		public string LocalPropertyName
		{
			get
			{
				return default(string);
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RemotePropertyName", DbType="nvarchar(64)")]
		public string RemotePropertyName
		{
			get
			{
				return default(string);
			}
			set
			{
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Script", DbType = "nvarchar(max)")]
        public string Script
        {
            get
            {
				return default(string);
            }
            set
            {
            }
        }

        public event PropertyChangingEventHandler PropertyChanging
		{
			add
			{

			}
			remove
			{

			}
		}
		
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{

			}
			remove
			{

			}
		}

		protected virtual void SendPropertyChanging()
		{

		}

		protected virtual void SendPropertyChanged(String propertyName)
		{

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
				return default(System.Guid);
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JobSlabUID")]
		public System.Guid JobSlabUID
		{
			get
			{
				return default(System.Guid);
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Template", DbType="nvarchar(512)")]
		public string Template
		{
			get
			{
				return default(string);
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContourID", DbType="nvarchar(64)", CanBeNull=false)]
		public string ContourID
		{
			get
			{
				return default(string);
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Length", DbType="Float")]
		public double Length
		{
			get
			{
				return default(double);
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Width", DbType="Float")]
		public double Width
		{
			get
			{
				return default(double);
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Area", DbType="Float")]
		public double Area
		{
			get
			{
				return default(double);
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="JobSlab_JobSlabContour", Storage="_JobSlab", ThisKey="JobSlabUID", OtherKey="JobSlabID", IsForeignKey=true)]
		public JobSlab JobSlab
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		public event PropertyChangingEventHandler PropertyChanging
		{
			add
			{
			}
			remove
			{
			}
		}
		
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
			}
			remove
			{
			}
		}

		protected virtual void SendPropertyChanging()
		{

		}

		protected virtual void SendPropertyChanged(String propertyName)
		{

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
				return default(string);
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="Variant")]
		public object Description
		{
			get
			{
				return default(object);
			}
			set
			{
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
				return default(string);
			}
			set
			{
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
				return default(string);
			}
			set
			{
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
				return default(string);
			}
			set
			{

			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="COLUMN_NAME", Storage="_ColumnName", DbType="nvarchar(128)")]
		public string ColumnName
		{
			get
			{
				return default(string);
			}
			set
			{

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
				return default(string);
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ViewName", DbType="nvarchar(128) NOT NULL", CanBeNull=false)]
		public string ViewName
		{
			get
			{
				return default(string);
			}
			set
			{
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
				return default(object);
			}
			set
			{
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
				return default(string);
			}
			set
			{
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
				return default(string);
			}
			set
			{

			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RoleName", DbType="nvarchar(128) NOT NULL", CanBeNull=false)]
		public string RoleName
		{
			get
			{
				return default(string);
			}
			set
			{

			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LoginName", DbType="nvarchar(128)")]
		public string LoginName
		{
			get
			{
				return default(string);
			}
			set
			{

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
				return default(string);
			}
			set
			{

			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ViewVisible", DbType="nvarchar(64) NOT NULL", CanBeNull=false)]
		public string ViewVisible
		{
			get
			{
				return default(string);
			}
			set
			{

			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ordinal", DbType="int NOT NULL")]
		public int Ordinal
		{
			get
			{
				return default(int);
			}
			set
			{

			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Query", DbType="nvarchar")]
		public string Query
		{
			get
			{
				return default(string);
			}
			set
			{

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
				return default(System.Guid);
			}
			set
			{

			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SlabUID", DbType="uniqueidentifier NOT NULL")]
		public System.Guid SlabUID
		{
			get
			{
				return default(System.Guid);
			}
			set
			{

			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Timestamp", DbType="datetime NOT NULL")]
		public System.DateTime Timestamp
		{
			get
			{
				return default(System.DateTime);
			}
			set
			{

			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Activity", DbType="nvarchar(256) NOT NULL", CanBeNull=false)]
		public string Activity
		{
			get
			{
				return default(string);
			}
			set
			{

			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Username", DbType="nvarchar(64) NOT NULL", CanBeNull=false)]
		public string Username
		{
			get
			{
				return default(string);
			}
			set
			{
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Before", DbType = "nvarchar")]
        public string Before
        {
            get
            {
				return default(string);
			}
            set
            {
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_After", DbType = "nvarchar")]
        public string After
        {
            get
            {
				return default(string);
			}
            set
            {
            }
        }
	}

}
#pragma warning restore 1591
