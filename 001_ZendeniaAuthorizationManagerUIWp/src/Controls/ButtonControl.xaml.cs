/*
 * Defines a reusable button user control whose command, command parameter, caption text, hover
 * background and optional image are exposed as dependency properties, so callers can set or bind
 * them. Each CLR property is a thin wrapper over GetValue and SetValue. None of the properties has
 * a change or coerce callback, so a new value is simply stored and read back through the
 * dependency property system. The constructor only loads the control's markup through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace Zendenia.AuthorizationManager.UI.Wpf.Controls
{
	public partial class ButtonControl : UserControl
	{
		/// <summary>
		/// Defaults to null, so no command is attached until one is set or bound. In the metadata,
		/// false leaves animation allowed, and PropertyChanged makes two-way bindings push updates
		/// at once; every property below uses the same pattern.
		/// </summary>
		public static readonly DependencyProperty ButtonCommandProperty = DependencyProperty.Register("ButtonCommand", typeof(ICommand), typeof(ButtonControl),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, null, null, false, UpdateSourceTrigger.PropertyChanged));
		public ICommand ButtonCommand
		{
			// The as cast yields null instead of throwing when no command has been set.
			get => GetValue(ButtonCommandProperty) as ICommand;
			set => SetValue(ButtonCommandProperty, value);
		}

		/// <summary>
		/// Typed as object, so any value can be handed to the command, including null, which is the
		/// default.
		/// </summary>
		public static readonly DependencyProperty ButtonCommandParameterProperty = DependencyProperty.Register("ButtonCommandParameter", typeof(object), typeof(ButtonControl),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, null, null, false, UpdateSourceTrigger.PropertyChanged));
		public object ButtonCommandParameter
		{
			get => GetValue(ButtonCommandParameterProperty);
			set => SetValue(ButtonCommandParameterProperty, value);
		}

		public static readonly DependencyProperty ButtonTextProperty = DependencyProperty.Register("ButtonText", typeof(string), typeof(ButtonControl),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, null, null, false, UpdateSourceTrigger.PropertyChanged));
		public string ButtonText
		{
			get => GetValue(ButtonTextProperty) as string;
			set => SetValue(ButtonTextProperty, value);
		}

		/// <summary>
		/// Unless a caller overrides it, the hover background is the system InfoBrush.
		/// </summary>
		public static readonly DependencyProperty ButtonMouseOverBackgroundProperty = DependencyProperty.Register("ButtonMouseOverBackground", typeof(Brush), typeof(ButtonControl),
			new FrameworkPropertyMetadata(SystemColors.InfoBrush, FrameworkPropertyMetadataOptions.None, null, null, false, UpdateSourceTrigger.PropertyChanged));
		public Brush ButtonMouseOverBackground
		{
			get => GetValue(ButtonMouseOverBackgroundProperty) as Brush;
			set => SetValue(ButtonMouseOverBackgroundProperty, value);
		}

		public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.Register("ImageSource", typeof(ImageSource), typeof(ButtonControl),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, null, null, false, UpdateSourceTrigger.PropertyChanged));
		public ImageSource ImageSource
		{
			get => GetValue(ImageSourceProperty) as ImageSource;
			set => SetValue(ImageSourceProperty, value);
		}

		/// <summary>
		/// ImageHeight and ImageWidth both default to 24.0. The direct double casts in their
		/// getters cannot fail, because WPF rejects values that are not of the registered double
		/// type.
		/// </summary>
		public static readonly DependencyProperty ImageHeightProperty = DependencyProperty.Register("ImageHeight", typeof(double), typeof(ButtonControl),
			new FrameworkPropertyMetadata(24.0, FrameworkPropertyMetadataOptions.None, null, null, false, UpdateSourceTrigger.PropertyChanged));
		public double ImageHeight
		{
			get => (double)GetValue(ImageHeightProperty);
			set => SetValue(ImageHeightProperty, value);
		}

		public static readonly DependencyProperty ImageWidthProperty = DependencyProperty.Register("ImageWidth", typeof(double), typeof(ButtonControl),
			new FrameworkPropertyMetadata(24.0, FrameworkPropertyMetadataOptions.None, null, null, false, UpdateSourceTrigger.PropertyChanged));
		public double ImageWidth
		{
			get => (double)GetValue(ImageWidthProperty);
			set => SetValue(ImageWidthProperty, value);
		}

		/// <summary>
		/// Defaults to a zero Thickness, which is no margin on any side.
		/// </summary>
		public static readonly DependencyProperty ImageMarginProperty = DependencyProperty.Register("ImageMargin", typeof(Thickness), typeof(ButtonControl),
			new FrameworkPropertyMetadata(new Thickness(0), FrameworkPropertyMetadataOptions.None, null, null, false, UpdateSourceTrigger.PropertyChanged));
		public Thickness ImageMargin
		{
			get => (Thickness)GetValue(ImageMarginProperty);
			set => SetValue(ImageMarginProperty, value);
		}

		public ButtonControl()
		{
			InitializeComponent();
		}
	}
}
