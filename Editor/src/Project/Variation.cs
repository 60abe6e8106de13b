/*
 * Holds a trimmed name along with two cased forms derived from it, and notifies listeners when the
 * name is replaced. When the name is longer than one character, only its first character changes
 * case. An empty name reads as "Not defined" through Normal, Lowercase, Uppercase and ToString.
 */
using System;
using System.ComponentModel;

namespace Editor.Project
{
	/// <summary>
	/// Represents a use case variation.
	/// </summary>
	public sealed class Variation : INotifyPropertyChanged, ICloneable<Variation>
	{
		// fields:
		private string normal;
		private string lowercase;
		private string uppercase;

		// constructors:
		public Variation(string normal)
		{
			// Trimming happens before the cased forms are derived, so "  order " yields "order",
			// "order" and "Order"; a null argument throws at Trim.
			this.normal = normal.Trim();
			// A one-character name is cased whole, so "a" gives "a" and "A", and an empty name
			// stays empty in both forms.
			if (this.normal.Length > 1)
			{
				lowercase = char.ToLower(this.normal[0]).ToString() + this.normal.Substring(1);
				uppercase = char.ToUpper(this.normal[0]).ToString() + this.normal.Substring(1);
			}
			else
			{
				lowercase = this.normal.ToLower();
				uppercase = this.normal.ToUpper();
			}
		}

		/// <summary>
		/// Used only by Clone; it copies the three strings as they are, and the clone starts with
		/// no PropertyChanged subscribers.
		/// </summary>
		private Variation(string normal, string lowercase, string uppercase)
		{
			this.normal = normal;
			this.lowercase = lowercase;
			this.uppercase = uppercase;
		}

		// properties:
		public bool Defined
		{
			get
			{
				if (normal == string.Empty)
					return false;
				return true;
			}
		}

		public string Normal
		{
			get
			{
				if (normal == string.Empty)
					return "Not defined";
				return normal;
			}
			set
			{
				normal = value.Trim();
				if (normal.Length > 1)
				{
					lowercase = char.ToLower(normal[0]).ToString() + normal.Substring(1);
					uppercase = char.ToUpper(normal[0]).ToString() + normal.Substring(1);
				}
				else
				{
					lowercase = normal.ToLower();
					uppercase = normal.ToUpper();
				}

				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("Normal"));
			}
		}

		public string Lowercase
		{
			get
			{
				if (normal == string.Empty)
					return "Not defined";
				return lowercase;
			}
		}

		public string Uppercase
		{
			get
			{
				if (normal == string.Empty)
					return "Not defined";
				return uppercase;
			}
		}

		// events:
		public event PropertyChangedEventHandler PropertyChanged;

		// methods:
		public Variation Clone()
		{
			return new Variation(normal, lowercase, uppercase);
		}

		public override string ToString()
		{
			if (normal == string.Empty)
				return "Not defined";
			return normal;
		}
	}
}
