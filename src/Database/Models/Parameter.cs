/*
 * Maps one row of the Parameter.Parameter table for LINQ to SQL and raises change notifications so
 * a DataContext can track edits. Every column setter follows the same sequence: skip if the value
 * is unchanged, call the partial Changing hook, raise PropertyChanging, store the value, raise
 * PropertyChanged, then call the partial Changed hook. Both child collections are EntitySets whose
 * attach and detach callbacks set or clear the child's back-reference, which keeps the two sides
 * of each association in step. Clone deep-copies the revisions, and GetParameterRevisions returns
 * a filtered, sorted snapshot of them.
 */
#pragma warning disable 1591

namespace iPressNG2016.Desktop.Database.Models
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Parameter.Parameter")]
	public partial class Parameter : ICloneable, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every PropertyChanging raise; it carries no property name, so listeners learn
		/// only that something on this object is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ParameterID;
		
		private string _ParameterSAPID;
		
		private string _Note;
		
		private EntitySet<iPressNG2016.Desktop.Database.Models.ParameterRevision> _ParameterRevision;
		
		private EntitySet<iPressNG2016.Desktop.Database.Models.ToolCategory> _ToolCategory;

    #region Extensibility Method Declarations
    partial void OnCreated();
    partial void OnParameterIDChanging(int value);
    partial void OnParameterIDChanged();
    partial void OnParameterSAPIDChanging(string value);
    partial void OnParameterSAPIDChanged();
    partial void OnNoteChanging(string value);
    partial void OnNoteChanged();
    #endregion
	
	/// <summary>
	/// Builds an unsaved copy. ParameterID stays 0 so an insert receives a new identity, and
	/// ToolCategory links are not copied. Each cloned revision is added to the clone's set; the
	/// attach callback then points the copy's Parameter at the clone, which overwrites the copied
	/// ParameterID with the clone's 0.
	/// </summary>
	public object Clone() {
		iPressNG2016.Desktop.Database.Models.Parameter clone = new iPressNG2016.Desktop.Database.Models.Parameter() { Note = Note, ParameterSAPID = ParameterSAPID };
		// The count comes from a list snapshot of the set on each pass, while each element is read
		// by index from the set itself.
		for (int i = 0; i < this.ParameterRevision.ToList().Count; i++)
		{
			clone.ParameterRevision.Add((iPressNG2016.Desktop.Database.Models.ParameterRevision)this.ParameterRevision[i].Clone());
		}
		return clone;
	}
	
	/// <summary>
	/// Returns null if ParameterSAPID has not been set yet.
	/// </summary>
	public override string ToString()
	{
		return ParameterSAPID;
	}
		
	public System.Collections.Generic.List<iPressNG2016.Desktop.Database.Models.ParameterRevision> GetParameterRevisions {
			get {
				// Keeps only revisions with no ToolID that are flagged IsDefault, highest revision
				// number first. For example, such revisions numbered 1, 3, 2 come back as 3, 2, 1.
				// A new list is built on every read, so changing it leaves the set untouched.
				return this.ParameterRevision.Where(y=>!y.ToolID.HasValue).Where(x => x.IsDefault).OrderByDescending(x => x.ParameterRevision1).ToList();
			}
		}
	
		public Parameter()
		{
			// The callbacks run when an item is added to or removed from the set and keep that
			// child's Parameter reference matching its membership.
			this._ParameterRevision = new EntitySet<ParameterRevision>(new Action<iPressNG2016.Desktop.Database.Models.ParameterRevision>(this.attach_ParameterRevision), new Action<iPressNG2016.Desktop.Database.Models.ParameterRevision>(this.detach_ParameterRevision));
			this._ToolCategory = new EntitySet<iPressNG2016.Desktop.Database.Models.ToolCategory>(new Action<iPressNG2016.Desktop.Database.Models.ToolCategory>(this.attach_ToolCategory), new Action<iPressNG2016.Desktop.Database.Models.ToolCategory>(this.detach_ToolCategory));
			// Runs last, so a partial implementation sees both sets already created.
			OnCreated();
		}
		
		/// <summary>
		/// Identity key: the database assigns it on insert and AutoSync.OnInsert copies it back
		/// into this object.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParameterID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ParameterID
		{
			get
			{
				return this._ParameterID;
			}
			set
			{
				// The equality check keeps a repeated assignment from raising events or marking
				// the entity as modified.
				if ((this._ParameterID != value))
				{
					this.OnParameterIDChanging(value);
					// PropertyChanging must fire before the field is written so a tracking context
					// can capture the original value.
					this.SendPropertyChanging();
					this._ParameterID = value;
					this.SendPropertyChanged("ParameterID");
					this.OnParameterIDChanged();
				}
			}
		}
		
		/// <summary>
		/// The setter checks neither null nor length; the column rejects null and holds at most 50
		/// characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParameterSAPID", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string ParameterSAPID
		{
			get
			{
				return this._ParameterSAPID;
			}
			set
			{
				if ((this._ParameterSAPID != value))
				{
					this.OnParameterSAPIDChanging(value);
					this.SendPropertyChanging();
					this._ParameterSAPID = value;
					this.SendPropertyChanged("ParameterSAPID");
					this.OnParameterSAPIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Note", DbType="NVarChar(256)")]
		public string Note
		{
			get
			{
				return this._Note;
			}
			set
			{
				if ((this._Note != value))
				{
					this.OnNoteChanging(value);
					this.SendPropertyChanging();
					this._Note = value;
					this.SendPropertyChanged("Note");
					this.OnNoteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Parameter_ParameterRevision", Storage="_ParameterRevision", ThisKey="ParameterID", OtherKey="ParameterID")]
		public EntitySet<iPressNG2016.Desktop.Database.Models.ParameterRevision> ParameterRevision
		{
			get
			{
				return this._ParameterRevision;
			}
			set
			{
				// Assign keeps the same set instance and its callbacks, and replaces only its
				// contents.
				this._ParameterRevision.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Parameter_ToolCategory", Storage="_ToolCategory", ThisKey="ParameterID", OtherKey="ParameterID")]
		public EntitySet<iPressNG2016.Desktop.Database.Models.ToolCategory> ToolCategory
		{
			get
			{
				return this._ToolCategory;
			}
			set
			{
				this._ToolCategory.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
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
		
		/// <summary>
		/// Routes through the detach callback. Clearing the revision's Parameter makes that setter
		/// remove the revision from this set and reset its ParameterID to 0.
		/// </summary>
		public void DetachParameterRevision(iPressNG2016.Desktop.Database.Models.ParameterRevision revision2Detach)
		{
			this.detach_ParameterRevision(revision2Detach);
		}
		
		private void attach_ParameterRevision(iPressNG2016.Desktop.Database.Models.ParameterRevision entity)
		{
			// Notifies before the child changes so the association edit is tracked.
			this.SendPropertyChanging();
			// The child's Parameter setter copies this ParameterID into the child.
			entity.Parameter = this;
		}
		
		private void detach_ParameterRevision(iPressNG2016.Desktop.Database.Models.ParameterRevision entity)
		{
			this.SendPropertyChanging();
			entity.Parameter = null;
		}
		
		private void attach_ToolCategory(iPressNG2016.Desktop.Database.Models.ToolCategory entity)
		{
			this.SendPropertyChanging();
			entity.Parameter = this;
		}
		
		private void detach_ToolCategory(iPressNG2016.Desktop.Database.Models.ToolCategory entity)
		{
			this.SendPropertyChanging();
			entity.Parameter = null;
		}
	}
}
#pragma warning restore 1591
