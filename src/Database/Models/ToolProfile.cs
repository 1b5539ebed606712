/*
 * Maps one row of the Parameter.ToolProfile table for LINQ to SQL: a named, positioned profile
 * that refers to a ParameterRevision, a ProfileParameterization and a StateTable through
 * foreign-key IDs. Each reference is kept in an EntityRef, and its setter keeps both ends in step
 * by removing this profile from the old parent's ToolProfile collection, adding it to the new one,
 * and copying the parent's key into the ID field. Once a reference is loaded or assigned, its raw
 * ID setter throws, so keys must be changed through the reference. Setters raise PropertyChanging
 * and PropertyChanged only when the value actually changes.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;


namespace iPressNG2016.Desktop.Database.Models
{
    /// <summary>
    /// Column values are loaded straight into the Storage fields, so materializing a row triggers
    /// neither the FK checks nor the events.
    /// </summary>
    [Table(Name = "Parameter.ToolProfile")]
    public class ToolProfile : ICloneable, INotifyPropertyChanging, INotifyPropertyChanged
    {
        #region Variables
        /// <summary>
        /// Stays 0 until the IDENTITY value is synced back after insert.
        /// </summary>
        private int _ToolProfileID;

        private string _ToolProfileName;

        /// <summary>
        /// TinyInt NOT NULL, so a position is always present and lies in 0..255.
        /// </summary>
        private byte _ToolProfilePosition;

        /// <summary>
        /// Nullable Bit column, so the flag has three states: true, false, or unset.
        /// </summary>
        private bool? _ToolProfileDefault;

        private int? _ParameterRevisionID;

        /// <summary>
        /// Non-nullable key, so a profile always carries some StateTableID; 0 means no state table
        /// is set.
        /// </summary>
        private int _StateTableID;

        private int? _ProfileParameterizationID;

        private string _Note;

        /// <summary>
        /// These EntityRefs hold the loaded or assigned parent objects that match the ID fields
        /// above.
        /// </summary>
        private EntityRef<ParameterRevision> _ParameterRevision;

        private EntityRef<ProfileParameterization> _ProfileParameterization;

        private EntityRef<StateTable> _StateTable;
        #endregion

        /// <summary>
        /// Copies name, note, default flag and position, and deep-clones the profile
        /// parameterization and state table. ToolProfileID and ParameterRevision are not copied, so
        /// the copy starts with ID 0 and no revision.
        /// </summary>
        public object Clone()
        {
            // The cloned parents go through the association setters, so each clone adds this new
            // profile to its own ToolProfile collection and copies its key into the matching ID
            // field.
            return new ToolProfile()
                   {
                       Note = Note,
                       ProfileParameterization = (ProfileParameterization)ProfileParameterization.Clone(),
                       StateTable = (StateTable)StateTable.Clone(),
                       ToolProfileDefault = ToolProfileDefault,
                       ToolProfileName = ToolProfileName,
                       ToolProfilePosition = ToolProfilePosition
                   };
        }


        /// <summary>
        /// A default EntityRef holds no entity and reports HasLoadedOrAssignedValue as false, which
        /// is what lets the ID setters run before a parent is attached.
        /// </summary>
        public ToolProfile()
        {
            _ParameterRevision = default(EntityRef<ParameterRevision>);
            _ProfileParameterization = default(EntityRef<ProfileParameterization>);
            _StateTable = default(EntityRef<StateTable>);
        }


        [Column(Storage = "_ToolProfileID",
                AutoSync = AutoSync.OnInsert,
                DbType = "Int NOT NULL IDENTITY",
                IsPrimaryKey = true,
                IsDbGenerated = true)]
        public int ToolProfileID
        {
            get
            {
                return _ToolProfileID;
            }
            set
            {
                if(_ToolProfileID != value)
                {
                    SendPropertyChanging();
                    _ToolProfileID = value;
                    SendPropertyChanged("ToolProfileID");
                }
            }
        }


        /// <summary>
        /// CanBeNull = false declares the column non-nullable in the mapping, matching the NOT NULL
        /// column type, so a name is needed before the row can be stored.
        /// </summary>
        [Column(Storage = "_ToolProfileName", DbType = "NVarChar(256) NOT NULL", CanBeNull = false)]
        public string ToolProfileName
        {
            get
            {
                return _ToolProfileName;
            }
            set
            {
                if(_ToolProfileName != value)
                {
                    SendPropertyChanging();
                    _ToolProfileName = value;
                    SendPropertyChanged("ToolProfileName");
                }
            }
        }


        [Column(Storage = "_ToolProfilePosition", DbType = "TinyInt NOT NULL")]
        public byte ToolProfilePosition
        {
            get
            {
                return _ToolProfilePosition;
            }
            set
            {
                if(_ToolProfilePosition != value)
                {
                    SendPropertyChanging();
                    _ToolProfilePosition = value;
                    SendPropertyChanged("ToolProfilePosition");
                }
            }
        }


        [Column(Storage = "_ToolProfileDefault", DbType = "Bit")]
        public bool? ToolProfileDefault
        {
            get
            {
                return _ToolProfileDefault;
            }
            set
            {
                if(_ToolProfileDefault != value)
                {
                    SendPropertyChanging();
                    _ToolProfileDefault = value;
                    SendPropertyChanged("ToolProfileDefault");
                }
            }
        }


        [Column(Storage = "_ParameterRevisionID", DbType = "Int")]
        public int? ParameterRevisionID
        {
            get
            {
                return _ParameterRevisionID;
            }
            set
            {
                if(_ParameterRevisionID != value)
                {
                    // Once the reference is set, the key may only change through it. For example,
                    // after ParameterRevision is set to a revision with ID 5, assigning 7 here
                    // throws, while assigning 5 is a no-op because the equality check runs first.
                    if(_ParameterRevision.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    SendPropertyChanging();
                    _ParameterRevisionID = value;
                    SendPropertyChanged("ParameterRevisionID");
                }
            }
        }


        [Column(Storage = "_StateTableID", DbType = "Int NOT NULL")]
        public int StateTableID
        {
            get
            {
                return _StateTableID;
            }
            set
            {
                if(_StateTableID != value)
                {
                    // The same rule applies as for ParameterRevisionID: with a StateTable loaded
                    // or assigned, a different StateTableID throws
                    // ForeignKeyReferenceAlreadyHasValueException.
                    if(_StateTable.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    SendPropertyChanging();
                    _StateTableID = value;
                    SendPropertyChanged("StateTableID");
                }
            }
        }


        [Column(Storage = "_ProfileParameterizationID", DbType = "Int")]
        public int? ProfileParameterizationID
        {
            get
            {
                return _ProfileParameterizationID;
            }
            set
            {
                if(_ProfileParameterizationID != value)
                {
                    // The same rule protects the ProfileParameterization key.
                    if(_ProfileParameterization.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    SendPropertyChanging();
                    _ProfileParameterizationID = value;
                    SendPropertyChanged("ProfileParameterizationID");
                }
            }
        }


        [Column(Storage = "_Note", DbType = "NVarChar(256)")]
        public string Note
        {
            get
            {
                return _Note;
            }
            set
            {
                if(_Note != value)
                {
                    SendPropertyChanging();
                    _Note = value;
                    SendPropertyChanged("Note");
                }
            }
        }


        [Association(Name = "ParameterRevision_ToolProfile",
                     Storage = "_ParameterRevision",
                     ThisKey = "ParameterRevisionID",
                     OtherKey = "ParameterRevisionID",
                     IsForeignKey = true)]
        public ParameterRevision ParameterRevision
        {
            get
            {
                return _ParameterRevision.Entity;
            }
            set
            {
                ParameterRevision previousValue = _ParameterRevision.Entity;
                // The setter proceeds when the parent differs, or when the ref was never loaded or
                // assigned, so even a first assignment of null runs and marks the ref as assigned.
                if(((previousValue != value) || (_ParameterRevision.HasLoadedOrAssignedValue == false)))
                {
                    SendPropertyChanging();
                    if((previousValue != null))
                    {
                        // The ref is cleared before Remove. If Remove leads back into this setter
                        // with null, the check above then finds the same value already assigned
                        // and does nothing.
                        _ParameterRevision.Entity = null;
                        previousValue.ToolProfile.Remove(this);
                    }
                    _ParameterRevision.Entity = value;
                    if((value != null))
                    {
                        // The ref already holds value when Add runs, so a call back into this
                        // setter with the same parent is likewise a no-op.
                        value.ToolProfile.Add(this);
                        // The field is written directly, not through ParameterRevisionID, because
                        // that setter would throw now that the ref has a value; no separate event
                        // is raised for the ID.
                        _ParameterRevisionID = value.ParameterRevisionID;
                    }
                    else
                    {
                        // Detaching clears the nullable key to null.
                        _ParameterRevisionID = default(Nullable<int>);
                    }
                    SendPropertyChanged("ParameterRevision");
                }
            }
        }


        [Association(Name = "ProfileParameterization_ToolProfile",
                     Storage = "_ProfileParameterization",
                     ThisKey = "ProfileParameterizationID",
                     OtherKey = "ProfileParameterizationID",
                     IsForeignKey = true)]
        public ProfileParameterization ProfileParameterization
        {
            get
            {
                return _ProfileParameterization.Entity;
            }
            set
            {
                ProfileParameterization previousValue = _ProfileParameterization.Entity;
                // This is the same reference-sync sequence as ParameterRevision, applied to the
                // ProfileParameterization association and its key.
                if(((previousValue != value) || (_ProfileParameterization.HasLoadedOrAssignedValue == false)))
                {
                    SendPropertyChanging();
                    if((previousValue != null))
                    {
                        _ProfileParameterization.Entity = null;
                        previousValue.ToolProfile.Remove(this);
                    }
                    _ProfileParameterization.Entity = value;
                    if((value != null))
                    {
                        value.ToolProfile.Add(this);
                        _ProfileParameterizationID = value.ProfileParameterizationID;
                    }
                    else
                    {
                        _ProfileParameterizationID = default(Nullable<int>);
                    }
                    SendPropertyChanged("ProfileParameterization");
                }
            }
        }


        [Association(Name = "StateTable_ToolProfile",
                     Storage = "_StateTable",
                     ThisKey = "StateTableID",
                     OtherKey = "StateTableID",
                     IsForeignKey = true)]
        public StateTable StateTable
        {
            get
            {
                return _StateTable.Entity;
            }
            set
            {
                StateTable previousValue = _StateTable.Entity;
                if(((previousValue != value) || (_StateTable.HasLoadedOrAssignedValue == false)))
                {
                    SendPropertyChanging();
                    if((previousValue != null))
                    {
                        _StateTable.Entity = null;
                        previousValue.ToolProfile.Remove(this);
                    }
                    _StateTable.Entity = value;
                    if((value != null))
                    {
                        value.ToolProfile.Add(this);
                        // Copies the state table's current key; a parent not yet inserted passes
                        // along whatever ID it holds at this point.
                        _StateTableID = value.StateTableID;
                    }
                    else
                    {
                        // StateTableID cannot be null, so detaching resets it to 0.
                        _StateTableID = default(Int32);
                    }
                    SendPropertyChanged("StateTable");
                }
            }
        }


        /// <summary>
        /// Listeners such as a DataContext learn through this event that a column or reference is
        /// about to change.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;
        
        
        /// <summary>
        /// Every ToolProfile shares one static args object with an empty property name, raised
        /// before any field or reference is modified.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if((PropertyChanging != null))
            {
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }


        /// <summary>
        /// Reports the changed member by name after the write; reference setters report the
        /// reference name, not the ID.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if((PropertyChanged != null))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }


        /// <summary>
        /// Allocated once for the type, so each change reuses it instead of creating a new argument
        /// object.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs =
            new PropertyChangingEventArgs(String.Empty);
    }
}
