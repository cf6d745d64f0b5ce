/*
 * Two LINQ to SQL result row types, each mapping one string column; warning 1591 for missing XML
 * comments stays off until the end.
 */
#pragma warning disable 1591

namespace ServiceContracts
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Linq.Expressions;

	public class GetActionsForTableResult
	{
		
		private string _Name;

		public GetActionsForTableResult()
		{
		}
        
        /// <summary>
        /// Storage makes LINQ to SQL fill _Name directly, bypassing the setter; the result column
        /// is named "name".
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="name", Storage="_Name", DbType="nvarchar(4000)")]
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
	}

	public class GetRoleMembershipsResult
	{
		
		private string _DBRole;

		public GetRoleMembershipsResult()
		{
		}
        
		/// <summary>
		/// With no Name given, the column name defaults to the property name, DBRole.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DBRole", DbType="nvarchar(128)")]
		public string DBRole
		{
			get
			{
				return this._DBRole;
			}
			set
			{
				if ((this._DBRole != value))
				{
					this._DBRole = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
