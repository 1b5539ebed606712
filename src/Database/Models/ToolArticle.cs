/*
 * Maps one row of the Tool.ToolArticle table for LINQ to SQL. Its column properties raise
 * PropertyChanging and PropertyChanged only when a value really changes. The article is the parent
 * in a one-to-many link to ToolCategory rows that share its ToolArticleID. The set's attach and
 * detach callbacks set or clear each category's ToolArticle reference as entities are added or
 * removed.
 */
#pragma warning disable 1591

namespace iPressNG2016.Desktop.Database.Models
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Tool.ToolArticle")]
	public class ToolArticle : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared event-argument instance with an empty property name serves every
		/// PropertyChanging event of this class.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ToolArticleID;
		
		private string _SapMaterialNumberName;
		
		private string _TptToolArticleNumber;
		
		private string _TptToolArticleName;
		
		private string _Note;
		
		private EntitySet<ToolCategory> _ToolCategory;

		public ToolArticle()
		{
			// Wires the set so that adding a ToolCategory calls attach_ToolCategory and removing
			// one calls detach_ToolCategory.
			this._ToolCategory = new EntitySet<ToolCategory>(new Action<ToolCategory>(this.attach_ToolCategory), new Action<ToolCategory>(this.detach_ToolCategory));
		}
		
		/// <summary>
		/// The database assigns this identity on insert, and AutoSync.OnInsert copies it back into
		/// _ToolArticleID.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ToolArticleID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ToolArticleID
		{
			get
			{
				return _ToolArticleID;
			}
			set
			{
				if ((_ToolArticleID != value))
				{
					this.SendPropertyChanging();
					this._ToolArticleID = value;
					this.SendPropertyChanged("ToolArticleID");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false and NOT NULL mark the column as required, but the setter itself accepts
		/// null without a check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SapMaterialNumberName", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
		public string SapMaterialNumberName
		{
			get
			{
				return this._SapMaterialNumberName;
			}
			set
			{
				if ((this._SapMaterialNumberName != value))
				{
					this.SendPropertyChanging();
					this._SapMaterialNumberName = value;
					this.SendPropertyChanged("SapMaterialNumberName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TptToolArticleNumber", DbType="NVarChar(50)")]
		public string TptToolArticleNumber
		{
			get
			{
				return this._TptToolArticleNumber;
			}
			set
			{
				if ((this._TptToolArticleNumber != value))
				{
					this.SendPropertyChanging();
					this._TptToolArticleNumber = value;
					this.SendPropertyChanged("TptToolArticleNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TptToolArticleName", DbType="NVarChar(50)")]
		public string TptToolArticleName
		{
			get
			{
				return this._TptToolArticleName;
			}
			set
			{
				if ((this._TptToolArticleName != value))
				{
					this.SendPropertyChanging();
					this._TptToolArticleName = value;
					this.SendPropertyChanged("TptToolArticleName");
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
					this.SendPropertyChanging();
					this._Note = value;
					this.SendPropertyChanged("Note");
				}
			}
		}
		
		/// <summary>
		/// ToolCategory rows whose ToolArticleID equals this article's ToolArticleID. This side
		/// holds no foreign key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ToolArticle_ToolCategory", Storage="_ToolCategory", ThisKey="ToolArticleID", OtherKey="ToolArticleID")]
		public EntitySet<ToolCategory> ToolCategory
		{
			get
			{
				return this._ToolCategory;
			}
			set
			{
				// Replaces the contents of the existing set rather than the set object, so the
				// callbacks wired in the constructor stay in place.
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
		/// Raises PropertyChanging on the article, then sets the added category's ToolArticle
		/// reference to this article.
		/// </summary>
		private void attach_ToolCategory(ToolCategory entity)
		{
			this.SendPropertyChanging();
			entity.ToolArticle = this;
		}
		
		/// <summary>
		/// Raises PropertyChanging on the article, then clears the removed category's ToolArticle
		/// reference.
		/// </summary>
		private void detach_ToolCategory(ToolCategory entity)
		{
			this.SendPropertyChanging();
			entity.ToolArticle = null;
		}
	}
}
#pragma warning restore 1591
