using System;
using System.Windows;
using System.Windows.Controls;

namespace Zendenia.UI.Wpf.Controls
{
	/// <summary>
	/// Interaction logic for BusyIndicatorControl.xaml 
	/// </summary>
	public partial class BusyIndicatorControl : UserControl
	{
		#region Fields

		/// <summary>Represents the dependency property that backs the <see cref="HeaderCaption"/> property.</summary>
		public static readonly DependencyProperty HeaderCaptionProperty = DependencyProperty.Register(nameof(HeaderCaption), typeof(Object), typeof(BusyIndicatorControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, OnHeaderCaptionPropertyChanged, null, false, System.Windows.Data.UpdateSourceTrigger.PropertyChanged));

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the text that is displayed in the header.
		/// </summary>
		/// <returns>
		/// The text that is displayed in the header.
		/// </returns>
		public Object HeaderCaption
		{
			get { return (Object)GetValue(HeaderCaptionProperty); }
			// Bindings and XAML set the value through the dependency property, not through this
			// setter, so any extra logic here would be skipped.
			set { SetValue(HeaderCaptionProperty, value); }
		}

		#endregion

		#region Constructors

		/// <summary>Initializes a new instance of the BusyIndicatorControl class.</summary>
		public BusyIndicatorControl()
		{
			// This loads the XAML, so named elements are null until it has run.
			this.InitializeComponent();
		}

		#endregion

		#region Methods

		/// <summary>
		/// WPF calls this after every effective change of HeaderCaption, including a change back to
		/// null. It is static, so reach the instance by casting d to BusyIndicatorControl.
		/// </summary>
		private static void OnHeaderCaptionPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
		}

		#endregion
	}
}
