/*
 * Maps one row of NWD.Licenses for LINQ to SQL: a license record that ties a hardware ID to a
 * product, version, optional maintenance value, optional start and end dates, and a code string.
 * The class keeps each column in a private field. Every setter raises PropertyChanging, stores the
 * value and raises PropertyChanged, but only when the value differs, which is how LINQ to SQL
 * change tracking and any bound UI learn of edits.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Data.Linq.Mapping;

namespace ServiceContracts {
    [DebuggerDisplay("{_HardwareID}, {_Product}, {_Version}, {_Maintenance}, {_StartDate}, {_EndDate} ")]
    [Table(Name="NWD.Licenses")]
    public partial class License : INotifyPropertyChanging, INotifyPropertyChanged {
        
        /// <summary>
        /// All PropertyChanging events share this one instance with an empty property name.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        private System.Guid _LicenseID;
        
        private string _HardwareID;
        
        private string _Product;
        
        private string _Version;
        
        private string _Maintenance;
        
        private System.Nullable<System.DateTime> _StartDate;
        
        private System.Nullable<System.DateTime> _EndDate;
        
        /// <summary>
        /// Backs Code, the longest text column, at up to 2048 characters.
        /// </summary>
        private string _Code;

        partial void OnCreated();
		
        /// <summary>
        /// OnCreated has no body in this part; if no other part implements it, this call is
        /// removed.
        /// </summary>
        public License() {
            OnCreated();
        }
        
        /// <summary>
        /// Primary key and tracking identity; LINQ to SQL rejects changes to it on an entity it
        /// already tracks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LicenseID", DbType="uniqueidentifier NOT NULL", IsPrimaryKey=true)]
        public System.Guid LicenseID {
                get {
                    return this._LicenseID;
                }
                set {
                    if ((this._LicenseID != value)) {
                        this.SendPropertyChanging();
                        this._LicenseID = value;
                        this.SendPropertyChanged("LicenseID");
                    }
                }
        }
        
        /// <summary>
        /// The setters check no column lengths, so a value longer than the mapped size reaches the
        /// database only when changes are submitted.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HardwareID", DbType="nvarchar(16) NOT NULL", CanBeNull=false)]
        public string HardwareID {
                get {
                    return this._HardwareID;
                }
                set {
                    if ((this._HardwareID != value)) {
                        this.SendPropertyChanging();
                        this._HardwareID = value;
                        this.SendPropertyChanged("HardwareID");
                    }
                }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Product", DbType="nvarchar(32) NOT NULL", CanBeNull=false)]
        public string Product {
                get {
                    return this._Product;
                }
                set {
                    if ((this._Product != value)) {
                        this.SendPropertyChanging();
                        this._Product = value;
                        this.SendPropertyChanged("Product");
                    }
                }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Version", DbType="nvarchar(10) NOT NULL", CanBeNull=false)]
        public string Version {
                get {
                    return this._Version;
                }
                set {
                    if ((this._Version != value)) {
                        this.SendPropertyChanging();
                        this._Version = value;
                        this.SendPropertyChanged("Version");
                    }
                }
        }
        
        /// <summary>
        /// Unlike the other text columns it is nullable, so null means no maintenance value.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Maintenance", DbType="nvarchar(10)")]
        public string Maintenance {
                get {
                    return this._Maintenance;
                }
                set {
                    if ((this._Maintenance != value)) {
                        this.SendPropertyChanging();
                        this._Maintenance = value;
                        this.SendPropertyChanged("Maintenance");
                    }
                }
        }
        
        /// <summary>
        /// The date column keeps only the calendar day, so any time part set here is lost on the
        /// round trip to the database.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StartDate", DbType="date")]
        public System.Nullable<System.DateTime> StartDate {
                get {
                    return this._StartDate;
                }
                set {
                    if ((this._StartDate != value)) {
                        this.SendPropertyChanging();
                        this._StartDate = value;
                        this.SendPropertyChanged("StartDate");
                    }
                }
        }
        
        /// <summary>
        /// Also a date column and nullable; the setter does not compare it with StartDate.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndDate", DbType="date")]
        public System.Nullable<System.DateTime> EndDate {
                get {
                    return this._EndDate;
                }
                set {
                    if ((this._EndDate != value)) {
                        this.SendPropertyChanging();
                        this._EndDate = value;
                        this.SendPropertyChanged("EndDate");
                    }
                }
        }
        
        /// <summary>
        /// CanBeNull=false marks the column as required for LINQ to SQL, but the setter still
        /// accepts null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="nvarchar(2048) NOT NULL", CanBeNull=false)]
        public string Code {
                get {
                    return this._Code;
                }
                set {
                    if ((this._Code != value)) {
                        this.SendPropertyChanging();
                        this._Code = value;
                        this.SendPropertyChanged("Code");
                    }
                }
        }

        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Runs before the field is written so that a change tracker can copy the original value.
        /// </summary>
        protected virtual void SendPropertyChanging() {
            if ((this.PropertyChanging != null)) {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Notifies listeners after the field holds its new value, passing the property's name.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
