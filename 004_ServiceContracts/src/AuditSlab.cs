/*
 * Maps one row of the Audit.Slab table for LINQ to SQL, linked to a Slab through the SlabUID key.
 * Property setters act only on a real change: they raise PropertyChanging, write the backing
 * field, and raise PropertyChanged naming the property. The database generates SlabTransactionID
 * and Timestamp, while Before and After are unbounded text columns. Setting the Slab reference
 * removes the row from the old slab's AuditSlabs, adds it to the new slab's AuditSlabs, and copies
 * SlabID into SlabUID.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Diagnostics;
using System.ComponentModel;
using System.Data;
using System.Linq.Expressions;
using System;
using System.Collections.Generic;
namespace ServiceContracts
{
	[global::System.Data.Linq.Mapping.Table(Name="Audit.Slab")]
	public class AuditSlab : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One empty-name args object serves every PropertyChanging this class raises, which avoids
		/// allocations but leaves the changing property unnamed.
		/// </summary>
		private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _Username;
		
		private string _Before;
		
		private string _After;
		
		private global::System.Guid _SlabTransactionID;
		
		private global::System.Guid _SlabUID;
		
		private global::System.DateTime _Timestamp;
		
		private string _Activity;

		/// <summary>
		/// Holds the parent Slab; _SlabUID stores the same relation as a key and is kept in step by
		/// the Slab setter.
		/// </summary>
		private EntityRef<Slab> _Slab;

		#region Extensibility Method Definitions
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
		public AuditSlab()
		{
		}
		
		/// <summary>
		/// The column is required and limited to 64 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Username", DbType="nvarchar(64) NOT NULL", CanBeNull=false)]
		public string Username
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			get
			{
				return this._Username;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			set
			{
				if ((this._Username != value))
				{
					this.SendPropertyChanging();
					this._Username = value;
					this.SendPropertyChanged("Username");
				}
			}
		}
		
		/// <summary>
		/// Here Before is nvarchar(max), so unlike the other audit tables its length is not capped
		/// at 64 or 256. Without an UpdateCheck setting, it can still be compared during optimistic
		/// concurrency checks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Before]", Storage="_Before", DbType="nvarchar(max)")]
		public string Before
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			get
			{
				return this._Before;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			set
			{
				// String comparison is by content, so re-assigning equal text raises nothing and
				// leaves the row unmodified.
				if ((this._Before != value))
				{
					this.SendPropertyChanging();
					this._Before = value;
					this.SendPropertyChanged("Before");
				}
			}
		}
		
		/// <summary>
		/// After is nullable and unbounded, and its name is bracketed so it is sent as a quoted
		/// identifier.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[After]", Storage="_After", DbType="nvarchar(max)")]
		public string After
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			get
			{
				return this._After;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			set
			{
				if ((this._After != value))
				{
					this.SendPropertyChanging();
					this._After = value;
					this.SendPropertyChanged("After");
				}
			}
		}
		
		/// <summary>
		/// The database generates this primary key, which is read back after insert. A new object
		/// holds default(Guid) until it is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SlabTransactionID", AutoSync=AutoSync.OnInsert, DbType="uniqueidentifier NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public global::System.Guid SlabTransactionID
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			get
			{
				return this._SlabTransactionID;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			set
			{
				if ((this._SlabTransactionID != value))
				{
					this.SendPropertyChanging();
					this._SlabTransactionID = value;
					this.SendPropertyChanged("SlabTransactionID");
				}
			}
		}
		
		/// <summary>
		/// This is the foreign key matched to Slab.SlabID. Changing it here does not update a Slab
		/// reference that is already loaded.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SlabUID", DbType="uniqueidentifier NOT NULL")]
		public global::System.Guid SlabUID
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			get
			{
				return this._SlabUID;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			set
			{
				if ((this._SlabUID != value))
				{
					this.SendPropertyChanging();
					this._SlabUID = value;
					this.SendPropertyChanged("SlabUID");
				}
			}
		}
		
		/// <summary>
		/// The database sets the time, and the value is refreshed after every insert and update. It
		/// is excluded from conflict checks, so code-assigned values do not persist.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Timestamp]", Storage="_Timestamp", AutoSync=AutoSync.Always, DbType="datetime NOT NULL", IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public global::System.DateTime Timestamp
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			get
			{
				return this._Timestamp;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			set
			{
				if ((this._Timestamp != value))
				{
					this.SendPropertyChanging();
					this._Timestamp = value;
					this.SendPropertyChanged("Timestamp");
				}
			}
		}
		
		/// <summary>
		/// The column is required (CanBeNull=false) with up to 256 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Activity", DbType="nvarchar(256) NOT NULL", CanBeNull=false)]
		public string Activity
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			get
			{
				return this._Activity;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			set
			{
				if ((this._Activity != value))
				{
					this.SendPropertyChanging();
					this._Activity = value;
					this.SendPropertyChanged("Activity");
				}
			}
		}
		
		/// <summary>
		/// Relates SlabUID to Slab.SlabID. DeleteOnNull means that nulling this reference deletes
		/// the audit row on submit, and DeleteRule describes the cascading database constraint.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Slab_AuditSlab", Storage="_Slab", ThisKey="SlabUID", OtherKey="SlabID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Slab Slab
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			get
			{
				return this._Slab.Entity;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			set
			{
				Slab previousValue = this._Slab.Entity;
				// The setter also proceeds when the reference is unloaded and unassigned, so
				// assigning null on a fresh object still resets the key and raises the events.
				if (((previousValue != value) 
							|| (this._Slab.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The previous slab is detached before the new one is attached. Nulling Entity
					// first means that any callback from Remove into this setter sees no previous
					// slab.
					if ((previousValue != null))
					{
						this._Slab.Entity = null;
						previousValue.AuditSlabs.Remove(this);
					}
					this._Slab.Entity = value;
					if ((value != null))
					{
						// This keeps the slab's AuditSlabs collection consistent with this
						// reference.
						value.AuditSlabs.Add(this);
						// Example: for a slab whose SlabID is S, _SlabUID becomes S without any
						// SlabUID change events.
						this._SlabUID = value.SlabID;
					}
					else
					{
						// Without a slab, the key is reset to default(Guid), so it cannot keep the
						// old link.
						this._SlabUID = default(global::System.Guid);
					}
					// Listeners are told only about "Slab", although SlabUID may also have
					// changed.
					this.SendPropertyChanged("Slab");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
		protected virtual void SendPropertyChanging()
		{
			// With no subscriber attached, nothing is raised.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// New args are created per call so the changed notice carries the property name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion
	}
}
