/*
 * Wraps one editable value with fixed lower and upper bounds, an optional maximum length and a
 * display name. It raises PropertyChanged when Value or AttributeName is set, so listeners such as
 * data bindings can refresh. The bounds are only stored; nothing here checks Value against them.
 */
using System.ComponentModel;

namespace iPressNG2016.Desktop.Database.Models
{
	public class ZenmebexAttribute<T> : INotifyPropertyChanged
	{
		private T _value;
		private string _attributeName = "";

		public ZenmebexAttribute(T valueMin, T valueMax, int? maxLength = null, string attributeName = null)
		{
			ValueMin = valueMin;
			ValueMax = valueMax;
			MaxLength = maxLength;
			AttributeName = attributeName;
		}


		public T Value
		{
			get { return _value; }
			set
			{
				// The event is raised on every assignment, even when the new value equals the old
				// one.
				_value = value;
				OnPropertyChanged("Value");
			}
		}

		public T ValueMin { get; private set; }

		public T ValueMax { get; private set; }

		public int? MaxLength { get; private set; }


		public string AttributeName
		{
			get { return _attributeName; }
			set
			{
				_attributeName = value;
				OnPropertyChanged("AttributeName");
			}
		}

		#region Events

		public event PropertyChangedEventHandler PropertyChanged;

		public void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#endregion
	}
}
