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
				if ((this._Uid != value))
				{
					this.SendPropertyChanging();
					this._Uid = value;
					this.SendPropertyChanged("Uid");
				}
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
				if ((this._WishListUID != value))
				{
					this.SendPropertyChanging();
					this._WishListUID = value;
					this.SendPropertyChanged("WishListUID");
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
					if (this._Slab.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SlabUID = value;
					this.SendPropertyChanged("SlabUID");
				}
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
				Slab previousValue = this._Slab.Entity;
				if (((previousValue != value) 
							|| (this._Slab.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Slab.Entity = null;
						previousValue.WishListSlabs.Remove(this);
					}
					this._Slab.Entity = value;
					if ((value != null))
					{
						value.WishListSlabs.Add(this);
						this._SlabUID = value.SlabID;
					}
					else
					{
						this._SlabUID = default(System.Guid);
					}
					this.SendPropertyChanged("Slab");
				}
			}
		}
		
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
#pragma warning restore 1591
