namespace ServiceContracts
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;
	
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Templates")]
	public class Template
	{
		private System.Guid _SlabID;
		
		private System.Nullable<double> _UsableC;
		
		private System.Nullable<double> _UsableD;
		
		private System.Nullable<double> _UsableRotation;
		
		private System.Nullable<double> _UsableArea;
		
		private string _SourceID;
		
		private System.Nullable<bool> _InJob;
		
		private System.Xml.Linq.XElement _LocationMarks;
		
		private System.Nullable<System.DateTime> _HoldUntil;
		
		private System.Nullable<bool> _Consignment;
		
		private System.Nullable<double> _UsableX;
		
		private System.Nullable<double> _UsableY;
		
		private System.Nullable<double> _UsableA;
		
		private System.Nullable<double> _UsableB;
		
		private System.Nullable<int> _Brand;
		
		private System.Nullable<long> _AuthenticDigitalSlab;
		
		private string _Version;
		
		private System.Nullable<System.DateTime> _CreationDate;
		
		private string _Status;
		
		private string _Material;
		
		private string _ThicknessNominal;
		
		private System.Nullable<double> _ThicknessActual;
		
		private System.Nullable<System.Guid> _CalibrationUID;
		
		private System.Nullable<double> _PixelScale;
		
		private System.Nullable<double> _PartialResolutionPixelScale;
		
		private System.Nullable<double> _WidthActual;
		
		private string _LengthNominal;
		
		private string _WidthNominal;
		
		private string _Lot;
		
		private string _Name;
		
		private string _Origin;
		
		private System.Nullable<System.Guid> _ParentSlabUID;
		
		private int _Template1;
		
		private System.Nullable<double> _Area;
		
		private string _Type;
		
		private string _InventoryID;
		
		private System.Nullable<double> _LengthActual;
		
		public Template()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SlabID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid SlabID
		{
			get
			{
				return this._SlabID;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UsableC", DbType="Float")]
		public System.Nullable<double> UsableC
		{
			get
			{
				return this._UsableC;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UsableD", DbType="Float")]
		public System.Nullable<double> UsableD
		{
			get
			{
				return this._UsableD;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UsableRotation", DbType="Float")]
		public System.Nullable<double> UsableRotation
		{
			get
			{
				return this._UsableRotation;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UsableArea", DbType="Float")]
		public System.Nullable<double> UsableArea
		{
			get
			{
				return this._UsableArea;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SourceID", DbType="nvarchar(32)")]
		public string SourceID
		{
			get
			{
				return this._SourceID;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InJob", DbType="bit")]
		public System.Nullable<bool> InJob
		{
			get
			{
				return this._InJob;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LocationMarks", DbType="xml", UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement LocationMarks
		{
			get
			{
				return this._LocationMarks;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HoldUntil", DbType="Date")]
		public System.Nullable<System.DateTime> HoldUntil
		{
			get
			{
				return this._HoldUntil;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Consignment", DbType="Bit")]
		public System.Nullable<bool> Consignment
		{
			get
			{
				return this._Consignment;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UsableX", DbType="Float")]
		public System.Nullable<double> UsableX
		{
			get
			{
				return this._UsableX;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UsableY", DbType="Float")]
		public System.Nullable<double> UsableY
		{
			get
			{
				return this._UsableY;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UsableA", DbType="Float")]
		public System.Nullable<double> UsableA
		{
			get
			{
				return this._UsableA;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UsableB", DbType="Float")]
		public System.Nullable<double> UsableB
		{
			get
			{
				return this._UsableB;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Brand", DbType="Int")]
		public System.Nullable<int> Brand
		{
			get
			{
				return this._Brand;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AuthenticDigitalSlab", DbType="BigInt")]
		public System.Nullable<long> AuthenticDigitalSlab
		{
			get
			{
				return this._AuthenticDigitalSlab;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Version", DbType="NVarChar(8)")]
		public string Version
		{
			get
			{
				return this._Version;
			}
			set
			{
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
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Status", DbType="NVarChar(32)")]
		public string Status
		{
			get
			{
				return this._Status;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Material", DbType="NVarChar(32)")]
		public string Material
		{
			get
			{
				return this._Material;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="Thickness$Nominal", Storage="_ThicknessNominal", DbType="nvarchar(32)")]
		public string ThicknessNominal
		{
			get
			{
				return this._ThicknessNominal;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="Thickness$Actual", Storage="_ThicknessActual", DbType="float")]
		public System.Nullable<double> ThicknessActual
		{
			get
			{
				return this._ThicknessActual;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CalibrationUID", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> CalibrationUID
		{
			get
			{
				return this._CalibrationUID;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PixelScale", DbType="Float")]
		public System.Nullable<double> PixelScale
		{
			get
			{
				return this._PixelScale;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PartialResolutionPixelScale", DbType="Float")]
		public System.Nullable<double> PartialResolutionPixelScale
		{
			get
			{
				return this._PartialResolutionPixelScale;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="Width$Actual", Storage="_WidthActual", DbType="float")]
		public System.Nullable<double> WidthActual
		{
			get
			{
				return this._WidthActual;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="Length$Nominal", Storage="_LengthNominal", DbType="nvarchar(32)")]
		public string LengthNominal
		{
			get
			{
				return this._LengthNominal;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="Width$Nominal", Storage="_WidthNominal", DbType="nvarchar(32)")]
		public string WidthNominal
		{
			get
			{
				return this._WidthNominal;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Lot", DbType="NVarChar(32)")]
		public string Lot
		{
			get
			{
				return this._Lot;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(64)")]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Origin", DbType="NVarChar(32)")]
		public string Origin
		{
			get
			{
				return this._Origin;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParentSlabUID", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> ParentSlabUID
		{
			get
			{
				return this._ParentSlabUID;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="Template", Storage="_Template1", DbType="Int NOT NULL")]
		public int Template1
		{
			get
			{
				return this._Template1;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Area", DbType="Float")]
		public System.Nullable<double> Area
		{
			get
			{
				return this._Area;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="NVarChar(32)")]
		public string Type
		{
			get
			{
				return this._Type;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InventoryID", DbType="NVarChar(32)")]
		public string InventoryID
		{
			get
			{
				return this._InventoryID;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="Length$Actual", Storage="_LengthActual", DbType="float")]
		public System.Nullable<double> LengthActual
		{
			get
			{
				return this._LengthActual;
			}
			set
			{
			}
		}
	}
}
#pragma warning restore 1591
