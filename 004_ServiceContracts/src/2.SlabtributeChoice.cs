/*
 * Maps one row of dbo.SlabtributeChoices to an object for LINQ to SQL, where each choice belongs
 * to a definition and may point to a parent choice in the same table, which lets choices form a
 * tree. Scalar columns live in private fields, and their setters raise PropertyChanging, store the
 * value, then raise PropertyChanged, but only when the value really differs. The two association
 * properties hold related entities in EntityRef fields. When one is assigned, its setter copies
 * the related entity's key into the matching foreign-key field, so the object and its key stay in
 * step.
 */
namespace ServiceContracts {
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System.Diagnostics;

    [Table(Name="dbo.SlabtributeChoices")]
    [DebuggerDisplay("Def={SlabtributeDefinition._Name}, Choice={_Choice}, Ordinal={_Ordinal} ")]
    public partial class SlabtributeChoice : INotifyPropertyChanging, INotifyPropertyChanged {
        
        /// <summary>
        /// One shared instance with an empty property name is sent for every PropertyChanging
        /// event, so listeners learn that something is about to change but not which property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
        
        private System.Guid _SlabtributeChoiceID;
        
        private System.Guid _SlabtributeDefinitionUID;
        
        private System.Nullable<int> _Ordinal;
        
        private string _Choice;
        
        private System.Nullable<System.Guid> _ParentChoiceUID;
        
        /// <summary>
        /// Holds the owning definition once it is loaded or assigned; the SlabtributeDefinition
        /// setter keeps _SlabtributeDefinitionUID equal to that definition's DefinitionID.
        /// </summary>
        private EntityRef<SlabtributeDefinition> _SlabtributeDefinition;
        
        /// <summary>
        /// Self-reference to the parent choice, kept in step with _ParentChoiceUID by the
        /// ParentSlabtributeChoice setter.
        /// </summary>
        private EntityRef<SlabtributeChoice> _ParentSlabtributeChoice;
        
    #region Extensibility Method Definitions
        /// <inheritdoc/>
        partial void OnLoaded();
        /// <inheritdoc/>
        partial void OnValidate(System.Data.Linq.ChangeAction action);
        /// <inheritdoc/>
        partial void OnCreated();
    #endregion
		
        /// <inheritdoc/>
        public SlabtributeChoice() {
            // If no other part of the partial class implements OnCreated, the language removes
            // this call.
            OnCreated();
        }
        
        /// <summary>
        /// Primary key and so the identity LINQ to SQL tracks this object by; it rejects a change
        /// to an identity member of an entity it already tracks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SlabtributeChoiceID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
        public System.Guid SlabtributeChoiceID {
                get {
                    return _SlabtributeChoiceID;
                }
                set {
                    if ((this._SlabtributeChoiceID != value)) {
                        this.SendPropertyChanging();
                        this._SlabtributeChoiceID = value;
                        this.SendPropertyChanged("SlabtributeChoiceID");
                    }
                }
        }
        
        /// <summary>
        /// Raw foreign key to the definition's DefinitionID; assigning SlabtributeDefinition also
        /// writes this field, though without raising a change event under this name.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SlabtributeDefinitionUID", DbType="uniqueidentifier NOT NULL")]
        public System.Guid SlabtributeDefinitionUID {
                get {
                    return _SlabtributeDefinitionUID;
                }
                set {
                    if ((this._SlabtributeDefinitionUID != value)) {
                        this.SendPropertyChanging();
                        this._SlabtributeDefinitionUID = value;
                        this.SendPropertyChanged("SlabtributeDefinitionUID");
                    }
                }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ordinal", DbType="Int")]
        public System.Nullable<int> Ordinal {
                get {
                    return this._Ordinal;
                }
                set {
                    // Lifted comparison on int?: null equals null, and null differs from 0, so
                    // changing null to 0 raises both events.
                    if ((this._Ordinal != value)) {
                        this.SendPropertyChanging();
                        this._Ordinal = value;
                        this.SendPropertyChanged("Ordinal");
                    }
                }
        }
        
        /// <summary>
        /// The 64-character limit comes from the mapping only; the setter stores strings of any
        /// length or null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Choice", DbType="NVarChar(64)")]
        public string Choice {
                get {
                    return this._Choice;
                }
                set {
                    if ((this._Choice != value)) {
                        this.SendPropertyChanging();
                        this._Choice = value;
                        this.SendPropertyChanged("Choice");
                    }
                }
        }
        
        /// <summary>
        /// Null leaves the choice without a parent; otherwise it holds the parent's
        /// SlabtributeChoiceID.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParentChoiceUID", DbType="uniqueidentifier")]
        public System.Nullable<System.Guid> ParentChoiceUID {
                get {
                    return this._ParentChoiceUID;
                }
                set {
                    if ((this._ParentChoiceUID != value)) {
                        this.SendPropertyChanging();
                        this._ParentChoiceUID = value;
                        this.SendPropertyChanged("ParentChoiceUID");
                    }
                }
        }
        
        /// <summary>
        /// DeleteOnNull means that setting this to null and then submitting makes LINQ to SQL
        /// delete this choice rather than leave it without a definition.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="SlabtributeDefinition_SlabtributeChoice", Storage="_SlabtributeDefinition", ThisKey="SlabtributeDefinitionUID", OtherKey="DefinitionID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
        public SlabtributeDefinition SlabtributeDefinition {
                get {
                    return this._SlabtributeDefinition.Entity;
                }
                set {
                    SlabtributeDefinition previousValue = this._SlabtributeDefinition.Entity;
                    // The setter also runs when the reference was never loaded or assigned, so
                    // assigning null on a fresh object still marks it assigned and clears the key
                    // even though the value seems unchanged.
                    if (((previousValue != value) || (this._SlabtributeDefinition.HasLoadedOrAssignedValue == false))) {
                        this.SendPropertyChanging();
                        this._SlabtributeDefinition.Entity = value;
                        if ((value != null)) {
                            // The key field is written directly instead of through the
                            // SlabtributeDefinitionUID property, so only the
                            // "SlabtributeDefinition" change is announced.
                            this._SlabtributeDefinitionUID = value.DefinitionID;
                        }
                        else {
                            // Clearing the definition resets the key to Guid.Empty, since the
                            // column cannot hold null.
                            this._SlabtributeDefinitionUID = default(System.Guid);
                        }
                        this.SendPropertyChanged("SlabtributeDefinition");
                    }
                }
        }
        
        /// <summary>
        /// Unlike the definition link this one has no DeleteOnNull, so setting it to null only
        /// detaches the choice from its parent.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="SlabtributeChoice_SlabtributeChoice", Storage="_ParentSlabtributeChoice", ThisKey="ParentChoiceUID", OtherKey="SlabtributeChoiceID", IsForeignKey=true)]
        public SlabtributeChoice ParentSlabtributeChoice {
                get {
                    return this._ParentSlabtributeChoice.Entity;
                }
                set {
                    SlabtributeChoice previousValue = this._ParentSlabtributeChoice.Entity;
                    if (((previousValue != value) || (this._ParentSlabtributeChoice.HasLoadedOrAssignedValue == false))) {
                        this.SendPropertyChanging();
                        this._ParentSlabtributeChoice.Entity = value;
                        if ((value != null)) {
                            this._ParentChoiceUID = value.SlabtributeChoiceID;
                        }
                        else {
                            // Clearing the parent sets ParentChoiceUID to null, which makes this
                            // choice a root.
                            this._ParentChoiceUID = default(System.Nullable<System.Guid>);
                        }
                        this.SendPropertyChanged("ParentSlabtributeChoice");
                    }
                }
        }
        
        /// <inheritdoc/>
        public event PropertyChangingEventHandler PropertyChanging;
        
        /// <inheritdoc/>
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Called by each setter before the field changes so that a change tracker can record the
        /// old state.
        /// </summary>
        protected virtual void SendPropertyChanging() {
            if ((this.PropertyChanging != null)) {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// A new args object is built for each call because, unlike the changing event, it carries
        /// the property name.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
