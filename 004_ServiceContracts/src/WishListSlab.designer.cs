namespace ServiceContracts
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Jobs.WishListSlabs")]
	public class WishListSlab : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _Uid;
		
		private System.Guid _WishListUID;
		
		private System.Guid _SlabUID;
		
		private EntityRef<Slab> _Slab;

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		public WishListSlab()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="WishListSlabUID", Storage="_Uid", DbType="uniqueidentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid Uid
		{
			get
			{
				return this._Uid;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WishListUID", DbType="uniqueidentifier NOT NULL")]
		public System.Guid WishListUID
		{
			get
			{
				return this._WishListUID;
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
				return this._SlabUID;
			}
			set
			{
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Slab_WishListSlab", Storage="_Slab", ThisKey="SlabUID", OtherKey="SlabID", IsForeignKey=true)]
		public Slab Slab
		{
			get
			{
				return this._Slab.Entity;
			}
			set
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
}
#pragma warning restore 1591
