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
				if ((this._SlabID != value))
				{
					this._SlabID = value;
				}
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
				if ((this._UsableC != value))
				{
					this._UsableC = value;
				}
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
				if ((this._UsableD != value))
				{
					this._UsableD = value;
				}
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
				if ((this._UsableRotation != value))
				{
					this._UsableRotation = value;
				}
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
				if ((this._UsableArea != value))
				{
					this._UsableArea = value;
				}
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
				if ((this._SourceID != value))
				{
					this._SourceID = value;
				}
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
				if ((this._InJob != value))
				{
					this._InJob = value;
				}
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
				if ((this._LocationMarks != value))
				{
					this._LocationMarks = value;
				}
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
				if ((this._HoldUntil != value))
				{
					this._HoldUntil = value;
				}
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
				if ((this._Consignment != value))
				{
					this._Consignment = value;
				}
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
				if ((this._UsableX != value))
				{
					this._UsableX = value;
				}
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
				if ((this._UsableY != value))
				{
					this._UsableY = value;
				}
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
				if ((this._UsableA != value))
				{
					this._UsableA = value;
				}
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
				if ((this._UsableB != value))
				{
					this._UsableB = value;
				}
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
				if ((this._Brand != value))
				{
					this._Brand = value;
				}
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
				if ((this._AuthenticDigitalSlab != value))
				{
					this._AuthenticDigitalSlab = value;
				}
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
				if ((this._Version != value))
				{
					this._Version = value;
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
					this._CreationDate = value;
				}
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
				if ((this._Status != value))
				{
					this._Status = value;
				}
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
				if ((this._Material != value))
				{
					this._Material = value;
				}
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
				if ((this._ThicknessNominal != value))
				{
					this._ThicknessNominal = value;
				}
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
				if ((this._ThicknessActual != value))
				{
					this._ThicknessActual = value;
				}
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
				if ((this._CalibrationUID != value))
				{
					this._CalibrationUID = value;
				}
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
				if ((this._PixelScale != value))
				{
					this._PixelScale = value;
				}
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
				if ((this._PartialResolutionPixelScale != value))
				{
					this._PartialResolutionPixelScale = value;
				}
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
				if ((this._WidthActual != value))
				{
					this._WidthActual = value;
				}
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
				if ((this._LengthNominal != value))
				{
					this._LengthNominal = value;
				}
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
				if ((this._WidthNominal != value))
				{
					this._WidthNominal = value;
				}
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
				if ((this._Lot != value))
				{
					this._Lot = value;
				}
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
				if ((this._Name != value))
				{
					this._Name = value;
				}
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
				if ((this._Origin != value))
				{
					this._Origin = value;
				}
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
				if ((this._ParentSlabUID != value))
				{
					this._ParentSlabUID = value;
				}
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
				if ((this._Template1 != value))
				{
					this._Template1 = value;
				}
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
				if ((this._Area != value))
				{
					this._Area = value;
				}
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
				if ((this._Type != value))
				{
					this._Type = value;
				}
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
				if ((this._InventoryID != value))
				{
					this._InventoryID = value;
				}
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
				if ((this._LengthActual != value))
				{
					this._LengthActual = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
