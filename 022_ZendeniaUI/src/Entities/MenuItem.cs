/*
 * Describes one menu entry by identifier, display name and two image strings, and raises change
 * notifications only when a setter changes a field. Every setter passes its value through
 * ValidationManager.GetValidString before comparing. ToString yields Name, so the entry displays
 * by its name.
 */
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.Serialization;
using Zendenia.UI.Serialization;

namespace Zendenia.UI.Entities
{
	/// <summary>
	/// Represents a menu item.
	/// </summary>
	/// <remarks>
	/// The MenuItem class represents a menu item.
	/// </remarks>
	public sealed class MenuItem : BusinessBase
	{
		#region Fields

		/// <summary>
		/// Unlike the other fields, Id has no initializer and is null until first set.
		/// </summary>
		private string _Id;
		private string _Name = string.Empty;
		private string _Image1 = string.Empty;
		private string _Image2 = string.Empty;

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the identity.
		/// </summary>
		/// <value>The identity.</value
		/// <remarks>
		/// The Id property gets or sets the identity.
		/// </remarks>
		public string Id
		{
			get
			{
				return _Id;
			}
			set
			{
				// The value is validated first, and both the comparison and the stored field use
				// the validated result.
				value = ValidationManager.GetValidString(value);
				if (_Id == value)
					return;
				_Id = value;
				OnPropertyChanged(nameof(Id));
			}
		}

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>The name.</value>
		/// <remarks>
		/// The Name property gets or sets the name.
		/// </remarks>
		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				value = ValidationManager.GetValidString(value);
				if (_Name == value)
					return;
				_Name = value;
				OnPropertyChanged(nameof(Name));
			}
		}

		/// <summary>
		/// Gets or sets the image1.
		/// </summary>
		/// <value>The image1.</value
		/// <remarks>
		/// The Image1 property gets or sets the image1.
		/// </remarks>
		public string Image1
		{
			get
			{
				return _Image1;
			}
			set
			{
				value = ValidationManager.GetValidString(value);
				if (_Image1 == value)
					return;
				_Image1 = value;
				OnPropertyChanged(nameof(Image1));
			}
		}

		/// <summary>
		/// Gets or sets the image2.
		/// </summary>
		/// <value>The image2.</value
		/// <remarks>
		/// The Image2 property gets or sets the image2.
		/// </remarks>
		public string Image2
		{
			get
			{
				return _Image2;
			}
			set
			{
				value = ValidationManager.GetValidString(value);
				if (_Image2 == value)
					return;
				_Image2 = value;
				OnPropertyChanged(nameof(Image2));
			}
		}
		#endregion

		#region Methods

		/// <summary>Returns a string that represents the current object.</summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			// Returns Name rather than Id, so two entries with the same name print alike.
			return Name;
		}

		#endregion
	}
}
