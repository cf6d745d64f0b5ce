/*
 * Gives typed LINQ to SQL access to one SQL Server database. The Table properties return this
 * context's tables, and each function wrapper passes its own MethodInfo to ExecuteMethodCall,
 * which takes the SQL name and parameter types from that method's attributes. Most settings
 * properties keep their value as text in an extended property on a dbo table, reading through
 * GetTableProperty, writing through SetTableProperty and falling back to a default when the value
 * is missing. The directory helpers go through one static FileHelper and a static
 * suppressInterface flag, both shared by every instance, and the nested ConnectionParameters names
 * and compares connection strings. Static helpers test connections, ownership and versions and
 * build the T-SQL that creates, fills or wipes the database, while the StandardizedSubmitChanges
 * overloads wrap SubmitChanges in a transaction that they commit or roll back.
 */
#pragma warning disable 1591

namespace ServiceContracts
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Data.Common;
	using System.Data.SqlClient;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Reflection;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System.Text;
	using System;
	using FENDETOSystem;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="SlabsmithMDF")]
	public partial class SlabsmithDBDataContext : System.Data.Linq.DataContext, INotifyPropertyChanged
	{
		/// <summary>
		/// Mapping is read from the attributes on the entity types and on the function methods
		/// below. Because the field is static, one instance is kept for the whole process.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		/// <summary>
		/// Each table property returns GetTable&lt;T&gt;(), which the DataContext caches per entity
		/// type. Repeated reads therefore give the same Table object, and queries built on it share
		/// this context's identity cache and change set.
		/// </summary>
		public System.Data.Linq.Table<SlabtributeChoice> SlabtributeChoices
		{
			get
			{
				// Queries composed on this table are deferred: no SQL is sent until they are
				// enumerated.
				return this.GetTable<SlabtributeChoice>();
			}
		}

		public System.Data.Linq.Table<JobItem> JobItems
		{
			get
			{
				return this.GetTable<JobItem>();
			}
		}
		
		public System.Data.Linq.Table<User> Users
		{
			get
			{
				return this.GetTable<User>();
			}
		}
		
		public System.Data.Linq.Table<Customer> Customers
		{
			get
			{
				return this.GetTable<Customer>();
			}
		}
		
		public System.Data.Linq.Table<SlabtributeViewVisibility> SlabtributeViewVisibilities
		{
			get
			{
				return this.GetTable<SlabtributeViewVisibility>();
			}
		}
		
		public System.Data.Linq.Table<ContactInfo> ContactInfos
		{
			get
			{
				return this.GetTable<ContactInfo>();
			}
		}
		
		public System.Data.Linq.Table<CompanyAddress> CompanyAddresses
		{
			get
			{
				return this.GetTable<CompanyAddress>();
			}
		}
		
		public System.Data.Linq.Table<PurchaseOrderLineItem> PurchaseOrderLineItems
		{
			get
			{
				return this.GetTable<PurchaseOrderLineItem>();
			}
		}
		
		public System.Data.Linq.Table<PurchaseOrder> PurchaseOrders
		{
			get
			{
				return this.GetTable<PurchaseOrder>();
			}
		}
		
		public System.Data.Linq.Table<VendorProduct> VendorProducts
		{
			get
			{
				return this.GetTable<VendorProduct>();
			}
		}
		
		public System.Data.Linq.Table<Vendor> Vendors
		{
			get
			{
				return this.GetTable<Vendor>();
			}
		}
		
		public System.Data.Linq.Table<UserData> UserDatas
		{
			get
			{
				return this.GetTable<UserData>();
			}
		}
		
		public System.Data.Linq.Table<TriggeredProcedure> TriggeredProcedures
		{
			get
			{
				return this.GetTable<TriggeredProcedure>();
			}
		}
		
		public System.Data.Linq.Table<Slab> Slabs
		{
			get
			{
				return this.GetTable<Slab>();
			}
		}
		
		public System.Data.Linq.Table<LayoutStatusChange> LayoutStatusChanges
		{
			get
			{
				return this.GetTable<LayoutStatusChange>();
			}
		}
		
		public System.Data.Linq.Table<State> States
		{
			get
			{
				return this.GetTable<State>();
			}
		}
		
		public System.Data.Linq.Table<AttachmentsJobItem> AttachmentsJobItems
		{
			get
			{
				return this.GetTable<AttachmentsJobItem>();
			}
		}
		
		public System.Data.Linq.Table<AttachmentsJob> AttachmentsJobs
		{
			get
			{
				return this.GetTable<AttachmentsJob>();
			}
		}
		
		public System.Data.Linq.Table<Reseller> Resellers
		{
			get
			{
				return this.GetTable<Reseller>();
			}
		}
		
		public System.Data.Linq.Table<Job> Jobs
		{
			get
			{
				return this.GetTable<Job>();
			}
		}
		
		public System.Data.Linq.Table<JobSlab> JobSlabs
		{
			get
			{
				return this.GetTable<JobSlab>();
			}
		}
		
		public System.Data.Linq.Table<AuditJobItem> AuditJobItems
		{
			get
			{
				return this.GetTable<AuditJobItem>();
			}
		}
		
		public System.Data.Linq.Table<AuditAttachmentJob> AuditAttachmentJobs
		{
			get
			{
				return this.GetTable<AuditAttachmentJob>();
			}
		}
		
		public System.Data.Linq.Table<AuditAttachmentsJobItem> AuditAttachmentsJobItems
		{
			get
			{
				return this.GetTable<AuditAttachmentsJobItem>();
			}
		}
		
		public System.Data.Linq.Table<AuditSlab> AuditSlabs
		{
			get
			{
				return this.GetTable<AuditSlab>();
			}
		}
		
		public System.Data.Linq.Table<AuditJob> AuditJobs
		{
			get
			{
				return this.GetTable<AuditJob>();
			}
		}
		
		public System.Data.Linq.Table<SlabtributeDefinition> SlabtributeDefinitions
		{
			get
			{
				return this.GetTable<SlabtributeDefinition>();
			}
		}
		
		public System.Data.Linq.Table<Calibration> Calibrations
		{
			get
			{
				return this.GetTable<Calibration>();
			}
		}
		
		public System.Data.Linq.Table<License> Licenses
		{
			get
			{
				return this.GetTable<License>();
			}
		}
		
		public System.Data.Linq.Table<BackgroundTask> BackgroundTasks
		{
			get
			{
				return this.GetTable<BackgroundTask>();
			}
		}
		
		public System.Data.Linq.Table<JobItemContour> JobItemContours
		{
			get
			{
				return this.GetTable<JobItemContour>();
			}
		}
		
		public System.Data.Linq.Table<ScanSlab> ScanSlabs
		{
			get
			{
				return this.GetTable<ScanSlab>();
			}
		}
		
		public System.Data.Linq.Table<Template> Templates
		{
			get
			{
				return this.GetTable<Template>();
			}
		}
		
		public System.Data.Linq.Table<MachineConfig> MachineConfigs
		{
			get
			{
				return this.GetTable<MachineConfig>();
			}
		}
		
		public System.Data.Linq.Table<WishListSlab> WishListSlabs
		{
			get
			{
				return this.GetTable<WishListSlab>();
			}
		}
		
		public System.Data.Linq.Table<Company> Companies
		{
			get
			{
				return this.GetTable<Company>();
			}
		}
		
		public System.Data.Linq.Table<PropertyConversion> PropertyConversions
		{
			get
			{
				return this.GetTable<PropertyConversion>();
			}
		}

        public System.Data.Linq.Table<JobSlabContour> JobSlabContours
        {
            get
            {
                return this.GetTable<JobSlabContour>();
            }
        }

        /// <summary>
        /// Every wrapper below works the same way. ExecuteMethodCall looks up the FunctionAttribute
        /// and ParameterAttribute of the MethodInfo it is given, so the attribute Name, not the C#
        /// method name, decides which procedure or function runs.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="SSAdmin.GetRoles")]
		public ISingleResult<GetRolesResult> GetRoles()
		{
			// GetCurrentMethod must be evaluated inside the mapped method itself. If the call were
			// moved into a shared helper, the helper's missing attributes would be looked up
			// instead.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
			// An ISingleResult streams the rows of the procedure's one result set and can be
			// enumerated only once. Call ToList on it to read the rows again.
			return ((ISingleResult<GetRolesResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="SSAdmin.CloneRole")]
		public int CloneRole([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(128)")] string cloneFrom, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(128)")] string cloneTo)
		{
			// Arguments are passed in the same order as the method's parameters. That order is how
			// they are matched to the two NVarChar(128) SQL parameters.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), cloneFrom, cloneTo);
			// For a procedure that returns no rows, ReturnValue holds the procedure's integer
			// RETURN code, not a count of affected rows.
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="SSAdmin.BuildMasterSlabView")]
		public int BuildMasterSlabView()
		{
			// Takes no arguments; the return code is the only result passed back to the caller.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.RefreshViews")]
		public int RefreshViews()
		{
			// Mapped to dbo.RefreshViews. Compare RefreshViewsInSchema below, which limits the
			// work to the one schema named by its argument.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="SSAdmin.GetRoleViewPermissions")]
		public ISingleResult<GetRoleViewPermissionsResult> GetRoleViewPermissions([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(128)")] string role, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(128)")] string view)
		{
			// Both the role and the view are sent as NVarChar(128); the rows come back as
			// GetRoleViewPermissionsResult objects.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), role, view);
			return ((ISingleResult<GetRoleViewPermissionsResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.CreateInventoryID")]
		public int CreateInventoryID([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(32)")] ref string newInventoryID)
		{
			// Because the parameter is ref, it is sent as an input/output parameter. Its incoming
			// value goes to the procedure, and the value the procedure writes back can then be
			// read from the result.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), newInventoryID);
			// GetParameterValue(0) is the first method parameter, which here is the OUTPUT value
			// set by the procedure. It replaces the caller's string, so the caller sees the newly
			// created ID.
			newInventoryID = ((string)(result.GetParameterValue(0)));
			// The return code comes back separately from the new ID, which travels only through
			// the ref argument.
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.CreateJobID")]
		public int CreateJobID([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(32)")] ref string newJobID)
		{
			// Same input/output pattern as CreateInventoryID: the procedure's OUTPUT value
			// replaces newJobID.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), newJobID);
			newJobID = ((string)(result.GetParameterValue(0)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.CreateMultipleInventoryID")]
		public ISingleResult<CreateMultipleInventoryIDResult> CreateMultipleInventoryID([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idCount)
		{
			// idCount is nullable, so a null argument is sent as SQL NULL. The IDs come back as
			// rows rather than through an output parameter.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idCount);
			return ((ISingleResult<CreateMultipleInventoryIDResult>)(result.ReturnValue));
		}
		
		/// <summary>
		/// IsComposable marks a SQL function rather than a procedure. Inside a LINQ query the
		/// wrapper is translated into a call to the function; called directly, it selects the
		/// scalar value. ValidateSpecialDatabasePermissions expects this flag on ColumnExists.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="SSAdmin.ColumnExists", IsComposable=true)]
		public System.Nullable<bool> ColumnExists([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(128)")] string schemaName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(128)")] string tableName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(128)")] string columnName)
		{
			// Called outside a query, ReturnValue is the function's scalar result, which is null
			// when the function returns NULL.
			return	((System.Nullable<bool>)(this
				.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), schemaName, tableName, columnName).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.BackupDatabase")]
		public int BackupDatabase([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(400)")] string BackupDir, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(128)")] string DatabaseName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> BackupExpire)
		{
			// BackupDir is declared VarChar(400), not NVarChar, and a null BackupExpire is sent as
			// SQL NULL.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), BackupDir, DatabaseName, BackupExpire);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="Utilities.GetColumnsForTable")]
		public ISingleResult<GetColumnsForTableResult> GetColumnsForTable([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(128)")] string table)
		{
			// The table name is passed as NVarChar(128); the columns come back as
			// GetColumnsForTableResult rows.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), table);
			return ((ISingleResult<GetColumnsForTableResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="SSAdmin.GetDependentViews")]
		public ISingleResult<GetDependentViewsResult> GetDependentViews([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(128)")] string parentView)
		{
			// Returns the views that the procedure reports as depending on parentView.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), parentView);
			return ((ISingleResult<GetDependentViewsResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.GetExtendedProperty")]
		public ISingleResult<GetExtendedPropertyResult> GetExtendedProperty([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string property)
		{
			// Maps the same procedure name that CompatibleGetExtendedProperty runs as raw SQL
			// text, but this wrapper returns typed GetExtendedPropertyResult rows.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), property);
			return ((ISingleResult<GetExtendedPropertyResult>)(result.ReturnValue));
		}
		
		/// <summary>
		/// The second SQL parameter is called object. The @ prefix lets C# use the keyword as a
		/// name, and the Name in ParameterAttribute keeps the SQL name.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="SSAdmin.GetPermissionsForObject")]
		public ISingleResult<GetPermissionsForObjectResult> GetPermissionsForObject([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(128)")] string schema, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="object", DbType="NVarChar(128)")] string @object)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), schema, @object);
			return ((ISingleResult<GetPermissionsForObjectResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="SSAdmin.GetUsers")]
		public ISingleResult<GetUsersResult> GetUsers()
		{
			// Takes no arguments; the rows come back as GetUsersResult objects.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
			return ((ISingleResult<GetUsersResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="Utilities.RefreshViewsInSchema")]
		public int RefreshViewsInSchema([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(128)")] string schemaName)
		{
			// Limited to the schema named by schemaName, unlike RefreshViews, which takes no
			// argument.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), schemaName);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="Utilities.ShowSlabtributeViewVisibility")]
		public ISingleResult<ShowSlabtributeViewVisibilityResult> ShowSlabtributeViewVisibility()
		{
			// Takes no arguments and returns the rows of Utilities.ShowSlabtributeViewVisibility.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
			return ((ISingleResult<ShowSlabtributeViewVisibilityResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.GetTransactionsForSlab")]
		public ISingleResult<GetTransactionsForSlabResult> GetTransactionsForSlab([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> slabID)
		{
			// A null slabID is sent as SQL NULL; what the procedure does with it is decided on the
			// server.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), slabID);
			return ((ISingleResult<GetTransactionsForSlabResult>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Several Actions wrappers share this shape: an object id, a field name, and from/to state
		/// values, each NVarChar(32). They differ only in the procedure they name.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="Actions.Slabs_CreateRemnants")]
		public int SlabsCreateRemnants([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> slab, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(32)")] string field, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(32)")] string stateFrom, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(32)")] string stateTo)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), slab, field, stateFrom, stateTo);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="Actions.Slabs_DestroyRemnants")]
		public int SlabsDestroyRemnants([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> slab, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(32)")] string field, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(32)")] string stateFrom, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(32)")] string stateTo)
		{
			// Same arguments as SlabsCreateRemnants, but it names Actions.Slabs_DestroyRemnants.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), slab, field, stateFrom, stateTo);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="API.CreateJob")]
		public int CreateJob([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(64)")] string jobID)
		{
			// The int is the procedure's return code. Any rows the procedure creates are not
			// tracked by this context until they are queried.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), jobID);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="API.CreateLayout")]
		public int CreateLayout([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(64)")] string jobID, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(64)")] string layoutDescription)
		{
			// Both arguments are NVarChar(64); only the return code comes back.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), jobID, layoutDescription);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="API.CreateSlab")]
		public int CreateSlab([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(32)")] string inventoryID)
		{
			// inventoryID is NVarChar(32), the same declared size as the output of
			// CreateInventoryID.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), inventoryID);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="API.DeleteSlab")]
		public int DeleteSlab([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(128)")] string View, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> SlabID)
		{
			// Takes the view name and the slab ID; only the return code comes back.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), View, SlabID);
			return ((int)(result.ReturnValue));
		}

        /// <summary>
        /// Same four-argument shape as the Slabs actions, but keyed by a job item ID.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "Actions.JobItems_JobStatusToSlab")]
        public int JobItemsJobStatusToSlab([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "UniqueIdentifier")] System.Nullable<System.Guid> jobItem, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "NVarChar(32)")] string field, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "NVarChar(32)")] string stateFrom, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "NVarChar(32)")] string stateTo)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), jobItem, field, stateFrom, stateTo);
            return ((int)(result.ReturnValue));
        }

        /// <summary>
        /// Takes two extra arguments beyond the shared action shape: a property column name and a
        /// property value. The value is declared NVarChar(1).
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="Actions.Slabs_UpdateSlabProperty")]
		public int SlabsUpdateSlabProperty([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> slabID, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(32)")] string field, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(32)")] string fieldFrom, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(32)")] string fieldTo, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(32)")] string propertyColumn, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(1)")] string propertyValue)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), slabID, field, fieldFrom, fieldTo, propertyColumn, propertyValue);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="Actions.General_DoNothing")]
		public int GeneralDoNothing([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> id, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(32)")] string field, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(32)")] string stateFrom, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(32)")] string stateTo)
		{
			// Same four-argument shape as the other actions; only the procedure name differs.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id, field, stateFrom, stateTo);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.UpdateAdminSessionID")]
		public int UpdateAdminSessionID([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Variant")] object newValue)
		{
			// DbType Variant maps to sql_variant, so newValue is sent as an untyped object.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), newValue);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.UpdateLastAdminModification")]
		public int UpdateLastAdminModification([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Variant")] object newValue)
		{
			// Same sql_variant argument as UpdateAdminSessionID, but it names
			// dbo.UpdateLastAdminModification.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), newValue);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="SSAdmin.GetActionsForTable")]
		public ISingleResult<GetActionsForTableResult> GetActionsForTable([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(32)")] string tableName)
		{
			// The table name is declared NVarChar(32), shorter than the NVarChar(128) used for
			// names elsewhere.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), tableName);
			return ((ISingleResult<GetActionsForTableResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.CreateTaskForObject")]
		public int CreateTaskForObject([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> objectID, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(32)")] string objectType, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(64)")] string action, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement parameters)
		{
			// parameters is sent as SQL xml; objectID, objectType and action identify the object
			// and the task.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), objectID, objectType, action, parameters);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="Actions.AcknowledgeTask")]
		public int AcknowledgeTask([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> backgroundTaskUID)
		{
			// Takes the UID of a BackgroundTasks row; only the return code comes back.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), backgroundTaskUID);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="Actions.Slabs_PrintRemnantLabel")]
		public int SlabsPrintRemnantLabel([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> slabID, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(32)")] string field, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(32)")] string stateFrom, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(32)")] string stateTo)
		{
			// Same four-argument action shape, used for remnant labels.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), slabID, field, stateFrom, stateTo);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="Actions.Slabs_PrintSlabLabel")]
		public int SlabsPrintSlabLabel([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> slabID, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(32)")] string field, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(32)")] string stateFrom, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(32)")] string stateTo)
		{
			// Same four-argument action shape, used for slab labels.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), slabID, field, stateFrom, stateTo);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="SSAdmin.GetRoleMemberships")]
		public ISingleResult<GetRoleMembershipsResult> GetRoleMemberships([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(128)")] string name)
		{
			// Takes the name whose role memberships are returned.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), name);
			return ((ISingleResult<GetRoleMembershipsResult>)(result.ReturnValue));
		}

        public partial class ConnectionParameters
        {
            /// <summary>
            /// Holds this object's own copy of a connection string builder. When it is null, the
            /// naming, equality and FileHelper code below treat these parameters as having no SQL
            /// connection.
            /// </summary>
            private SqlConnectionStringBuilder mConnection;
            [System.Xml.Serialization.XmlIgnore]
            public SqlConnectionStringBuilder Connection
            {
                get
                {
                    return mConnection;
                }
                set
                {
                    // Assigning Connection always rebuilds Name and overwrites any name set
                    // earlier, so a custom Name must be assigned after Connection.
                    mConnection = value;
                    BuildDefaultConnectionName();
                }
            }
            public void BuildDefaultConnectionName()
            {
                // For example, DataSource "host\inst" with catalog "Stock" gives "host\inst,
                // Stock, 64Bit" under integrated security, and "op@host\inst, Stock, 64Bit" with
                // SQL login "op".
                if (Connection != null)
                {
                    if (Connection.IntegratedSecurity)
                    {
                        Name = Connection.DataSource + ", " + Connection.InitialCatalog;
                    }
                    else
                    {
                        Name = Connection.UserID + "@" + Connection.DataSource + ", " + Connection.InitialCatalog;
                    }
                    // The bitness of the running process is appended, so the same connection is
                    // named differently in 32-bit and 64-bit processes. Equals tolerates this by
                    // comparing only the first comma-separated part when full names differ.
                    Name += ", " + (System.Environment.Is64BitProcess?"64Bit":"32Bit");
                }
                else
                {
                    // With no connection the name is a fixed text plus the bitness.
                    Name = "Attached to Slabsmith Machine";
                    Name += ", " + (System.Environment.Is64BitProcess ? "64Bit" : "32Bit");
                }
            }
            public ConnectionParameters()
            {
                // The connection string of defaultConnection is copied into a new builder, so
                // later edits here do not reach defaultConnection.
                if (defaultConnection != null)
                {
                    Connection = new SqlConnectionStringBuilder(defaultConnection.ConnectionString);
                }
                // Runs even when the setter already ran, so Name is also set when
                // defaultConnection is null and Connection was never assigned.
                BuildDefaultConnectionName();
            }
            /// <summary>
            /// cloneFrom must not be null. Its connection is re-parsed into a new builder rather
            /// than shared, so edits to the clone leave cloneFrom untouched.
            /// </summary>
            public ConnectionParameters(ConnectionParameters cloneFrom, string name = null)
            {
                if (cloneFrom.Connection != null)
                {
                    this.Connection = new SqlConnectionStringBuilder(cloneFrom.Connection.ConnectionString);
                }
                else
                {
                    // Assigning null still runs the setter, which builds the no-connection name.
                    this.Connection = null;
                }
                BuildDefaultConnectionName();
                // A null or empty name keeps the computed one; any other value replaces it.
                this.Name = (string.IsNullOrEmpty(name)) ? this.Name : name;
            }
            /// <summary>
            /// connection must not be null, and its ConnectionString must use keywords that
            /// SqlConnectionStringBuilder accepts, or the builder throws ArgumentException.
            /// </summary>
            public ConnectionParameters(DbConnection connection)
            {
                this.Connection = new SqlConnectionStringBuilder(connection.ConnectionString);
                this.BuildDefaultConnectionName();
            }
            /// <summary>
            /// Returns Name, so anything that displays these objects through ToString shows the
            /// built or custom name.
            /// </summary>
            public override string ToString()
            {
                return Name;
            }
            #region Equals and GetHashCode
            /// <summary>
            /// Returns true for the same reference. Otherwise the other object must be a
            /// ConnectionParameters, both connections must be null or both non-null, and when
            /// non-null they must match on server, attached file, catalog, both security flags,
            /// user and password.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (this == obj) return true;
                ConnectionParameters cPObj = obj as ConnectionParameters;
                if (cPObj == null) return false;
                // Passes when the full names are equal, or when only their first comma-separated
                // parts are: "op@h, A, 32Bit" and "op@h, B, 64Bit" both start "op@h" and pass.
                // Both names must be non-null once they differ, because each is split.
                if (this.Name != cPObj.Name &&
                    !this.Name.Split(',')[0].Equals(cPObj.Name.Split(',')[0])) return false;
                // One side with a connection and the other without never compares equal.
                if ((this.Connection == null && cPObj.Connection != null) ||
                    (this.Connection != null && cPObj.Connection == null)) return false;
                // Both connections are null, and the names already passed.
                if (this.Connection == null) return true;
                // String fields are compared with != on the strings, so the comparison is ordinal
                // and case-sensitive: "HOST" and "host" differ.
                if (this.Connection.DataSource != cPObj.Connection.DataSource) return false;
                if (this.Connection.AttachDBFilename != cPObj.Connection.AttachDBFilename) return false;
                if (this.Connection.InitialCatalog != cPObj.Connection.InitialCatalog) return false;
                if (this.Connection.IntegratedSecurity != cPObj.Connection.IntegratedSecurity) return false;
                if (this.Connection.PersistSecurityInfo != cPObj.Connection.PersistSecurityInfo) return false;
                if (this.Connection.UserID != cPObj.Connection.UserID) return false;
                if (this.Connection.Password != cPObj.Connection.Password) return false;
                return true;
            }
            /// <summary>
            /// Each step assigns rather than combines, so only the last step that applies counts.
            /// With a connection, that is the password's hash when Password is non-null; without
            /// one, it is the hash of Name's first comma part, or 0 when Name is null. Equal
            /// objects get equal hashes, because Equals requires the same password or the same
            /// first name part in those cases.
            /// </summary>
            public override int GetHashCode()
            {
                int result = 0;
                unchecked
                {
                    // Hashes only the text before the first comma, in step with the loose name
                    // check in Equals.
                    if(Name!=null) result = Name.Split(',')[0].GetHashCode();
                    if (Connection != null && Connection.DataSource != null) result = Connection.DataSource.GetHashCode();
                    if (Connection != null && Connection.AttachDBFilename != null) result = Connection.AttachDBFilename.GetHashCode();
                    if (Connection != null && Connection.InitialCatalog != null) result = Connection.InitialCatalog.GetHashCode();
                    // Runs for every non-null connection, so it replaces all earlier values; only
                    // the user and password steps below can still change the result.
                    if (Connection != null) result = Connection.IntegratedSecurity.GetHashCode();
                    if (Connection != null) result = Connection.PersistSecurityInfo.GetHashCode();
                    if (Connection != null && Connection.UserID != null) result = Connection.UserID.GetHashCode();
                    if (Connection != null && Connection.Password != null) result = Connection.Password.GetHashCode();
                }
                return result;
            }
            #endregion
            /// <summary>
            /// Builds a FileHelper for this connection. When the connection string names an
            /// attached database file, the helper is pointed at it; otherwise it is returned as its
            /// constructor left it.
            /// </summary>
            public FileHelper CreateFileHelper()
            {
                FileHelper result = new FileHelper();
                if (this.Connection != null && !string.IsNullOrEmpty(this.Connection.AttachDBFilename))
                {
                    result.SetDatabaseFile(this.Connection.AttachDBFilename);
                }
                return result;
            }
        }
        /// <summary>
        /// Returns the static mFileHelper, which is null until one is stored. The Get...Directory
        /// methods below call it directly and throw NullReferenceException in that state.
        /// </summary>
        public FileHelper FileHelper
        {
			get { return mFileHelper; }
        }

        /// <summary>
        /// This field is static, so all contexts share one FileHelper; each new context replaces
        /// it with one for its own connection.
        /// </summary>
        private static FileHelper mFileHelper;

        /// <summary>
        /// Reads and writes a static field, so setting it on one context changes it for every
        /// context. It also controls whether DBSetupAndUpgradeParameters.BContinue skips its
        /// confirmation dialog.
        /// </summary>
        public bool SuppressInterface
        {
            get { return SlabsmithDBDataContext.suppressInterface; }
            set { SlabsmithDBDataContext.suppressInterface = value; }
        }

        private static bool suppressInterface;

        /// <summary>
        /// Reads the TableVersion extended property of the Slabs table, not the database-level
        /// DBVersion that GetDBVersion reads. "12" gives 12, while a missing value or text such as
        /// "v12" gives 0.
        /// </summary>
        public int DBVersion
        {
            get
            {
                object tableProperty = GetTableProperty("Slabs", "TableVersion");
                int result;
                if (tableProperty != null && int.TryParse(tableProperty.ToString(), out result))
                {
                    return result;
                }
                else
                {
                    return 0;
                }
            }
        }
				
		/// <summary>
		/// Each directory method below forwards to the shared FileHelper; they differ only in which
		/// folder the helper resolves.
		/// </summary>
		public string GetDataDirectory()
		{
			return FileHelper.GetDataDirectory();
		}
		
		public string GetGCodeDirectory()
		{
			return FileHelper.GetGCodeDirectory();
		}
		
		public string GetJobsDirectory()
		{
			return FileHelper.GetJobsDirectory();
		}
		
		public string GetFormsDirectory()
		{
			return FileHelper.GetFormsDirectory();
		}
		
		/// <summary>
		/// The folder depends on the given job, so the job must be one FileHelper can resolve.
		/// </summary>
		public string GetJobDirectory(Job job)
		{
			return FileHelper.GetJobDirectory(job);
		}
		
		public string GetJobSheetDirectory()
		{
			return FileHelper.GetJobSheetsDirectory();
		}
		
		/// <summary>
		/// The folder depends on the given job item; RemoveJobData and RemoveJobItemData delete
		/// these folders.
		/// </summary>
		public string GetJobItemDirectory(JobItem jobItem)
		{
			return FileHelper.GetJobItemDirectory(jobItem);
		}
		
		public string GetCalibrationDirectory()
		{
			return FileHelper.GetCalibrationDirectory();
		}
		
		public string GetLabelDirectory()
		{
			return FileHelper.GetLabelsDirectory();
		}
		
		public string GetLocationMarkDirectory()
		{
			return FileHelper.GetLocationMarksDirectory();
		}

        /// <summary>
        /// Returns the DefaultState extended property of the named table as text, or null when it
        /// is not set.
        /// </summary>
        private string GetDefaultState(string source)
        {
            object tableProperty = GetTableProperty(source, "DefaultState");
            if (tableProperty != null)
            {
                return tableProperty.ToString();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Stores the DefaultState property of the named table. A failed write shows an error
        /// message instead of throwing, so callers of the DefaultSlabState and DefaultLayoutState
        /// setters get no result value.
        /// </summary>
        private void SetDefaultState(string source, string defaultState)
        {
            // A null or empty value is replaced with "QuickSlab", so this path never clears the
            // property.
            if (string.IsNullOrEmpty(defaultState))
            {
                defaultState = "QuickSlab";
            }
            // SetTableProperty returns false only for a SqlException; any other exception still
            // propagates through here.
            if (!SetTableProperty(source, "DefaultState", defaultState))
            {
                MessageFormResponder.ShowError("Unable to set the default state");
            }
            return;
        }

        /// <summary>
        /// First marks, on the cached Utilities.SlabtributeStates objects, which state is the
        /// default layout state. It then returns a deferred query of the database States that have
        /// the job-layout information key, ordered by CardinalSort.
        /// </summary>
        public System.Linq.IOrderedQueryable<State> GetJobLayoutStates()
        {
            foreach (State state in Utilities.SlabtributeStates.Values)
            {
                // The existence check runs only with a debugger attached, because it sends one
                // database query per cached state.
                if(System.Diagnostics.Debugger.IsAttached)
                {
                    bool IsStateInDatabase = States.SingleOrDefault(s => s.Name == state.Name) != null;
                    Debug.Assert(IsStateInDatabase);
                }
                // The state whose Name equals DefaultLayoutState gets true and every other state
                // gets false, so a previous default is cleared. DefaultLayoutState is read again
                // for each state.
                state.NotIncludeDefaultState = state.Name == DefaultLayoutState;
            }
            // This query runs only when it is enumerated, using this context's connection and its
            // identity cache.
            return from state in States where state.NameInformationKey == Utilities.SlabInformationKeys.JobLayoutStates orderby state.CardinalSort select state;
        }
		
		/// <summary>
		/// Slab and layout defaults share one mechanism; they differ only in the table that holds
		/// the property, "Slabs" here and "JobLayout" below.
		/// </summary>
		public string DefaultSlabState
		{
			get { return GetDefaultState("Slabs"); }
			set
            {
                SetDefaultState("Slabs", value);
            }
		}

        /// <summary>
        /// Assigning null or an empty string stores "QuickSlab", as SetDefaultState does for both
        /// properties.
        /// </summary>
        public string DefaultLayoutState
        {
            get { return GetDefaultState("JobLayout"); }
            set { SetDefaultState("JobLayout", value); }
        }

        /// <summary>
        /// A missing or empty property reads as true, as does any conversion error. The setter
        /// writes bool.ToString(), which is "True" or "False".
        /// </summary>
        public bool SystemUnitsMetric
        {
            get 
            {
                object tableProperty = GetTableProperty("DatabaseInformation", "SystemUnitsMetric");
                try
                {
                    if (tableProperty != null && !string.IsNullOrEmpty(tableProperty.ToString()))
                    {
                        // The setter stores "True" or "False"; anything unreadable lands in the
                        // catch and gives the default.
                        return Convert.ToBoolean(tableProperty.ToString());
                    }
                    else
                    {
                        return true;
                    }
                }
                catch
                {
                    return true;
                }
            }
            set { SetTableProperty("DatabaseInformation", "SystemUnitsMetric", value.ToString()); }
        }

        /// <summary>
        /// Follows the same pattern as SystemUnitsMetric: missing, empty or unreadable values give
        /// true.
        /// </summary>
        public bool AllowLiveEdit
        {
            get
            {
                object tableProperty = GetTableProperty("DatabaseInformation", "AllowLiveEdit");
                try
                {
                    if (tableProperty != null && !string.IsNullOrEmpty(tableProperty.ToString()))
                    {
                        return Convert.ToBoolean(tableProperty.ToString());
                    }
                    else
                    {
                        return true;
                    }
                }
                catch
                {
                    return true;
                }
            }
            set { SetTableProperty("DatabaseInformation", "AllowLiveEdit", value.ToString()); }
        }

        /// <summary>
        /// Kept and returned as text, without parsing. A missing or empty value gives "0.04", and
        /// assigning null throws in the setter's value.ToString() before anything is written.
        /// </summary>
        public string ZeroTolerance
        {
            get
            {
                object sValue = GetTableProperty("DatabaseInformation", "ZeroTolerance");
                try
                {
                    if (sValue != null && !string.IsNullOrEmpty(sValue.ToString()))
                    {
                        return sValue.ToString();
                    }
                    else
                    {
                        // Also returned for any exception raised while reading the value as text.
                        return "0.04";
                    }
                }
                catch
                {
                    return "0.04";
                }
            }
            // The text is stored exactly as given; nothing checks that it is a number.
            set { SetTableProperty("DatabaseInformation", "ZeroTolerance", value.ToString()); }
        }

        /// <summary>
        /// Unlike the two flags above, missing, empty or unreadable values give false.
        /// </summary>
        public bool LocatorAutomationMode
        {
            get
            {
                object tableProperty = GetTableProperty("DatabaseInformation", "LocatorAutomationMode");
                try
                {
                    if (tableProperty != null && !string.IsNullOrEmpty(tableProperty.ToString()))
                    {
                        return Convert.ToBoolean(tableProperty.ToString());
                    }
                    else
                    {
                        return false;
                    }
                }
                catch
                {
                    return false;
                }

            }
            set { SetTableProperty("DatabaseInformation", "LocatorAutomationMode", value.ToString()); }
        }

        /// <summary>
        /// Read-only here: there is no setter, so the value can only be changed in the database. A
        /// missing or unreadable value gives false.
        /// </summary>
        public bool CanEditUsableSize
        {
            get
            {
                object tableProperty = GetTableProperty("DatabaseInformation", "CanEditUsableSize");
                try
                {
                    if (tableProperty != null && !string.IsNullOrEmpty(tableProperty.ToString()))
                    {
                        return Convert.ToBoolean(tableProperty.ToString());
                    }
                    else
                    {
                        return false;
                    }
                }
                catch
                {
                    return false;
                }

            }
        }

        /// <summary>
        /// A missing or unreadable value gives false. The setter stores "True" or "False".
        /// </summary>
        public bool PreventRemoteDXFOutputUpdate
        {
            get
            {
                object tableProperty = GetTableProperty("DatabaseInformation", "PreventRemoteDXFOutputUpdate");
                try
                {
                    if (tableProperty != null && !string.IsNullOrEmpty(tableProperty.ToString()))
                    {
                        return Convert.ToBoolean(tableProperty.ToString());
                    }
                    else
                    {
                        return false;
                    }
                }
                catch
                {
                    return false;
                }
            }
            set { SetTableProperty("DatabaseInformation", "PreventRemoteDXFOutputUpdate", value.ToString()); }
        }

        public GarviZo.Unit.Millimeter CalibrationDotDistance
        {
            get
            {
                object tableProperty = GetTableProperty("DatabaseInformation", "CalibrationDotDistance");
                try
                {
                    if (tableProperty != null)
                    {
                        // The setter stores the number as text; text that is no number lands in
                        // the catch and returns null.
                        return new GarviZo.Unit.Millimeter(Convert.ToDouble(tableProperty.ToString()));
                    }
                    else
                    {
                        return null;
                    }
                }
                catch
                {
                    return null;
                }
            }
            set {
                // Assigning null leaves the stored value as it is; it does not clear it.
                if (value == null) return;
                // Stores the number held by Value as text; the getter wraps the parsed number in a
                // new Millimeter.
                SetTableProperty("DatabaseInformation", "CalibrationDotDistance", value.Value.ToString()); 
            }
        }

        /// <summary>
        /// Has no try/catch, unlike the DatabaseInformation flags above. A stored value other than
        /// "true" or "false" in any case, including empty text, throws FormatException to the
        /// caller. A missing value gives false.
        /// </summary>
        public bool IncrementInventoryIDDisabled
        {
            get
            {
                object tableProperty = GetTableProperty("Slabs", "IncrementInventoryIDDisabled");
                if (tableProperty != null)
                {
                    // Convert.ToBoolean trims surrounding whitespace and ignores case, so " TRUE "
                    // reads as true.
                    return Convert.ToBoolean(tableProperty.ToString());
                }
                else
                {
                    return false;
                }
            }
            set { SetTableProperty("Slabs", "IncrementInventoryIDDisabled", value.ToString()); }
        }

        /// <summary>
        /// Same rules as IncrementInventoryIDDisabled, but the property sits on the Jobs table.
        /// </summary>
        public bool IncrementJobIDDisabled
        {
            get
            {
                object tableProperty = GetTableProperty("Jobs", "IncrementJobIDDisabled");
                if (tableProperty != null)
                {
                    return Convert.ToBoolean(tableProperty.ToString());
                }
                else
                {
                    return false;
                }
            }
            set { SetTableProperty("Jobs", "IncrementJobIDDisabled", value.ToString()); }
        }

        /// <summary>
        /// Missing gives 0. Otherwise the stored text is parsed by Convert.ToInt32 under the
        /// current culture, and non-numeric text throws FormatException, since there is no catch.
        /// </summary>
        public int DisplayDecimalPlaces
        {
            get
            {
                object tableProperty = GetTableProperty("DatabaseInformation", "DisplayDecimalPlaces");
                if (tableProperty != null)
                {
                    // The object is the string that GetTableProperty returned, so Convert.ToInt32
                    // parses it: "3" gives 3.
                    return Convert.ToInt32(tableProperty);
                }
                else
                {
                    return 0;
                }
            }
            set { SetTableProperty("DatabaseInformation", "DisplayDecimalPlaces", value.ToString()); }
        }

        /// <summary>
        /// Same parsing and defaults as DisplayDecimalPlaces.
        /// </summary>
        public int ZeroPadPlaces
        {
            get
            {
                object tableProperty = GetTableProperty("DatabaseInformation", "ZeroPadPlaces");
                if (tableProperty != null)
                {
                    return Convert.ToInt32(tableProperty);
                }
                else
                {
                    return 0;
                }
            }
            set { SetTableProperty("DatabaseInformation", "ZeroPadPlaces", value.ToString()); }
        }

        /// <summary>
        /// Returned as stored, or null when missing.
        /// </summary>
        public string RemnantClearProperties
        {
            get
            {
                object tableProperty = GetTableProperty("DatabaseInformation", "RemnantClearProperties");
                if (tableProperty != null)
                {
                    return tableProperty.ToString();
                }
                else
                {
                    return null;
                }
            }
            // Assigning null throws in value.ToString(), so this setter cannot be used to remove
            // the property.
            set { SetTableProperty("DatabaseInformation", "RemnantClearProperties", value.ToString()); }
        }

        /// <summary>
        /// Stored as one comma-joined string: ["A", "B"] is written as "A,B" and reads back as
        /// ["A", "B"]. An item that itself contains a comma comes back as two items. Missing gives
        /// null.
        /// </summary>
        public List<string> IgnoreHierarchy
        {
            get
            {
                object tableProperty = GetTableProperty("DatabaseInformation", "IgnoreHierarchy");
                if (tableProperty != null)
                {
                    // Each read builds a new list, so changing the returned list does not store
                    // anything; assign the property to save.
                    return tableProperty.ToString().Split(',').ToList();
                }
                else
                {
                    return null;
                }
            }
            // string.Join throws ArgumentNullException for a null list, so value must not be null.
            set { SetTableProperty("DatabaseInformation", "IgnoreHierarchy", string.Join(",", value)); }
        }

        /// <summary>
        /// Stored as Base64 text of the object's XML serialization. Missing gives null, and XML
        /// that fails to deserialize also gives null.
        /// </summary>
        public BackgroundPrinterSettings BackgroundPrinterSettings
        {
            get
            {
                object tableProperty = GetTableProperty("DatabaseInformation", "BackgroundPrinterSettings");
                if (tableProperty != null)
                {
                    // Spaces are not part of the Base64 alphabet, so each one is turned back into
                    // '+' before decoding. Text that is still not valid Base64 throws
                    // FormatException here, outside the try below.
                    byte[] rawData = Convert.FromBase64String(tableProperty.ToString().Replace(" ", "+"));
                    System.Xml.Serialization.XmlSerializer serializer =
                        new System.Xml.Serialization.XmlSerializer(typeof(BackgroundPrinterSettings));

                    // Stays null if Deserialize throws; the empty catch below swallows any such
                    // error.
                    BackgroundPrinterSettings result = null;
                    try
                    {
                        result = (BackgroundPrinterSettings)serializer.Deserialize(new System.IO.MemoryStream(rawData));
                    }
                    catch { };
                    return result;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // A new serializer and memory stream are created on every assignment; nothing is
                // cached between calls.
                if (value != null)
                {
                    System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(BackgroundPrinterSettings));
                    System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
                    xmlSerializer.Serialize(memoryStream, value);
                    memoryStream.Flush();
                    // MemoryStream.ToArray copies the whole buffer whatever the stream position,
                    // so no rewind is needed before encoding.
                    string WriteThis = Convert.ToBase64String(memoryStream.ToArray());
                    SetTableProperty("DatabaseInformation", "BackgroundPrinterSettings", WriteThis);
                }
                else
                {
                    // A null value is passed on, and SetTableProperty treats null as a request to
                    // drop the property.
                    SetTableProperty("DatabaseInformation", "BackgroundPrinterSettings", null);
                }
            }
        }

        /// <summary>
        /// Like the Slabs and Jobs flags, it has no catch: a stored value that is not a boolean
        /// throws FormatException, while a missing value gives false.
        /// </summary>
        public bool UpdateTimeStampEnabled
        {
            get
            {
                object tableProperty = GetTableProperty("DatabaseInformation", "UpdateTimeStampEnabled");
                if (tableProperty != null)
                {
                    return Convert.ToBoolean(tableProperty.ToString());
                }
                else
                {
                    return false;
                }
            }
            set { SetTableProperty("DatabaseInformation", "UpdateTimeStampEnabled", value.ToString()); }
        }

        /// <summary>
        /// Lives on the Slabs table and is returned as text, or null when missing.
        /// </summary>
        public string LastInventoryID
        {
            get
            {
                object tableProperty = GetTableProperty("Slabs", "LastInventoryID");
                if (tableProperty != null)
                {
                    return tableProperty.ToString();
                }
                else
                {
                    return null;
                }
            }
            // Assigning null throws NullReferenceException in value.ToString() before anything is
            // written.
            set { SetTableProperty("Slabs", "LastInventoryID", value.ToString()); }
        }

        /// <summary>
        /// Same as LastInventoryID, but stored on the Jobs table.
        /// </summary>
        public string LastJobID
        {
            get
            {
                object tableProperty = GetTableProperty("Jobs", "LastJobID");
                if (tableProperty != null)
                {
                    return tableProperty.ToString();
                }
                else
                {
                    return null;
                }
            }
            set { SetTableProperty("Jobs", "LastJobID", value.ToString()); }
        }

        /// <summary>
        /// Reads through Connection.ConnectionString with the property name before the table name.
        /// SetTableProperty instead opens its own connection from ConnectionString, so both must
        /// name the same database for a written value to read back.
        /// </summary>
        public string GetTableProperty(string table, string property)
        {
            // Properties are stored as text (SetTableProperty); the cast to string throws for one
            // stored under another type.
            return (string)Slabtribute.FENDETOObjects.FENDETODatabase.CompatibleGetExtendedProperty(Connection.ConnectionString,  property, table);
        }

        /// <summary>
        /// Writes the extended property of the table, the counterpart of GetTableProperty; a null
        /// value removes it. Returns false when the database refuses.
        /// </summary>
        public bool SetTableProperty(string table, string property, string value)
        {
            // Only SqlException is turned into false; any other exception, such as one caused by a
            // malformed connection string, reaches the caller.
            try
            {
                // Uses its own connection, outside any Transaction set on this context, so each
                // write is committed at once and is not undone by a rollback in
                // StandardizedSubmitChanges.
                using (SqlConnection connection = new SqlConnection(ConnectionString))
                {
                    connection.Open();
                    // Counts existing properties of that name on dbo.<table>. The count decides
                    // between add and update, because sp_addextendedproperty fails when the
                    // property already exists and sp_updateextendedproperty fails when it does
                    // not.
                    SqlCommand exists = new SqlCommand("SELECT COUNT(*) FROM fn_listextendedproperty(@name, 'SCHEMA', 'dbo', 'TABLE', @table, NULL, NULL)", connection);
                    exists.Parameters.AddWithValue("@name", property);
                    exists.Parameters.AddWithValue("@table", table);
                    bool present = (int)exists.ExecuteScalar() > 0;
                    // Dropping a property that is not there counts as success, and no second
                    // command is sent.
                    if (value == null && !present) return true;
                    // Null drops the property, an existing one is updated, and anything else is
                    // added. For example, writing "True" to a new property calls
                    // sp_addextendedproperty, and writing it again calls
                    // sp_updateextendedproperty.
                    SqlCommand write = new SqlCommand(value == null ? "sp_dropextendedproperty" : present ? "sp_updateextendedproperty" : "sp_addextendedproperty", connection);
                    write.CommandType = CommandType.StoredProcedure;
                    write.Parameters.AddWithValue("@name", property);
                    // @value is left out for a drop, because sp_dropextendedproperty takes no
                    // value parameter.
                    if (value != null) write.Parameters.AddWithValue("@value", value);
                    // Level 0 is schema dbo and level 1 is the named table, so every property
                    // written here is attached to dbo.<table>. The server rejects a table that
                    // does not exist, and that error becomes false.
                    write.Parameters.AddWithValue("@level0type", "SCHEMA");
                    write.Parameters.AddWithValue("@level0name", "dbo");
                    write.Parameters.AddWithValue("@level1type", "TABLE");
                    write.Parameters.AddWithValue("@level1name", table);
                    write.ExecuteNonQuery();
                }
                return true;
            }
            catch (SqlException ex)
            {
                // The error text goes only to Trace listeners; callers see just false.
                Trace.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// A per-context cache of the last saved values. Once it holds a valid dictionary, reads
        /// return it without consulting the database or checking expiry again.
        /// </summary>
        private Dictionary<string, object> mLastSlabtributes = null;
        public Dictionary<string, object> LastSlabtributes
        {
            get {
                // A null cache, which is also the state after expiry or failed validation, makes
                // the next read fetch the property again.
                if (mLastSlabtributes == null)
                {
                    object tableProperty = GetTableProperty("DatabaseInformation", "LastSlabtributes");
                    if (tableProperty != null)
                    {
                        // Satchel.CoreUtils.FromBase64String decodes the stored text, and the
                        // as-cast turns any result that is not a Dictionary<string, object> into
                        // null.
                        mLastSlabtributes = Satchel.CoreUtils.FromBase64String(tableProperty.ToString()) as Dictionary<string, object>;
                    }

                    // A loaded dictionary must contain a DateTime under "DateTimeOfSave", or the
                    // lookup below throws. The setter always adds that key before saving.
                    if (mLastSlabtributes != null)
                    {
                        // check expiration
                        DateTime lastSave = (DateTime)mLastSlabtributes["DateTimeOfSave"];
                        // Values saved more than 24 hours ago are dropped. A save at 08:00 read at
                        // 09:00 the next day is 25 hours old and reads as null. Both times come
                        // from DateTime.Now.
                        if ((DateTime.Now - lastSave).TotalHours > 24)
                        {
                            mLastSlabtributes = null;
                        }
                        else
                        {
                            // not expired, but validate dicitonary obey the needed format
                            // this is made because application can add keys into this dictionary and bug if
                            // two different app share the same save (machine / prog)
                            if (mLastSlabtributes.ContainsKey("customerID") == false)
                                mLastSlabtributes = null;
                            
                        }
                    }
                }
                return mLastSlabtributes;
            }
            set {
                // The caller's own dictionary is cached and stamped with DateTimeOfSave, so the
                // caller sees the added key. A null value skips the stamp and is handed to
                // ToBase64String as it is.
                mLastSlabtributes = value;
                object DateTimeOfSave;
                if (mLastSlabtributes != null )
                {
                    // A missing key leaves DateTimeOfSave null, which leads to Add; an existing
                    // key is overwritten.
                    mLastSlabtributes.TryGetValue("DateTimeOfSave", out DateTimeOfSave);
                    if (DateTimeOfSave == null)
                        mLastSlabtributes.Add("DateTimeOfSave", DateTime.Now);
                    else
                        mLastSlabtributes["DateTimeOfSave"] = DateTime.Now;
                }
                // Written with the same encoding that the getter decodes, into the
                // DatabaseInformation table.
                SetTableProperty("DatabaseInformation", "LastSlabtributes", Satchel.CoreUtils.ToBase64String(mLastSlabtributes));
            }
        }

        /// <summary>
        /// A plain text round trip: missing reads as null, and assigning null throws in the
        /// setter's ToString.
        /// </summary>
        public string PresentationOptions
        {
            get
            {
                object tableProperty = GetTableProperty("DatabaseInformation", "PresentationOptions");
                if (tableProperty != null)
                {
                    return tableProperty.ToString();
                }
                else
                {
                    return null;
                }
            }
            set { SetTableProperty("DatabaseInformation", "PresentationOptions", value.ToString()); }
        }

        /// <summary>
        /// Same text round trip as PresentationOptions, under its own property name.
        /// </summary>
        public string WebPresentationOptions
        {
            get
            {
                object tableProperty = GetTableProperty("DatabaseInformation", "WebPresentationOptions");
                if (tableProperty != null)
                {
                    return tableProperty.ToString();
                }
                else
                {
                    return null;
                }
            }
            set { SetTableProperty("DatabaseInformation", "WebPresentationOptions", value.ToString()); }
        }

        /// <summary>
        /// Same text round trip; the stored text is returned unchanged.
        /// </summary>
        public string BackupProperty
        {
            get
            {
                object tableProperty = GetTableProperty("DatabaseInformation", "BackupProperty");
                if (tableProperty != null)
                {
                    return tableProperty.ToString();
                }
                else
                {
                    return null;
                }
            }
            set { SetTableProperty("DatabaseInformation", "BackupProperty", value.ToString()); }
        }

        /// <summary>
        /// Has no catch: a stored value that is not a boolean throws FormatException, and a missing
        /// one gives false.
        /// </summary>
        public bool DisableAutomaticPhoto
        {
            get
            {
                object tableProperty = GetTableProperty("DatabaseInformation", "DisableAutomaticPhoto");
                if (tableProperty != null)
                {
                    return Convert.ToBoolean(tableProperty.ToString());
                }
                else
                {
                    return false;
                }
            }
            set { SetTableProperty("DatabaseInformation", "DisableAutomaticPhoto", value.ToString()); }
        }
        /// <summary>
        /// Same boolean rules as DisableAutomaticPhoto.
        /// </summary>
        public bool BackupFailure
        {
            get
            {
                object tableProperty = GetTableProperty("DatabaseInformation", "BackupFailure");
                if (tableProperty != null)
                {
                    return Convert.ToBoolean(tableProperty.ToString());
                }
                else
                {
                    return false;
                }
            }
            set { SetTableProperty("DatabaseInformation", "BackupFailure", value.ToString()); }
        }

        /// <summary>
        /// Reads 0 when the property is missing or not an integer, e.g. "abc". The setter writes
        /// the integer as text.
        /// </summary>
        public int AdminSessionID
        {
            get
            {
                object tableProperty = GetTableProperty("DatabaseInformation", "AdminSessionID");
                int result;
                if (tableProperty != null && int.TryParse(tableProperty.ToString(), out result))
                {
                    return result;
                }
                else
                {
                    return 0;
                }
            }
            set { SetTableProperty("DatabaseInformation", "AdminSessionID", value.ToString()); }
        }

        /// <summary>
        /// Returned as stored text, or null when missing. Assigning null throws in the setter's
        /// ToString.
        /// </summary>
        public string LastAdminModification
        {
            get
            {
                object tableProperty = GetTableProperty("DatabaseInformation", "LastAdminModification");
                if (tableProperty != null)
                {
                    return tableProperty.ToString();
                }
                else
                {
                    return null;
                }
            }
            set { SetTableProperty("DatabaseInformation", "LastAdminModification", value.ToString()); }
        }

        /// <summary>
        /// Has no catch: a stored value that is not a boolean throws FormatException, and a missing
        /// one gives false.
        /// </summary>
        public bool WarnDuplicateInventoryID
        {
            get
            {
                object tableProperty = GetTableProperty("DatabaseInformation", "WarnDuplicateInventoryID");
                if (tableProperty != null)
                {
                    return Convert.ToBoolean(tableProperty.ToString());
                }
                else
                {
                    return false;
                }
            }
            set { SetTableProperty("DatabaseInformation", "WarnDuplicateInventoryID", value.ToString()); }
        }

        /// <summary>
        /// Written with DateTime.ToString and read with DateTime.TryParse, both in the current
        /// culture.
        /// </summary>
        public DateTime BackupTime
        {
            get
            {
                object tableProperty = GetTableProperty("DatabaseInformation", "BackupTime");
                DateTime result;
                if (tableProperty != null && DateTime.TryParse(tableProperty.ToString(), out result))
                {
                    return result;
                }
                else
                {
                    // A missing or unparsable value returns the current time, so repeated reads
                    // return different values until a time is stored.
                    return DateTime.Now;
                }
            }
            set { SetTableProperty("DatabaseInformation", "BackupTime", value.ToString()); }
        }

        /// <summary>
        /// Returns the full paths of the files in the labels directory that end in .lbx or .lfl in
        /// any letter case. GetFiles throws DirectoryNotFoundException if the directory does not
        /// exist.
        /// </summary>
        public List<string> GetLabelFileNames()
        {
            IEnumerable<string> fileNames =
                from fName in System.IO.Directory.GetFiles(FileHelper.GetLabelsDirectory())
                where fName.ToUpper().EndsWith(".LBX") || fName.ToUpper().EndsWith(".LFL")
                select fName;
            return fileNames.ToList();
        }

        /// <summary>
        /// Deletes folders on disk at once, but only queues the JobItems rows for deletion; they go
        /// when changes are submitted. The Job row itself is not queued here.
        /// </summary>
        public void RemoveJobData(Job job)
        {
            // ToList runs the query first, so every job item folder path is known before any
            // folder is deleted. Each folder is deleted recursively, and only if it exists.
            JobItems.Where(ji => ji.Job == job).Select(ji => this.GetJobItemDirectory(ji)).ToList().
                ForEach(dir => { if (System.IO.Directory.Exists(dir)) System.IO.Directory.Delete(dir, true); });
            string jobDirectory = this.GetJobDirectory(job);
            if (System.IO.Directory.Exists(jobDirectory)) System.IO.Directory.Delete(jobDirectory, true);
            // Queries the job's items again and marks each one with DeleteOnSubmit.
            JobItems.Where(ji => ji.Job == job).ToList().ForEach(ji => JobItems.DeleteOnSubmit(ji));
        }

        /// <summary>
        /// Deletes the item's folder recursively, then queues the item row for deletion when
        /// changes are next submitted.
        /// </summary>
        public void RemoveJobItemData(JobItem jobItem)
        {
            string jobItemDirectory = this.GetJobItemDirectory(jobItem);
            if (System.IO.Directory.Exists(jobItemDirectory)) System.IO.Directory.Delete(jobItemDirectory, true);
            // Querying by reference equality selects the row with the same key as jobItem.
            JobItems.Where(ji => ji == jobItem).ToList().ForEach(ji => JobItems.DeleteOnSubmit(ji));
        }

        /// <summary>
        /// Returns the Windows account name of the running process, not the database login.
        /// </summary>
        public string GetUser()
        {
            return System.Environment.UserName;
        }

        public bool Locked { get; set; }

        #region Database Checks and Deployment
        /// <summary>
        /// Builds a T-SQL script for the named database. It disables every constraint with
        /// sp_msforeachtable, deletes all rows from a fixed list of tables, then re-enables the
        /// constraints WITH CHECK. The "-- GO" lines are SQL comments, so the script runs as one
        /// batch.
        /// </summary>
        private static string GetWipeScript(string connectionDatabase)
        {
            // The name goes inside brackets with each ] doubled, so a]b becomes [a]]b]; a null
            // name becomes empty brackets.
            string bracketedDatabase = (connectionDatabase ?? "").Replace("]", "]]");
            return "USE [" + bracketedDatabase + "]" + Environment.NewLine +
            "DBCC UPDATEUSAGE(0);" + Environment.NewLine +
            "-- DOCUMENTATION STEP: /*first, check to see if you have any constraints.*/" + Environment.NewLine +
            "-- (http://msdn2.microsoft.com/en-us/library/ms179987.aspx)" + Environment.NewLine +
            "-- ALTER TABLE Person.Address NOCHECK CONSTRAINT  FK_Address_StateProvince;" + Environment.NewLine +
            "-- GO" + Environment.NewLine +
            "-- ALTER TABLE Person.Address NOCHECK CONSTRAINT  FK_Address_StateProvince;" + Environment.NewLine +
            "-- GO" + Environment.NewLine +
            
            "-- TSQL to disable ALL contraints in the database." + Environment.NewLine +
            "EXEC sp_msforeachtable \"ALTER TABLE ? NOCHECK CONSTRAINT all\";" + Environment.NewLine +
            "-- TSQL to re-enable ALL contraints in the database." + Environment.NewLine +
            "-- EXEC sp_msforeachtable \"ALTER TABLE ? WITH CHECK CHECK CONSTRAINT all\";" + Environment.NewLine +
            "-- GO" + Environment.NewLine +

            "-- DOCUMENTATION STEP: /*delete rows from tables*/" + Environment.NewLine +
            "-- (http://msdn2.microsoft.com/en-us/library/ms189835.aspx)" + Environment.NewLine +
            "DELETE FROM SlabtributeChoices;" + Environment.NewLine +
            "DELETE FROM TransactionRestrictions;" + Environment.NewLine +
            "DELETE FROM TransactionItems;" + Environment.NewLine +
            "DELETE FROM Slabs;" + Environment.NewLine +
            "DELETE FROM ContactInfos;" + Environment.NewLine +
            "DELETE FROM ShipToLocations;" + Environment.NewLine +
            "DELETE FROM Customers;" + Environment.NewLine +
            "DELETE FROM Payees;" + Environment.NewLine +
            "DELETE FROM ErrorRecords;" + Environment.NewLine +
            "DELETE FROM JobSlabs;" + Environment.NewLine +
            "DELETE FROM AuditJobItems;" + Environment.NewLine +
            "DELETE FROM AttachmentsJobItems;" + Environment.NewLine +
            "DELETE FROM JobItems;" + Environment.NewLine +
            "DELETE FROM JobItemContours;" + Environment.NewLine +
            "DELETE FROM AttachmentsJobs;" + Environment.NewLine +
            "DELETE FROM AuditJobs;" + Environment.NewLine +
            "DELETE FROM Jobs;" + Environment.NewLine +
            "DELETE FROM LayoutStatusChanges;" + Environment.NewLine +
            "DELETE FROM AuditSlabs;" + Environment.NewLine +
            "DELETE FROM AuditAttachmentJobs;" + Environment.NewLine +
            "DELETE FROM AuditAttachmentsJobItems;" + Environment.NewLine +
            "DELETE FROM SlabtributeDefinitions;" + Environment.NewLine +
            "DELETE FROM Templates;" + Environment.NewLine +
            "DELETE FROM Calibrations;" + Environment.NewLine +
            "DELETE FROM Licenses;" + Environment.NewLine +
            "DELETE FROM BackgroundTasks;" + Environment.NewLine +
            "DELETE FROM BackgroundPrinting;" + Environment.NewLine +
            "DELETE FROM PropertyConversions;" + Environment.NewLine +
            "DELETE FROM ScanSlabs;" + Environment.NewLine +
            "DELETE FROM MachineConfigs;" + Environment.NewLine +
            "DELETE FROM print.RolesToPrinters;" + Environment.NewLine +
            "DELETE FROM WishListSlabs;" + Environment.NewLine +
            "DELETE FROM UserData;" + Environment.NewLine +
            "DELETE FROM Users;" + Environment.NewLine +
            "DELETE FROM Resellers;" + Environment.NewLine +
            "-- GO" + Environment.NewLine +

            "-- TSQL to re-enable ALL contraints in the database." + Environment.NewLine +
            "-- DOCUMENTATION STEP: /*then re-enable the constraints you disabled earlier.*/" + Environment.NewLine +
            "-- (http://msdn2.microsoft.com/en-us/library/ms179987.aspx)" + Environment.NewLine +
            "EXEC sp_msforeachtable \"ALTER TABLE ? WITH CHECK CHECK CONSTRAINT all\";" + Environment.NewLine +
            "-- ALTER TABLE Person.Address  WITH CHECK CHECK CONSTRAINT  FK_Address_StateProvince;" + Environment.NewLine +
            "-- GO" + Environment.NewLine +
            "-- ALTER TABLE Person.Address  WITH CHECK CHECK CONSTRAINT  FK_Address_StateProvince;" + Environment.NewLine +
            "-- GO" + Environment.NewLine;
        }

        /// <summary>
        /// Does not query the server; it checks this class by reflection. For each row, exactly one
        /// public method must carry a FunctionAttribute whose name matches schema.name, and
        /// IsComposable must be set exactly when the row's kind is "Scalar". Returns false at the
        /// first row that fails.
        /// </summary>
        public static bool ValidateSpecialDatabasePermissions(string connectionString)
        {
            // Each row holds schema, name and kind; "Scalar" marks a composable function, and an
            // empty kind marks a procedure.
            string[,] spAttributes = {
                { "SSAdmin", "ColumnExists", "Scalar" },
                { "SSAdmin", "RefreshViewIndex", "" },
                { "SSAdmin", "GetViewPermissionsForUser", "" },
                { "SSAdmin", "GetDependentViews", "" },
                { "SSAdmin", "GetViewIndexedColumns", "" },
                { "SSAdmin", "GetJobAndJobItemInformation", "" },
                { "SSAdmin", "GetJobItemInformation", "" },
                { "SSAdmin", "GetJobItemStates", "" },
                { "SSAdmin", "GetRoles", "" },
                { "SSAdmin", "GetRoleMemberships", "" },
                { "SSAdmin", "GetRoleTablePermissions", "" },
                { "SSAdmin", "GetRoleViewPermissions", "" },
                { "SSAdmin", "GetViews", "" },
                { "SSAdmin", "GetPermissionsForObject", "" },
                { "SSAdmin", "GetUsers", "" },
                { "SSAdmin", "CloneRole", "" },
                { "SSAdmin", "BuildMasterSlabView", "" },
                { "dbo", "RefreshViews", "" },
                { "SSAdmin", "GetActionsForTable", "" },
                { "dbo", "GetDatabaseVersion", "Scalar" },
                { "Utilities", "CheckDBVersion", "" },
                { "Utilities", "GetColumnsForTable", "" }
            };
            // GetLength(0) is the number of rows; each row is checked in turn.
            for (int i = 0; i < spAttributes.GetLength(0); i++)
            {
                Debug.WriteLine("Checking SP " + spAttributes[i, 0] + " " + spAttributes[i, 1]);
                string schema = spAttributes[i, 0];
                // Only the first FunctionAttribute of each method is used, and names are compared
                // upper-cased, so "ssadmin.getroles" matches "SSAdmin.GetRoles".
                FunctionAttribute[] fAttributes = (from mInfo in typeof(SlabsmithDBDataContext).GetMethods()
                                                   let fAttrib = mInfo.GetCustomAttributes
                (typeof(FunctionAttribute), true).FirstOrDefault() as FunctionAttribute
                                                   where fAttrib != null &&
                                                       fAttrib.Name.ToUpper() == (schema + "." + spAttributes[i, 1]).ToUpper()
                                                   select fAttrib).ToArray();
                // No match and two or more matches both fail; two methods mapped to the same name
                // would return false.
                if (fAttributes.Length != 1) return false;
                FunctionAttribute fAttribute = fAttributes[0];
                if (fAttribute.Name == null) return false;
                // Fails in either direction: ColumnExists must be composable, and GetRoles must
                // not be.
                if (fAttribute.IsComposable && spAttributes[i, 2] != "Scalar") return false;
                if (!fAttribute.IsComposable && spAttributes[i, 2] == "Scalar") return false;
            }
            return true;
        }

        /// <summary>
        /// Runs one batch on a new context. A unique file name made from NEWID with dashes turned
        /// into underscores is placed under the server's default data path and passed to
        /// SSAdmin.GrantPermissions, then Utilities.BuildViews runs. Returns true whenever nothing
        /// throws; errors propagate to the caller.
        /// </summary>
        public static bool UpdateSpecialDatabasePermissions(string connectionString)
        {
            // The using statement disposes the new context right after the single command.
            using (SlabsmithDBDataContext db = new SlabsmithDBDataContext(connectionString))
                db.ExecuteCommand(@"
DECLARE @AuthFile VARCHAR(255);
DECLARE @strTempAuthFile VARCHAR(255);
Set @strTempAuthFile = REPLACE(CONVERT(varchar(36),NEWID()),'-','_')+'.txt';
Set @AuthFile = (SELECT cast(serverproperty('InstanceDefaultDataPath') as varchar(255)) + @strTempAuthFile);
EXECUTE SSAdmin.GrantPermissions @AuthFile
EXEC Utilities.BuildViews;");
            return true;
        }

        /// <summary>
        /// Returns true only when IS_MEMBER('db_owner') returns 1 for the current login in the
        /// database named by the connection string. Connection and query errors propagate to the
        /// caller.
        /// </summary>
        public static bool TestForDBOwner(string connectionString)
        {
            using (SlabsmithDBDataContext db = new SlabsmithDBDataContext(connectionString))
            {
                Debug.WriteLine("Check if data owner");
                // apply direct queries without relying upon client-side-generated queries
                // IS_MEMBER answers an int (1 for a member), which LINQ to SQL cannot read as a bool.
                IEnumerable<int> booleanResult =
                    db.ExecuteQuery<int>("SELECT IS_MEMBER('db_owner')");
                // First() takes the single row that the SELECT returns.
                return booleanResult.First() == 1;
            }
        }

        /// <summary>
        /// Returns true with error "Success!" when the query against master's sys.databases is
        /// accepted. Otherwise it returns false with the exception's message. The context is
        /// disposed on both paths, because the catch does not rethrow.
        /// </summary>
        public static bool TestForServer(string connectionString, out string error)
        {
            SlabsmithDBDataContext db = new SlabsmithDBDataContext(connectionString);
            bool result = true;
            try
            {
                // Only whether the call throws matters; the returned sequence is not read.
                db.ExecuteQuery<bool>("SELECT Count(*) FROM MASTER.sys.databases");
                error = "Success!";
            }
            catch (Exception ex)
            {
                result = false;
                error = ex.Message;
            }
            // Runs on both the success path and the failure path, after the catch.
            db.Dispose();
            return result;
        }

        /// <summary>
        /// Outcomes: the database answers gives true, "Success!" and not empty. "Cannot open
        /// database" with an empty database asks the user, then either returns false or drops the
        /// database and returns true. A database with tables gives false, and a failed retry gives
        /// true with existsButEmpty set. Any other error gives false with the error chain.
        /// </summary>
        public static bool TestConnection(string connectionString, out string error, out bool existsButEmpty)
        {
            SqlConnection sqlConnection = null;
            try
            {
                sqlConnection = new SqlConnection(connectionString);
                // Opening the connection is where a catalog that does not exist, or is not
                // accessible, first fails.
                sqlConnection.Open();
                Debug.WriteLine("Debug.WriteLine");
                // apply direct queries without relying upon client-side-generated queries
                new System.Data.SqlClient.SqlCommand("Select CAST(" +
                    "(Select Count(*) from [INFORMATION_SCHEMA].[TABLES] where TABLE_TYPE = 'BASE TABLE')" +
                        " AS BIT)", sqlConnection).
                        ExecuteScalar();
                // The table count only proves that the database answers; its value is not used on
                // this path.
                existsButEmpty = false;
                error = "Success!";
                return true;
            }
            catch (Exception ex)
            {
                // Recognized only by this exact English message prefix; any other wording takes
                // the general error branch below.
                if (ex.Message.StartsWith("Cannot open database "))
                {
                    error = ex.Message;
                    try
                    {
                        // Set before the retry so every return below, except a failed drop,
                        // reports the database as existing but empty.
                        existsButEmpty = true;
                        // Takes the text between the first pair of double quotes. For the message
                        // Cannot open database "Stock" requested by the login, this gives Stock,
                        // which is later shown in the dialog.
                        error = ((ex.Message.Split('"'))[1]);
                        // Retries the same connection string. If this second open or query throws,
                        // the catch below returns true with existsButEmpty still true.
                        sqlConnection = new SqlConnection(connectionString);
                        sqlConnection.Open();
                        Debug.WriteLine("Debug.WriteLine");
                        // apply direct queries without relying upon client-side-generated queries
                        bool result = (bool)
                                    new System.Data.SqlClient.SqlCommand("Select CAST(" +
                                    "(Select Count(*) from [INFORMATION_SCHEMA].[TABLES] where TABLE_TYPE = 'BASE TABLE')" +
                                        " AS BIT)", sqlConnection).
                                        ExecuteScalar();
                        // A cast of a nonzero table count to BIT is true, so this branch runs when
                        // no base table exists.
                        if (!result)
                        {
                            // The count is cast to BIT, so false means there are no base tables.
                            // The user is then asked whether to keep the database or have it
                            // dropped and recreated.
                            if (System.Windows.Forms.MessageBox.Show(
                                new FENDETOSystem.MessageForm(),
                                "Database \"" + error + "\" exist but seems to be empty" + Environment.NewLine +
                                    "Do you want to try update this database to most recent version of Slabsmith ?" +
                                Environment.NewLine + "If you select no, it will be destroyed and recreated following the standard Slabsmith",
                                "Update existing databasse to lasted slabsmith's version ?",
                                System.Windows.Forms.MessageBoxButtons.YesNo) ==
                                    System.Windows.Forms.DialogResult.Yes)
                            {
                                // Yes keeps the database and returns false, leaving existsButEmpty
                                // true and error holding the database name.
                                return false;
                            }
                            else
                            {
                                try
                                {
                                    // Connects to master, since a database cannot be dropped while
                                    // connected to it, and drops the catalog named by the inner
                                    // connection.
                                    var con = new SqlConnectionStringBuilder(connectionString);
                                    con.InitialCatalog = "master";
                                    SqlConnection sqlConnecti = new SqlConnection(con.ConnectionString);
                                    sqlConnecti.Open();
                                    SqlCommand cmd = sqlConnecti.CreateCommand();
                                    // The name is put in brackets with ] doubled, so a]b becomes
                                    // [a]]b].
                                    cmd.CommandText = "Drop database [" + sqlConnection.Database.Replace("]", "]]") + "]";
                                    cmd.ExecuteNonQuery();
                                    sqlConnecti.Dispose();


                                }
                                catch (Exception exx)
                                {
                                    // Collects the drop error and the message of each inner
                                    // exception on separate lines, then returns false with
                                    // existsButEmpty cleared.
                                    error = exx.Message;
                                    while (exx.InnerException != null)
                                    {
                                        exx = exx.InnerException;
                                        error += Environment.NewLine + "Caused By:" + Environment.NewLine + exx.Message;
                                    }
                                    existsButEmpty = false;
                                    return false;
                                }
                            }
                            // Reached after a successful drop: true, with existsButEmpty still
                            // true.
                            return true;
                        }
                        // The database has at least one base table: false, with existsButEmpty
                        // true and error holding the database name.
                        return false;
                    }
                    catch
                    {
                        // The retry failed, and the result is still true with existsButEmpty set.
                        existsButEmpty = true;
                        return true;
                    }
                }
                else
                {
                    // Joins the message of each inner exception under a "Caused By:" line,
                    // outermost first.
                    error = ex.Message;
                    while (ex.InnerException != null)
                    {
                        ex = ex.InnerException;
                        error += Environment.NewLine + "Caused By:" + Environment.NewLine + ex.Message;
                    }
                    existsButEmpty = false;
                    Debug.WriteLine("Error:" + error);
                    return false;
                }
            }
            finally
            {
                // Disposes whichever connection the variable holds last, whether the method
                // returned or threw.
                if (sqlConnection != null) sqlConnection.Dispose();
            }
        }

        /// <summary>
        /// Builds a script that runs against master. If a database with that name exists, it is set
        /// to single-user mode and dropped; then the database is created fresh and its owner
        /// changed to the SA login.
        /// </summary>
        private static string GetCreateScript(string connectionDatabase)
        {
            string bracketedDatabase = (connectionDatabase ?? "").Replace("]", "]]");
            // The name is escaped twice: a ' is doubled for the N'...' literal and a ] is doubled
            // inside brackets. O'Ne]s becomes N'O''Ne]s' in the existence test and [O'Ne]]s] in
            // the DDL.
            string literalDatabase = (connectionDatabase ?? "").Replace("'", "''");
            return "USE [master]" + Environment.NewLine +
            "-- GO" + Environment.NewLine +

            "-- DOCUMENTATION STEP: /*if the database already exists move it so we can re-add*/" + Environment.NewLine +
            "-- (http://msdn2.microsoft.com/en-us/library/ms178653.aspx)" + Environment.NewLine +
            "IF EXISTS (SELECT name FROM sysdatabases WHERE name = N'" + literalDatabase + "')" + Environment.NewLine +
                "ALTER DATABASE " + "[" + bracketedDatabase + "]" +
                    " SET single_user Force;" + Environment.NewLine +
            "-- GO" + Environment.NewLine +

            "IF EXISTS (SELECT name FROM sysdatabases WHERE name = N'" + literalDatabase + "')" + Environment.NewLine +
                "DROP DATABASE " + "[" + bracketedDatabase + "]" +
                    Environment.NewLine +
            "-- GO" + Environment.NewLine +
            Environment.NewLine +
            "-- TSQL to set the server owner on the database change" + Environment.NewLine +
            "use master" + Environment.NewLine +
            "-- DOCUMENTATION STEP: /*create database*/" + Environment.NewLine +
            "-- (http://msdn2.microsoft.com/en-us/library/ms176061.aspx)" + Environment.NewLine +
            "CREATE DATABASE " + "[" + bracketedDatabase + "]" +
                Environment.NewLine +
            "-- TSQL to set the server owner on the database change" + Environment.NewLine +
            ";" + Environment.NewLine +
            "Exec sp_changedbowner @loginame = SA " + Environment.NewLine +
            "-- go" + Environment.NewLine;
        }

        /// <summary>
        /// Switches to the named database, creates the Utilities, SSAdmin, print and Actions
        /// schemas, then creates dbo.GetString, which converts a sql_variant to nvarchar(4000).
        /// Each CREATE SCHEMA goes through EXEC because it must be the only statement in its batch.
        /// </summary>
        private static string GetUseScript(string connectionDatabase)
        {
            string bracketedDatabase = (connectionDatabase ?? "").Replace("]", "]]");
            return "-- DOCUMENTATION STEP: /*then GO back against that database*/" + Environment.NewLine +
            "-- (http://msdn2.microsoft.com/en-us/library/ms188366.aspx)" + Environment.NewLine +
            "USE [" + bracketedDatabase + "]" +
                Environment.NewLine +

            "-- DOCUMENTATION STEP: /* an unfortunate necessity, we need to create this function before creating the tables/procedures.*/" +
                Environment.NewLine +
            "-- (http://msdn2.microsoft.com/en-us/library/ms187926.aspx)" + Environment.NewLine +
            
            "DECLARE @qry nvarchar(max);" + Environment.NewLine +
            "SET @qry = N'CREATE SCHEMA Utilities;';" + Environment.NewLine +
            "EXEC(@qry);" + Environment.NewLine +
            
            "DECLARE @qrySSAdmin nvarchar(max);" + Environment.NewLine +
            "SET @qrySSAdmin = N'CREATE SCHEMA SSAdmin;';" + Environment.NewLine +
            "EXEC(@qrySSAdmin);" + Environment.NewLine +
            
            "DECLARE @qryPrint nvarchar(max);" + Environment.NewLine +
            "SET @qryPrint = N'CREATE SCHEMA print;';" + Environment.NewLine +
            "EXEC(@qryPrint);" + Environment.NewLine +
            
            "DECLARE @qryActions nvarchar(max);" + Environment.NewLine +
            "SET @qryActions = N'CREATE SCHEMA Actions;';" + Environment.NewLine +
            "EXEC(@qryActions);" + Environment.NewLine +

            "-- GO" + Environment.NewLine +

            "CREATE FUNCTION [dbo].[GetString] ( @Text sql_variant )" + Environment.NewLine +
            "RETURNS nvarchar(4000)" + Environment.NewLine +
            "AS" + Environment.NewLine +
            "BEGIN" + Environment.NewLine +
	            "RETURN Convert(nvarchar(4000), @Text);" + Environment.NewLine +
            "END" + Environment.NewLine +

            "-- GO" + Environment.NewLine +
            Environment.NewLine;
        }

        /// <summary>
        /// Reads ten .sql files, in this order, from a Database folder next to the executing
        /// assembly. Consecutive files are joined with two blank lines, a "-- GO" comment line and
        /// two more blank lines. A missing file throws from ReadAllText.
        /// </summary>
        private static string GetBuildScript()
        {
            return
                (new List<string>() { "dbo.Functions.sql", "SSAdmin.CreateSSAdminRoles.sql",
                    "SSAdmin.BuildViewsSP.sql", "Utilities.MigrationHelpers.sql",
                    "Utilities.ValidationMethods.sql", "SSAdmin.AddRolesToUser.sql",
                    "SSAdmin.GrantPermissions.sql", "Utilities.BuildViews.sql",
                    "Utilities.CreateDatabaseVersionProperty.sql", "Utilities.ExecutedToSetDB.sql" }).
                    ConvertAll<string>(
                    (fName) => System.IO.File.ReadAllText(System.IO.Path.GetDirectoryName(new System.Uri(
                                System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath) +
                           System.IO.Path.DirectorySeparatorChar +
                           "Database" + System.IO.Path.DirectorySeparatorChar + fName)).
                    Aggregate((cAccum, cPart) => cAccum + Environment.NewLine + Environment.NewLine + "-- GO" +
                        Environment.NewLine + Environment.NewLine + cPart);
        }

        /// <summary>
        /// Joins three data files the same way as GetBuildScript, then appends a final EXEC
        /// Utilities.BuildViews line.
        /// </summary>
        private static string GetBuildDataScript()
        {
            return
                (new List<string>() { "Utilities.SetUpDB.Slabtributes.sql",
                    "Utilities.SetUpDB.Scales.sql", "Utilities.SetUpDB.TableProperties.sql" }).
                    ConvertAll<string>(
                    (fName) => System.IO.File.ReadAllText(System.IO.Path.GetDirectoryName(new System.Uri(
                                System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath) +
                           System.IO.Path.DirectorySeparatorChar +
                           "Database" + System.IO.Path.DirectorySeparatorChar + fName)).
                    Aggregate((cAccum, cPart) => cAccum + Environment.NewLine + Environment.NewLine + "-- GO" +
                        Environment.NewLine + Environment.NewLine + cPart) + Environment.NewLine +
                        Environment.NewLine + "EXEC Utilities.BuildViews" + Environment.NewLine;
        }

        /// <summary>
        /// Bundles what a setup or upgrade run needs: three forms of the connection string, an
        /// unopened SqlConnection it owns, the file helper, the data directory, the upgrade
        /// hierarchy and optional upgrade callbacks. It also exposes BContinue, which asks the user
        /// before the database is created. Dispose releases the connection, so the object belongs
        /// in a using block.
        /// </summary>
        public class DBSetupAndUpgradeParameters:IDisposable {

            /// <summary>
            /// Derives ConnectionString without a comma suffix after Data Source, and
            /// ConnectionStringNoCatalog pointing at master with any attached file removed. It
            /// creates an unopened SqlConnection to read the database name from. connectionString
            /// must not be null.
            /// </summary>
            public DBSetupAndUpgradeParameters(string connectionString,
                SlabsmithDBUpgrade.UpgradeHierarchy upgradeHierarchy,
                FENDETOSystem.FileHelper databaseFileHelper, string dataDirectory)
            {
                // "Data Source=" is 12 characters long, so startIndex points just after it. If no
                // comma follows anywhere after that point, the string is kept unchanged.
                int startIndex = connectionString.IndexOf("Data Source=") + 12;
                if (connectionString.IndexOf(",", startIndex)<0)
                {
                    ConnectionString = connectionString;
                }
                else
                {
                    // Cuts from the comma up to the next ';': "Data Source=host,5000;Initial
                    // Catalog=X" becomes "Data Source=host;Initial Catalog=X". A ';' must follow
                    // startIndex for the second Substring to succeed.
                    ConnectionString = connectionString.Substring(0, connectionString.IndexOf(",", startIndex)) +
                        connectionString.Substring(connectionString.IndexOf(";", startIndex));
                }
                // Built from the original string. Initial Catalog or Database is rewritten to
                // 'master' (case-sensitive match), then any attach-file entry is removed
                // (case-insensitive), so "Data Source=h;Initial Catalog=X;AttachDbFilename=f.mdf"
                // becomes "Data Source=h;Initial Catalog='master';".
                ConnectionStringNoCatalog = System.Text.RegularExpressions.Regex.Replace(
                    new System.Text.RegularExpressions.Regex(@"(Initial\s+Catalog|Database)\s*=\s*([^;]*)(;|$)").
                    Replace(connectionString, "$1='master'$3"), @"(Attach\s+Database\s+Filename|AttachDbFilename)\s*=\s*([^;]*)(;|$)", "", 
                        System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                DatabaseFileHelper = databaseFileHelper;
                DataDirectory = dataDirectory;
                // Created from the original string, not the stripped one, and not opened.
                // SqlConnection.Database then reports the catalog named in the string.
                sqlConInstance = new SqlConnection(connectionString);
                ConnectionDatabase = sqlConInstance.Database;
                // If the assignment throws, the connection is disposed before the exception is
                // rethrown, so a failed constructor leaves no open resource behind.
                try
                {
                    this.UpgradeHierarchy = upgradeHierarchy;
                }
                catch
                {
                    sqlConInstance.Dispose();
                    throw;
                }
            }

            public string ConnectionString { get; private set; }
            /// <summary>
            /// True without a dialog when the static suppressInterface is set. Otherwise every read
            /// shows the yes/no dialog again, so read it once and keep the answer.
            /// </summary>
            public bool BContinue
            {
                get
                {
                    // SlabsmithDBDataContext.suppressInterface is the same static field that every
                    // context's SuppressInterface property sets.
                    return SlabsmithDBDataContext.suppressInterface || System.Windows.Forms.MessageBox.Show(
                        new FENDETOSystem.MessageForm(),
                        "Will need to create " + this.ConnectionDatabase + " from scratch; are you ok with that?",
                        "Create database?", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes;
                }
                set
                {

                }
            }
            public string ConnectionStringNoCatalog { get; private set; }
            public FENDETOSystem.FileHelper DatabaseFileHelper { get; }
            public string DataDirectory { get; }
            /// <summary>
            /// Owned by this object: created in the constructor and released by Dispose(true).
            /// </summary>
            private SqlConnection sqlConInstance;
            public SqlConnection SqlConInstance { get { return sqlConInstance; } }
            
            /// <summary>
            /// Taken from the connection string at construction, and used in the BContinue prompt
            /// text.
            /// </summary>
            public string ConnectionDatabase { get; private set; }
            public Action<FENDETOSystem.MessageForm> UpgradeQuickSlabToTemplates { get; set; }
            public Action<FENDETOSystem.MessageForm> UpgradeLayoutsToDatabase { get; set; }
            public Action<FENDETOSystem.MessageForm> UpgradeToCompressed { get; set; }
            public Action<FENDETOSystem.MessageForm> UpgradeDatabaseCalibrations { get; set; }
            
            public SlabsmithDBUpgrade.UpgradeHierarchy UpgradeHierarchy { get; }
            #region IDisposable
            /// <summary>
            /// Dispose(true) releases the connection. GC.SuppressFinalize then tells the runtime
            /// that no finalization is needed for this object.
            /// </summary>
            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
            public bool Disposed { get; private set; }
            /// <summary>
            /// A second call does nothing, because Disposed is already true. When disposing is
            /// false, only the flag is set.
            /// </summary>
            protected void Dispose(bool disposing)
            {
                // Check to see if Dispose has already been called.
                if (!this.Disposed)
                {
                    if (disposing)
                    {
                        // Dispose managed resources.
                        sqlConInstance.Dispose();
                    }

                    // Note disposing has been done.
                    Disposed = true;
                }
            }
            #endregion
        }
        #endregion

		/// <summary>
		/// Holds the text from StandardizedSubmitChangesErrorParse for the last conflict. It is
		/// cleared after a commit and after a general error.
		/// </summary>
		public string SQLResults { get; private set; }

        /// <summary>
        /// Runs SubmitChanges inside a ReadCommitted transaction and reports the outcome through
        /// success. A conflict alone does not fail the call: success turns false only when the
        /// parsed text names INSERT or UPDATE together with " ASSERTED ". Otherwise the transaction
        /// commits and keeps what was written.
        /// </summary>
        public void StandardizedSubmitChanges(ref bool success)
        {
            // The connection is opened first so that BeginTransaction can run on it.
            if (this.Connection.State != ConnectionState.Open) this.Connection.Open();
            System.Data.Common.DbTransaction transaction =
                this.Connection.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
            // With Transaction assigned, SubmitChanges runs inside it instead of committing on its
            // own, so the Commit or Rollback below decides the outcome.
            this.Transaction = transaction;
            success = true;
            try
            {
                // ContinueOnConflict makes SubmitChanges attempt every change and report all
                // conflicts together in one ChangeConflictException.
                this.SubmitChanges(ConflictMode.ContinueOnConflict);
            }
            catch (ChangeConflictException ccEx)
            {
                // The parsed text is kept in SQLResults and shown to the user before the
                // INSERT/UPDATE checks below.
                SQLResults = StandardizedSubmitChangesErrorParse(ccEx);
                (new MessageFormResponder("Issues submitting changes to database (+" +
                    this.ConnectionString + "), please see below for some hints to find the issue",
                        "Write failed", System.Windows.Forms.MessageBoxButtons.OK, SQLResults)).Show();
                // INSERT and UPDATE are matched in any letter case, but " ASSERTED " only in upper
                // case and with its spaces.
                if (SQLResults.ToUpper().Contains("INSERT") && SQLResults.Contains(" ASSERTED ")) success = false;
                if (SQLResults.ToUpper().Contains("UPDATE") && SQLResults.Contains(" ASSERTED ")) success = false;
            }
            catch (Exception ex)
            {
                // Collects the top message and the message of each inner exception, skipping any
                // inner message that equals the outermost one.
                StringBuilder allMessages = new StringBuilder();
                Exception exLast = ex;
                allMessages.AppendLine("General error occured updating database. Please see messages below");
                allMessages.AppendLine(ex.Message);
                // Walks the chain by reassigning ex until no InnerException remains.
                while ((ex = ex.InnerException) != null)
                {
                    if (exLast.Message != ex.Message)
                    {
                        allMessages.AppendLine(ex.Message);
                    }
                }
                (new MessageFormResponder(allMessages.ToString(),
                    "Write error", System.Windows.Forms.MessageBoxButtons.OK)).Show();
                SQLResults = "";
                success = false;
            }
            // Reached on success and also after a conflict that did not turn success false; in
            // both cases the transaction is committed.
            if (success)
            {
                transaction.Commit();
                SQLResults = "";
            }
            else
            {
                // Rollback undoes everything this transaction sent; RefreshAll is called
                // afterwards.
                transaction.Rollback();
                RefreshAll();
            }
            // Cleared so later SubmitChanges calls are not tied to the finished transaction.
            this.Transaction = null;
        }

        /// <summary>
        /// Uses the same transaction setup as the overload above, but retries. After a conflict
        /// that is not an INSERT/UPDATE assertion, it resolves every conflict and calls
        /// SubmitChanges again in the same transaction until a call succeeds. Other exceptions roll
        /// back and rethrow. Returns true only when the transaction was committed.
        /// </summary>
        public bool StandardizedSubmitChanges()
        {
            if (this.Connection.State != ConnectionState.Open) this.Connection.Open();
            System.Data.Common.DbTransaction transaction = 
                this.Connection.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
            this.Transaction = transaction;
            bool success = true;
            // Leaves the loop only by a successful submit, by an assertion that sets success to
            // false, or by a rethrown exception.
            while (true)
            {
                try
                {
                    this.SubmitChanges(ConflictMode.ContinueOnConflict);
                    break;
                }
                catch (ChangeConflictException ccEx)
                {
                    // Each conflicting attempt is parsed and shown to the user, so a loop of
                    // several retries shows several dialogs.
                    SQLResults = StandardizedSubmitChangesErrorParse(ccEx);
                    System.Windows.Forms.DialogResult userResult =
                        (new MessageFormResponder("Issues submitting changes to database (+" + 
                            this.ConnectionString + "), please see below for some hints to find the issue",
                            "Write failed", System.Windows.Forms.MessageBoxButtons.OK, SQLResults)).Show();
                    // With SQL logging turned on in the settings, the same text is also sent
                    // through Satchel.SendStatus.
                    if (Slabtribute.FENDETOObjects.NWSettingsModel.Instance.SQLLogging)
                        Slabtribute.Satchel.Satchel.SendStatus(SQLResults);
                    // Both words are compared upper-cased here, so case does not matter for
                    // either.
                    if (SQLResults.ToUpper().Contains("INSERT") && SQLResults.ToUpper().Contains(" ASSERTED "))
                    {
                        success = false;
                        break;
                    }
                    if (SQLResults.ToUpper().Contains("UPDATE") && SQLResults.ToUpper().Contains(" ASSERTED "))
                    {
                        success = false;
                        break;
                    }
                    else
                    {
                        // An object whose ToString appears in SQLResults after the first character
                        // keeps its current member values. For every other object, each member is
                        // reset to its original value. Both are then resolved with KeepChanges so
                        // the retry can run.
                        foreach (ObjectChangeConflict objectConflict in this.ChangeConflicts)
                        {
                            if (SQLResults.IndexOf(objectConflict.Object.ToString()) > 0)
                            {   // this is one which has lost

                                // KeepCurrentValues keeps the values held in memory for each
                                // conflicting member of this object.
                                foreach (MemberChangeConflict memberConflict in objectConflict.MemberConflicts)
                                {
                                    memberConflict.Resolve(RefreshMode.KeepCurrentValues);
                                }

                                // Mark the conflict as resolved
                                objectConflict.Resolve(RefreshMode.KeepChanges);
                            }
                            else
                            {   // this is one which has won
                                // Each conflicting member is set back to the value it had when the
                                // entity was first read.
                                foreach (MemberChangeConflict memberConflict in objectConflict.MemberConflicts)
                                {
                                    memberConflict.Resolve(memberConflict.OriginalValue);
                                }

                                // Mark the conflict as resolved
                                objectConflict.Resolve(RefreshMode.KeepChanges);
                            }
                            
                        }
                    }
                }
                catch (Exception)
                {
                    // Any other failure (a refused insert, a lost connection) is rolled back and
                    // the transaction detached before it goes on to the caller.
                    transaction.Rollback();
                    this.Transaction = null;
                    throw;
                }
            }
            // A loop that ended on a successful submit commits; an assertion rolls back and calls
            // RefreshAll.
            if (success)
            {
                transaction.Commit();
                SQLResults = "";
            }
            else
            {
                transaction.Rollback();
                RefreshAll();
            }
            this.Transaction = null;
            // Returns only after Transaction has been cleared, on both the commit path and the
            // rollback path.
            return success;
        }

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills propertyName with the calling member's name when the argument is
        /// left out.
        /// </summary>
        private void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            // Copying the handler to a local first means an unsubscribe between the null check and
            // the call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
		
        #region Comatibility methods
        /// <summary>
        /// Runs GetExtendedProperty with property as its argument and maps the rows to IProperty.
        /// It returns the Item of the first row, or null when there are none.
        /// </summary>
        public object CompatibleGetExtendedProperty(string property)
        {
            // {0} becomes a SQL parameter rather than spliced text. ToList reads every row before
            // the first one is taken.
            IEnumerable<IProperty> queryResult = this.ExecuteQuery<IProperty>("GetExtendedProperty {0}", property).ToList();
            if (queryResult != null && queryResult.Count() > 0)
            {
                // Item is returned as the procedure yields it, so its runtime type depends on how
                // the property was stored.
                return queryResult.First().Item;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Opens a short-lived context on connectionString; the using statement disposes it once
        /// the value has been read.
        /// </summary>
        public static object CompatibleGetExtendedProperty(string connectionString, string property)
        {
            using (SlabsmithDBDataContext slabsmithDB = new SlabsmithDBDataContext(connectionString))
            {
                return slabsmithDB.CompatibleGetExtendedProperty(property);
            }
        }
		#endregion
		
        #region Slabsmith Database Methods
        /// <summary>
        /// Reads the database-level DBVersion property and unboxes it as int. A null value throws
        /// NullReferenceException and a value of another type throws InvalidCastException;
        /// CheckVersion catches both.
        /// </summary>
        internal static int GetDBVersion(string connectionString)
        {
            // Unboxing requires the stored object to be exactly an int; a number stored as text
            // would fail here.
            return (int)CompatibleGetExtendedProperty(connectionString, "DBVersion");
        }
        #endregion
		
        #region Creation and Upgrade Methods
            /// <summary>
            /// Result of CheckVersion: the version found, whether an upgrade is needed, whether the
            /// version property was expected but missing, and whether the check failed, with a
            /// message when it did.
            /// </summary>
            public class VersionCheck
            {
                public bool UpgradeRequired { get; set; }
                public int DBVersion { get; set; }
                public bool ExpectedButMissing { get; set; }
                public bool Failure { get; set; }
                public string FailureMessage { get; set; }
            }

            /// <summary>
            /// Compares the stored DBVersion with SlabsmithDBUpgrade.LatestVersion. A stored 7
            /// against a latest of 9 sets UpgradeRequired and DBVersion 7. Exceptions are never
            /// thrown to the caller; they become fields of the result.
            /// </summary>
            public static VersionCheck CheckVersion(string connectionString)
            {
                VersionCheck vc = new VersionCheck();
                int version;
                try
                {
                    version = GetDBVersion(connectionString);

                    // An equal or higher stored version leaves UpgradeRequired false.
                    vc.UpgradeRequired = version < SlabsmithDBUpgrade.LatestVersion;
                    vc.DBVersion = version;
                }
                catch (Exception exDB)
                {
                    // Matched by exact message text. This one message is read as a missing
                    // property, giving UpgradeRequired, ExpectedButMissing and DBVersion 4; any
                    // other wording takes the failure branch.
                    if (exDB.Message == "The CAST expression is not supported for type 'Database'.")
                    {
                        vc.Failure = false;
                        vc.UpgradeRequired = true;
                        vc.ExpectedButMissing = true;
                        vc.DBVersion = 4;
                    }
                    else
                    {
                        // Failure carries a message that starts on a new line, followed by the
                        // exception's message.
                        vc.Failure = true;
                        vc.FailureMessage =
                                Environment.NewLine + "Unexpected error opening the database." +
                                Environment.NewLine + exDB.Message;
                        Exception exTemp = exDB;
                        // Adds each inner exception's message on its own line, outermost first.
                        while ((exTemp = exTemp.InnerException) != null)
                        {
                            vc.FailureMessage += Environment.NewLine + exTemp.Message;
                        }
                    }
                }
                return vc;
            }
        #endregion
    }
}
#pragma warning restore 1591
