using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using Zendenia;
using Zendenia.Reflection;

namespace Zendenia.UI.Wpf
{
	/// <summary>
	/// Provids the opertions required to manage a control.
	/// </summary>
    public static class ControlManager
    {
        #region Public Methods
        #region CopyToClipboard
        /// <summary>
        /// Copies the image of a visual element to the clipboard
        /// </summary>
        /// <param name="item">Visual element</param>
        /// <param name="background">Background brush</param>
        public static void CopyToClipboard(FrameworkElement item, Brush background)
        {
            if (item == null)
                return;
            // Actual sizes are truncated to whole pixels, so 120.7 × 40.2 gives 120 × 40; an
            // element that has not been laid out has size 0.
            CopyToClipboard(item, (int)item.ActualWidth, (int)item.ActualHeight, background);
        }
        /// <summary>
        /// Copies the image of a visual element in a specific size to the clipboard
        /// </summary>
        /// <param name="item">Visual element</param>
        /// <param name="width">Image with in pixels</param>
        /// <param name="height">Image height in pixels</param>
        /// <param name="background">Background brush</param>
        public static void CopyToClipboard(Visual item, int width, int height, Brush background)
        {
            RenderTargetBitmap bmp;

            bmp = GetBitmapSource(item, width, height, background);
            // GetBitmapSource returns null only for a null item; in that case the clipboard is
            // left unchanged.
            if (bmp != null)
                Clipboard.SetImage(bmp);
        }
        #endregion
        #region FindParentControl
        /// <summary>
        /// Finds a parent control of a specific type from a child object
        /// </summary>
        /// <typeparam name="T">Type of parent control to find</typeparam>
        /// <param name="child">Child object</param>
        public static T FindParentControl<T>(DependencyObject child) where T : DependencyObject
        {
            DependencyObject parentObject;
            T parent;

            if (child == null)
                return null;
            parentObject = null;
			// Parent lookup order for visuals is the ContentControl logical Parent, then the
			// visual parent, then the logical parent. Non-visual objects such as content elements
			// only have a logical parent.
			if (child is Visual || child is System.Windows.Media.Media3D.Visual3D)
			{
				var content = child as System.Windows.Controls.ContentControl;
				if (content != null)
				{
					parentObject = content.Parent;
				}
				if (parentObject == null)
				{
					parentObject = VisualTreeHelper.GetParent(child);
				}
				if (parentObject == null)
				{
					parentObject = LogicalTreeHelper.GetParent(child);
				}
			}
			else
			{
				parentObject = LogicalTreeHelper.GetParent(child);
			}
            //We've reached the end of the tree
            if (parentObject == null)
                return null;
            // check if the parent matches the type we're looking for
            parent = parentObject as T;
            // The search starts from the parent, so the child itself is never returned even if it
            // matches T.
            if (parent != null)
                return parent;
            else
                //use recursion to proceed with next level
                return FindParentControl<T>(parentObject);
        }
        /// <summary>
        /// Finds a parent control of a specific type from a child object
        /// </summary>
        /// <typeparam name="T">Type of parent control to find</typeparam>
        /// <param name="reference">A reference object used to identify the owner of the point</param>
        /// <param name="point">A point to evaluate</param>
        public static T FindParentControl<T>(UIElement reference, Point point) where T : DependencyObject
        {
            DependencyObject item;

            if (reference == null)
                return null;
            // InputHitTest returns the topmost element at the point relative to reference, and
            // that element is checked before its ancestors.
            item = reference.InputHitTest(point) as DependencyObject;
            if (item == null)
                return null;
            if (item is T)
                return (T)item;
            else
                return FindParentControl<T>(item);
        }
        #endregion
        #region GetBitmapEncoder
        /// <summary>
        /// Gets a bitmap encoder for a visual element
        /// </summary>
        /// <param name="imageType">Image file type</param>
        /// <param name="item">Visual element</param>
        /// <param name="background">Background brush</param>
        public static BitmapEncoder GetBitmapEncoder(ImageType imageType, FrameworkElement item, Brush background)
        {
            if (item == null)
                return null;
            return GetBitmapEncoder(imageType, item, (int)item.ActualWidth, (int)item.ActualHeight, background);
        }
        /// <summary>
        /// Gets a bitmap encoder for a visual element within a specific size
        /// </summary>
        /// <param name="imageType">Image file type</param>
        /// <param name="item">Visual element</param>
        /// <param name="width">Image with in pixels</param>
        /// <param name="height">Image height in pixels</param>
        /// <param name="background">Background brush</param>
        public static BitmapEncoder GetBitmapEncoder(ImageType imageType, Visual item, int width, int height, Brush background)
        {
            RenderTargetBitmap bmp;
            BitmapEncoder encoder;

            if (item == null)
                return null;
            bmp = GetBitmapSource(item, width, height, background);
            encoder = GetBitmapEncoder(imageType);
            // BitmapFrame.Create throws on a null source, but bmp is non-null here because item
            // was already checked.
            encoder.Frames.Add(BitmapFrame.Create(bmp));
            return encoder;
        }
        private static BitmapEncoder GetBitmapEncoder(ImageType imageType)
        {
            switch (imageType)
            {
                case ImageType.Bmp:
                    return new BmpBitmapEncoder();
                case ImageType.Png:
                    return new PngBitmapEncoder();
                case ImageType.Jpeg:
                    // Quality 100 is the highest JPEG quality, giving the largest files.
                    return new JpegBitmapEncoder() { QualityLevel = 100 };
                case ImageType.Tiff:
                    return new TiffBitmapEncoder();
                case ImageType.Wmp:
                    return new WmpBitmapEncoder();
                default:
                    throw new ArgumentException("Unknown image type");
            }
        }
        #endregion
        #region GetBitmapSource
        /// <summary>
        /// Gets a render target bitmap object representing the visual element
        /// </summary>
        /// <param name="item">Visual element</param>
        /// <param name="background">Background brush</param>
        public static RenderTargetBitmap GetBitmapSource(FrameworkElement item, Brush background)
        {
            if (item == null)
                return null;
            return GetBitmapSource(item, (int)item.ActualWidth, (int)item.ActualHeight, background);
        }
        /// <summary>
        /// Gets a render target bitmap object representing the visual element within a specific size
        /// </summary>
        /// <param name="item">Visual element</param>
        /// <param name="width">Image with in pixels</param>
        /// <param name="height">Image height in pixels</param>
        /// <param name="background">Background brush</param>
        public static RenderTargetBitmap GetBitmapSource(Visual item, int width, int height, Brush background)
        {
            RenderTargetBitmap result;
            Rectangle rectangle;
            Size size;
            // At 96 DPI one device-independent unit is one pixel, so width and height are used as
            // both pixel size and layout size.
            var dpiX = 96d;
            var dpiY = 96d;
            // Pbgra32 is the pixel format RenderTargetBitmap accepts, and it keeps transparency
            // when there is no background.
            var pixelFormat = PixelFormats.Pbgra32;

            if (item == null)
                return null;
            result = new RenderTargetBitmap(width, height, dpiX, dpiY, pixelFormat);
            if (background != null)
            {
                // The rectangle is measured and arranged before rendering, because an element with
                // no layout renders nothing.
                rectangle = new Rectangle() 
                {
                    Width = width, 
                    Height = height,
                    Fill = background
                };
                size = new Size(width, height);
                rectangle.Measure(size);
                rectangle.Arrange(new Rect(size));
                result.Render(rectangle);
            }
            // Rendering is additive, so the item is drawn over the background painted earlier.
            result.Render(item);
            return result;
        }
        #endregion
        #region GetImage
        /// <summary>
        /// Gets an image object from a visual element
        /// </summary>
        /// <param name="imageType">Image file type</param>
        /// <param name="item">Visual element</param>
        /// <param name="background">Background brush</param>
        public static System.Drawing.Image GetImage(ImageType imageType, FrameworkElement item, Brush background)
        {
            if (item == null)
                return null;
            return GetImage(imageType, item, (int)item.ActualWidth, (int)item.ActualHeight, background);
        }
        /// <summary>
        /// Gets an image object from a visual element within a specific size
        /// </summary>
        /// <param name="imageType">Image file type</param>
        /// <param name="item">Visual element</param>
        /// <param name="width">Image with in pixels</param>
        /// <param name="height">Image height in pixels</param>
        /// <param name="background">Background brush</param>
        public static System.Drawing.Image GetImage(ImageType imageType, Visual item, int width, int height, Brush background)
        {
            BitmapEncoder encoder;

            encoder = GetBitmapEncoder(imageType, item, width, height, background);
            if (encoder == null)
                return null;
            // The stream is left open, since the Image reads from it for as long as it is in use.
            var ms = new System.IO.MemoryStream();
            encoder.Save(ms);
            return System.Drawing.Image.FromStream(ms);
        }
        #endregion
        /// <summary>
        /// Gets the focused binding expression for a text box
        /// </summary>
        public static BindingExpression GetFocusedBinding()
        {
            // Only a focused TextBox is handled; any other focused element gives null.
            var control = Keyboard.FocusedElement as TextBox;

            if (control != null)
                return control.GetBindingExpression(TextBox.TextProperty);
            return null;
        }
        /// <summary>
        /// Sets the current culture to an element
        /// </summary>
        /// <param name="item">Visual element</param>
		public static void SetLanguage(FrameworkElement item)
		{
			SetLanguage(item, CultureInfo.CurrentCulture);
		}
        /// <summary>
        /// Sets a culture to an element
        /// </summary>
        /// <param name="item">Visual element</param>
        /// <param name="culture">Culture to set</param>
        public static void SetLanguage(FrameworkElement item, CultureInfo culture)
        {
            XmlLanguage language;
            CodeManager codeManager;

            // culture.Name is empty for the invariant culture; an unknown name makes GetLanguage
            // throw.
            language = XmlLanguage.GetLanguage(culture.Name);
			codeManager = Zendenia.SystemContext.Current.CodeManager;
			if (codeManager == null)
				codeManager = new CodeManager(null);
			// The private field _compatibleCulture is overwritten through reflection so that the
			// culture object passed in is used as it is. This depends on that internal field name
			// existing.
			codeManager.SetFieldValue(language, culture, "_compatibleCulture");
            item.Language = language;
        }
        /// <summary>
        /// Updates the source on the focused element, e.g. editor control
        /// </summary>
        public static void UpdateFocusedElement()
        {
            BindingExpression expression;

            expression = GetFocusedBinding();
            if (expression == null)
                return;
            expression.UpdateSource();
        }
        #endregion
    }
}
