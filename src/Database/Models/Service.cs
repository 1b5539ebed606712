/*
 * Maps one row of the Tool.Service table to an object that LINQ to SQL can read, insert and
 * change-track. Each column property keeps its value in a private field. A setter raises
 * PropertyChanging before a real change and PropertyChanged after it, and assigning the current
 * value raises nothing. The row refers to its parent Tool through ToolID. The Tool property keeps
 * that key, the loaded reference and the Tool's Service collection in step, working with the
 * attach and detach callbacks on Tool.
 */
#pragma warning disable 1591

namespace iPressNG2016.Desktop.Database.Models
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Tool.Service")]
	public class Service : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging event, so
		/// handlers learn only that this object is about to change, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ServiceID;
		
		private int _ToolID;
		
		private int _ServiceToolTotalCounter;
		
		private System.DateTime _ServiceDate;
		
		private string _Note;
		
		private EntityRef<Tool> _Tool;

		public Service()
		{
			// An unassigned reference: HasLoadedOrAssignedValue stays false until the Tool is set
			// through the property or loaded, and the ToolID setter tests exactly that.
			this._Tool = default(EntityRef<Tool>);
		}
		
		/// <summary>
		/// The database generates the identity value on insert, and AutoSync.OnInsert copies it
		/// back into _ServiceID afterwards.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ServiceID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ServiceID
		{
			get
			{
				return _ServiceID;
			}
			set
			{
				if ((_ServiceID != value))
				{
					this.SendPropertyChanging();
					this._ServiceID = value;
					this.SendPropertyChanged("ServiceID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ToolID", DbType="Int NOT NULL")]
		public int ToolID
		{
			get
			{
				return this._ToolID;
			}
			set
			{
				if ((this._ToolID != value))
				{
					// Once the Tool reference is loaded or assigned, the key may change only
					// through the Tool property. Setting it here then throws, so the key and the
					// reference cannot disagree.
					if (this._Tool.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ToolID = value;
					this.SendPropertyChanged("ToolID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ServiceToolTotalCounter", DbType="Int NOT NULL")]
		public int ServiceToolTotalCounter
		{
			get
			{
				return this._ServiceToolTotalCounter;
			}
			set
			{
				if ((this._ServiceToolTotalCounter != value))
				{
					this.SendPropertyChanging();
					this._ServiceToolTotalCounter = value;
					this.SendPropertyChanged("ServiceToolTotalCounter");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ServiceDate", DbType="DateTime NOT NULL")]
		public System.DateTime ServiceDate
		{
			get
			{
				return this._ServiceDate;
			}
			set
			{
				if ((this._ServiceDate != value))
				{
					this.SendPropertyChanging();
					this._ServiceDate = value;
					this.SendPropertyChanged("ServiceDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Note", DbType="NVarChar(512)")]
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
					this.SendPropertyChanging();
					this._Note = value;
					this.SendPropertyChanged("Note");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Tool_Service", Storage="_Tool", ThisKey="ToolID", OtherKey="ToolID", IsForeignKey=true)]
		public Tool Tool
		{
			get
			{
				return this._Tool.Entity;
			}
			set
			{
				Tool previousValue = this._Tool.Entity;
				// Also runs when the reference was never set. Assigning null to a new Service
				// therefore marks the reference as assigned and sets _ToolID to 0, and from then
				// on ToolID can no longer be set directly.
				if (((previousValue != value) 
							|| (this._Tool.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before Remove, because Remove reaches detach_Service, which sets
						// this Tool to null. The nested call then finds null already assigned and
						// does nothing.
						this._Tool.Entity = null;
						previousValue.Service.Remove(this);
					}
					// Set before Add, because Add calls back through attach_Service into this
					// setter, and the nested call sees the same Tool already assigned and stops.
					// Example: assigning a Tool whose ToolID is 7 to a new Service adds the
					// Service to that Tool's set and leaves _ToolID at 7. Only "Tool" is
					// announced, not "ToolID".
					this._Tool.Entity = value;
					if ((value != null))
					{
						value.Service.Add(this);
						this._ToolID = value.ToolID;
					}
					else
					{
						this._ToolID = default(int);
					}
					this.SendPropertyChanged("Tool");
				}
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
	}
}
#pragma warning restore 1591
