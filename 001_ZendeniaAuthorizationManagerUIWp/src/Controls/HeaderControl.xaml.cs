/*
 * Provides a header user control whose caption content and horizontal content alignment are
 * dependency properties that callers set or bind. The constructor only loads the control's markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zendenia.AuthorizationManager.UI.Wpf.Controls
{
	public partial class HeaderControl : UserControl
	{
		/// <summary>
		/// Typed as object, so the caption can be a string or any other content. It defaults to
		/// null.
		/// </summary>
		public static readonly DependencyProperty HeaderCaptionProperty = DependencyProperty.Register("HeaderCaption", typeof(object), typeof(HeaderControl),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, OnHeaderCaptionPropertyChanged, null, false, System.Windows.Data.UpdateSourceTrigger.PropertyChanged));
		public object HeaderCaption
		{
			get => GetValue(HeaderCaptionProperty);
			set => SetValue(HeaderCaptionProperty, value);
		}
		/// <summary>
		/// Registered as the caption's change callback, but it takes no action, so a change does
		/// nothing beyond normal property notification.
		/// </summary>
		private static void OnHeaderCaptionPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

		/// <summary>
		/// Defaults to HorizontalAlignment.Stretch when no value is supplied. Its change callback
		/// below is likewise empty.
		/// </summary>
		public static readonly DependencyProperty HeaderHorizontalContentAlignmentProperty = DependencyProperty.Register("HeaderHorizontalContentAlignment", typeof(HorizontalAlignment), typeof(HeaderControl),
			new FrameworkPropertyMetadata(HorizontalAlignment.Stretch, FrameworkPropertyMetadataOptions.None, OnHeaderHorizontalContentAlignmentPropertyChanged, null, false, System.Windows.Data.UpdateSourceTrigger.PropertyChanged));
		public HorizontalAlignment HeaderHorizontalContentAlignment
		{
			get => (HorizontalAlignment)GetValue(HeaderHorizontalContentAlignmentProperty);
			set => SetValue(HeaderHorizontalContentAlignmentProperty, value);
		}
		private static void OnHeaderHorizontalContentAlignmentPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
		}

		public HeaderControl()
		{
			InitializeComponent();
		}
	}
}
