/*
 * Defines a Button subclass that only loads its companion XAML and stores values: per-state images
 * (normal, disabled, pressed, hovered), a left image with its width and height, a main and a
 * bottom text, and an integer padding. Every value is a dependency property, so markup, styles and
 * bindings can set it. Each CLR property only forwards to GetValue and SetValue. The class holds
 * no event handlers or other logic.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Interop;

namespace BriviRen.UserCtrls.ImageButton
{
    /// <summary>
    /// Interaction logic for BkgndButton.
    /// </summary>
    public partial class BkgndButton : Button
    {
        #region Construction
        public BkgndButton()
        {
            // Loads the companion markup. Nothing defined in it exists until this call returns.
            InitializeComponent();
        }
        #endregion


        #region Dependency Properties

        /// <summary>
        /// The left image defaults to null. Its CLR wrapper is declared further down, and the
        /// wrapper's position has no effect because the registration is static.
        /// </summary>
        public static readonly DependencyProperty LeftImageProperty =
            DependencyProperty.Register("LeftImage", typeof(ImageSource),
                typeof(BkgndButton), new UIPropertyMetadata(null));

        public double LeftImageWidth
        {
            get { return (double)GetValue(LeftImageWidthProperty); }
            set { SetValue(LeftImageWidthProperty, value); }
        }
        /// <summary>
        /// The property type is double, so values must be doubles. SetValue with a boxed int such
        /// as 20 throws, while 20.0 is accepted. An unset width reads as 0.0.
        /// </summary>
        public static readonly DependencyProperty LeftImageWidthProperty =
            DependencyProperty.Register("LeftImageWidth", typeof(double), typeof(BkgndButton), new UIPropertyMetadata(0.0));

        public double LeftImageHeight
        {
            get { return (double)GetValue(LeftImageHeightProperty); }
            set { SetValue(LeftImageHeightProperty, value); }
        }
        public static readonly DependencyProperty LeftImageHeightProperty =
            DependencyProperty.Register("LeftImageHeight", typeof(double), typeof(BkgndButton), new UIPropertyMetadata(0.0));

        public ImageSource LeftImage
        {
            get { return (ImageSource)GetValue(LeftImageProperty); }
            set { SetValue(LeftImageProperty, value); }
        }

        /// <summary>
        /// No metadata is given, so this image and the disabled, pressed and hovered images all
        /// default to null.
        /// </summary>
        public static readonly DependencyProperty ImageNormalProperty =
            DependencyProperty.Register("ImageNormal", typeof(ImageSource),
                typeof(BkgndButton));
        public ImageSource ImageNormal
        {
            get { return (ImageSource)GetValue(ImageNormalProperty); }
            set { SetValue(ImageNormalProperty, value); }
        }


        public static readonly DependencyProperty ImageDisabledProperty =
            DependencyProperty.Register("ImageDisabled", typeof(ImageSource),
                typeof(BkgndButton));
        public ImageSource ImageDisabled
        {
            get { return (ImageSource)GetValue(ImageDisabledProperty); }
            set { SetValue(ImageDisabledProperty, value); }
        }

        public static readonly DependencyProperty ImagePressedProperty =
            DependencyProperty.Register("ImagePressed", typeof(ImageSource),
                typeof(BkgndButton));
        public ImageSource ImagePressed
        {
            get { return (ImageSource)GetValue(ImagePressedProperty); }
            set { SetValue(ImagePressedProperty, value); }
        }

        public static readonly DependencyProperty ImageHoveredProperty =
            DependencyProperty.Register("ImageHovered", typeof(ImageSource),
                typeof(BkgndButton));
        public ImageSource ImageHovered
        {
            get { return (ImageSource)GetValue(ImageHoveredProperty); }
            set { SetValue(ImageHoveredProperty, value); }
        }

        /// <summary>
        /// Defaults to an empty string rather than null, so an unset Text reads as "".
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string),
                typeof(BkgndButton), new UIPropertyMetadata(""));
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// The bottom text likewise defaults to an empty string.
        /// </summary>
        public static readonly DependencyProperty TextBottomProperty =
            DependencyProperty.Register("TextBottom", typeof(string),
                typeof(BkgndButton), new UIPropertyMetadata(""));
        public string TextBottom
        {
            get { return (string)GetValue(TextBottomProperty); }
            set { SetValue(TextBottomProperty, value); }
        }

        /// <summary>
        /// The field is named PaddingText, but markup and bindings use the registered name
        /// PaddingTextBlock. The value must be an int: 4 is accepted, 4.0 throws, and it defaults
        /// to 0.
        /// </summary>
        public static readonly DependencyProperty PaddingText =
            DependencyProperty.Register("PaddingTextBlock", typeof(int),
                typeof(BkgndButton), new UIPropertyMetadata(0));
        /// <summary>
        /// Bindings and styles call GetValue and SetValue directly and bypass this wrapper, so
        /// logic added here would not run for them.
        /// </summary>
        public int PaddingTextBlock
        {
            get { return (int)GetValue(PaddingText); }
            set { SetValue(PaddingText, value); }
        }



        #endregion
        
    }
}
