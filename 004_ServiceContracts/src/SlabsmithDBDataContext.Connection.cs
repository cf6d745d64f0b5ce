namespace ServiceContracts
{
	using System;
	using System.Collections.Generic;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data.SqlClient;
	using System.Linq;
	using System.Reflection;
	using System.Text;

	/// <summary>
	/// The part of the context that opens it on a connection string and reports submit conflicts.
	/// </summary>
	public partial class SlabsmithDBDataContext
	{
		/// <summary>
		/// Settings a new ConnectionParameters starts from; null until a program sets one.
		/// </summary>
		private static SqlConnectionStringBuilder defaultConnection;

		public SlabsmithDBDataContext(string connection) : base(connection, mappingSource)
		{
			ConnectionString = connection;
			mFileHelper = new ConnectionParameters(this.Connection).CreateFileHelper();
		}

		/// <summary>
		/// The connection string as given; an opened connection drops its password from
		/// Connection.ConnectionString.
		/// </summary>
		public string ConnectionString { get; private set; }

		/// <summary>
		/// Reloads the pending entities from the database, so that after a rollback they match
		/// the stored rows again (rows deleted meanwhile are skipped); the finished transaction
		/// is let go first.
		/// </summary>
		public void RefreshAll()
		{
			Transaction = null;
			ChangeSet changes = GetChangeSet();
			foreach (object entity in changes.Updates.Concat(changes.Deletes))
			{
				try
				{
					Refresh(RefreshMode.OverwriteCurrentValues, entity);
				}
				catch (Exception)
				{
					// The row is gone from the database; there is nothing to reload.
				}
			}
		}

		/// <summary>
		/// One line per conflicting object: a row that no longer exists is fatal, written
		/// "UPDATE of ... ASSERTED a row that was deleted"; otherwise the object's ToString() and
		/// each member's original, current and database values.
		/// </summary>
		public string StandardizedSubmitChangesErrorParse(ChangeConflictException ccEx)
		{
			StringBuilder result = new StringBuilder(ccEx.Message);
			foreach (ObjectChangeConflict conflict in ChangeConflicts)
			{
				result.AppendLine();
				if (conflict.IsDeleted)
				{
					result.Append("UPDATE of " + conflict.Object.GetType().Name + " " + conflict.Object + " ASSERTED a row that was deleted");
					continue;
				}
				result.Append("Conflict on " + conflict.Object.GetType().Name + " " + conflict.Object + ":");
				foreach (MemberChangeConflict member in conflict.MemberConflicts)
				{
					result.AppendFormat(" {0} was {1}, is now {2}, database has {3};", member.Member.Name, member.OriginalValue, member.CurrentValue, member.DatabaseValue);
				}
			}
			return result.ToString();
		}

		public partial class ConnectionParameters
		{
			public string Name { get; set; }
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="SSAdmin.RefreshViewIndex")]
		public int RefreshViewIndex()
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="SSAdmin.GetViewPermissionsForUser")]
		public int GetViewPermissionsForUser()
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="SSAdmin.GetViewIndexedColumns")]
		public int GetViewIndexedColumns()
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="SSAdmin.GetJobAndJobItemInformation")]
		public int GetJobAndJobItemInformation()
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="SSAdmin.GetJobItemInformation")]
		public int GetJobItemInformation()
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="SSAdmin.GetJobItemStates")]
		public int GetJobItemStates()
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="SSAdmin.GetRoleTablePermissions")]
		public int GetRoleTablePermissions()
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="SSAdmin.GetViews")]
		public int GetViews()
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.GetDatabaseVersion", IsComposable=true)]
		public System.Nullable<int> GetDatabaseVersion()
		{
			return ((System.Nullable<int>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod()))).ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="Utilities.CheckDBVersion")]
		public int CheckDBVersion()
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
			return ((int)(result.ReturnValue));
		}
	}

	/// <summary>
	/// States cached by their name, and the keys under which states are filed.
	/// </summary>
	public static class Utilities
	{
		public static readonly Dictionary<string, State> SlabtributeStates = new Dictionary<string, State>();

		public static class SlabInformationKeys
		{
			/// <summary>The Target of the states a layout (JobItem) can be in.</summary>
			public const string JobLayoutStates = "Layout";
		}
	}
}
