/*
 * Defines a Button subclass with a left image, its size, a text and a Mode, plus handlers for
 * click and context-menu events. In Dropdown mode, a click on the image part is swallowed and the
 * ContextMenu opens right-aligned below the clicked button. In any other mode the click is
 * re-raised with this control as its source. The split handler opens the same menu whatever the
 * Mode is. Each handler reuses the control's own ContextMenu, and each returns early when that
 * menu is null.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Interop;

namespace BriviRen.UserCtrls.ImageButton
{
    /// <summary>
    /// Interaction logic for ImageButton.
    /// </summary>
    public partial class ImageButton : Button
    {
        #region Construction
        public ImageButton()
        {
            InitializeComponent();
        }
        #endregion

        #region Dependency Properties
        public static readonly DependencyProperty LeftImageWidthProperty =
           DependencyProperty.Register("LeftImageWidth", typeof(double), typeof(ImageButton), new UIPropertyMetadata(0.0));

        public double LeftImageWidth
        {
            get { return (double)GetValue(LeftImageWidthProperty); }
            set { SetValue(LeftImageWidthProperty, value); }
        }

        public static readonly DependencyProperty LeftImageHeightProperty =
            DependencyProperty.Register("LeftImageHeight", typeof(double), typeof(ImageButton), new UIPropertyMetadata(0.0));

        public double LeftImageHeight
        {
            get { return (double)GetValue(LeftImageHeightProperty); }
            set { SetValue(LeftImageHeightProperty, value); }
        }

        /// <summary>
        /// The default is SplitButtonMode.ImageButton, so image clicks are re-raised unless Mode is
        /// set to Dropdown.
        /// </summary>
        public static readonly DependencyProperty ModeProperty =
          DependencyProperty.Register("Mode", typeof(SplitButtonMode), typeof(ImageButton),
          new FrameworkPropertyMetadata(SplitButtonMode.ImageButton));

        public static readonly DependencyProperty LeftImageProperty =
            DependencyProperty.Register("LeftImage", typeof(ImageSource),
                typeof(ImageButton), new UIPropertyMetadata(null));


        public ImageSource LeftImage
        {
            get { return (ImageSource)GetValue(LeftImageProperty); }
            set { SetValue(LeftImageProperty, value); }
        }

        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string),
                typeof(ImageButton), new UIPropertyMetadata(""));
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public SplitButtonMode Mode
        {
            get { return (SplitButtonMode)GetValue(ModeProperty); }
            set { this.SetValue(ModeProperty, value); }
        }
        #endregion

        /// <summary>
        /// The incoming event is marked handled first, so it stops routing. Then it is either
        /// turned into a menu opening or replaced by a fresh event. For example, with Mode set to
        /// Dropdown and no ContextMenu, a click does nothing at all.
        /// </summary>
        private void OnImgBtnClick(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            
            if (Mode == SplitButtonMode.Dropdown)
            {
                if (this.ContextMenu != null)
                {
                    // The menu is placed relative to the button that fired the event, not to the
                    // whole control.
                    Button imgBtn = sender as Button;
                    this.ContextMenu.HorizontalAlignment = HorizontalAlignment.Right;
                    this.ContextMenu.PlacementTarget = imgBtn;
                    this.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                    // IsOpen is set last, so the alignment, target and placement are already in
                    // effect when the menu opens.
                    this.ContextMenu.IsOpen = true;
                }
            }
            else
            {
                // A new RoutedEventArgs with the same routed event but this control as source is
                // raised. Listeners therefore see an unhandled event that comes from the
                // ImageButton.
                this.RaiseEvent(new RoutedEventArgs(e.RoutedEvent, this));
            }
        }

        /// <summary>
        /// Unlike the image handler, this one leaves the event unhandled and ignores Mode.
        /// </summary>
        private void OnSplitBtnClick(object sender, RoutedEventArgs e)
        {
            if (this.ContextMenu != null)
            {
                Button imgBtn = sender as Button;
                this.ContextMenu.HorizontalAlignment = HorizontalAlignment.Right;
                this.ContextMenu.PlacementTarget = imgBtn;
                this.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                this.ContextMenu.IsOpen = true;
            }
        }

        private void Button_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // Anchors the menu to the whole control. Does nothing when no ContextMenu is set.
            if (this.ContextMenu == null)
                return;
            this.ContextMenu.HorizontalAlignment = HorizontalAlignment.Right;
            this.ContextMenu.PlacementTarget = this;
            this.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            this.ContextMenu.IsOpen = true;
        }
    }
}
