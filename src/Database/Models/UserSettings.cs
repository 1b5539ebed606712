/*
 * Maps one row of the UserAdministration.UserSettings table, a unit entry made of a group, a
 * measure, a unit name and a conversion factor, to a tracked LINQ to SQL object. Setters raise
 * PropertyChanging before storing and PropertyChanged after, and only when the value actually
 * differs. The User collection gathers the users whose UserSettingsID matches this row; adding a
 * user to it sets that user's UserSettings to this object, and removing one sets it to null.
 */
namespace iPressNG2016.Desktop.Database.Models {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="UserAdministration.UserSettings")]
	public class UserSettings : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every changing event this class raises; its empty name means listeners learn
		/// only that something on the object is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _UserSettingsID;
		
		private string _UnitGroup;
		
		private string _Measure;
		
		private string _UnitName;
		
		private double _Conversion;
		
		private EntitySet<User> _User;
		
		public UserSettings()
		{
			this._User = new EntitySet<User>(new Action<User>(this.attach_User), new Action<User>(this.detach_User));
		}
		
		/// <summary>
		/// Generated by the database on insert and copied back afterwards because of
		/// AutoSync.OnInsert; before the first submit a new object reports zero.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserSettingsID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int UserSettingsID
		{
			get
			{
				return this._UserSettingsID;
			}
			set
			{
				if ((this._UserSettingsID != value))
				{
					this.SendPropertyChanging();
					this._UserSettingsID = value;
					this.SendPropertyChanged("UserSettingsID");
				}
			}
		}
		
		/// <summary>
		/// The mapping declares this column non-null, but the setter itself accepts null, so a null
		/// here is only met when the row is sent to the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitGroup", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string UnitGroup
		{
			get
			{
				return this._UnitGroup;
			}
			set
			{
				if ((this._UnitGroup != value))
				{
					this.SendPropertyChanging();
					this._UnitGroup = value;
					this.SendPropertyChanged("UnitGroup");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Measure", DbType="NVarChar(10) NOT NULL", CanBeNull=false)]
		public string Measure
		{
			get
			{
				return this._Measure;
			}
			set
			{
				if ((this._Measure != value))
				{
					this.SendPropertyChanging();
					this._Measure = value;
					this.SendPropertyChanged("Measure");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitName", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string UnitName
		{
			get
			{
				return this._UnitName;
			}
			set
			{
				if ((this._UnitName != value))
				{
					this.SendPropertyChanging();
					this._UnitName = value;
					this.SendPropertyChanged("UnitName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Conversion", DbType="Float NOT NULL")]
		public double Conversion
		{
			get
			{
				return this._Conversion;
			}
			set
			{
				// Doubles compare exactly, so 1.0 followed by 1.0000001 raises both events; NaN
				// never equals itself, so assigning NaN again still raises them every time.
				if ((this._Conversion != value))
				{
					this.SendPropertyChanging();
					this._Conversion = value;
					this.SendPropertyChanged("Conversion");
				}
			}
		}
		
		/// <summary>
		/// Users joined on UserSettingsID; each user points to one settings row, while one settings
		/// row can serve many users.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserSettings_User", Storage="_User", ThisKey="UserSettingsID", OtherKey="UserSettingsID")]
		public EntitySet<User> User
		{
			get
			{
				return this._User;
			}
			set
			{
				// Assign refills the existing set rather than swapping the object, so the attach
				// and detach callbacks remain wired.
				this._User.Assign(value);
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
		
		private void attach_User(User entity)
		{
			// Announces the change on this row before the user's reference is set to point back
			// here, so both ends of the link match.
			this.SendPropertyChanging();
			entity.UserSettings = this;
		}
		
		private void detach_User(User entity)
		{
			this.SendPropertyChanging();
			// The user loses its settings reference when it is taken out of this set.
			entity.UserSettings = null;
		}
	}
}
