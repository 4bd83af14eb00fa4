using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace TallaVia
{
    /// <summary>
    /// For this control, we’re going to receive two objects that we will toggle between.
    /// For XAML to work with this configuration, we’re going to use two new dependency properties: Front and Back
    /// 
    /// Turns out that Dependency properties are the basis of all styling and data binding – things that the processor needs to be able to execute quickly and efficiently,
    /// while providing extensibility through third-party implementation. This model provides superior performance to traditional .NET properties for objects that are
    /// being driven at run-time, such as the Animation Framework.
    /// </summary>
    public class FX : Control
    {
        /// <summary>
        /// True while the front face shows. ExecuteFlip picks the next state from it and then
        /// toggles it.
        /// </summary>
        private bool _FXFront = true;

        public static readonly DependencyProperty AutoFlipProperty = DependencyProperty.Register(
            "AutoFlip", typeof(bool), typeof(FX), new PropertyMetadata(OnAutoFlipChanged)
            );
        public FX()
        {
            // Both defaults are already false, so neither change callback runs here and
            // DefaultStyleKey stays unset.
            Flip = false;
            AutoFlip = false;

        }
        /// <summary>
        /// When the template is finally applied, we’re going to need to add an event listener for the mouse down event of the ContentPresenters host element and link to a
        /// method we’re going to write to toggle the front and back items. The reason we can’t add this event listener earlier is that as we’re dealing with a composite
        /// control, we don’t have the underlying elements until the ApplyTemplate has been called. We are using XAML-driven styling for the control, so the
        /// ApplyTemplate is going to be called when the control is sited in the application and the XAML is being parsed.
        /// </summary>
        public override void OnApplyTemplate()
        {
            if (Flip)
            {
                // The click handler is attached only if Flip and AutoFlip are both true when the
                // template is applied. The template must then contain a Grid named
                // ContentPresenters, or the cast yields null and this throws.
                if (AutoFlip)
                {
                    (base.GetTemplateChild("ContentPresenters") as Grid).MouseLeftButtonDown
                        += new MouseButtonEventHandler(FXFlip_MouseLeftButtonDown);
                }
            }

            base.OnApplyTemplate();

        }
        /// <summary>
        /// In the handler method, we can execute a call to ExecuteFlip, a method that will move the control into its other visual 
        /// state and toggle boolean _FXFront, which is used to track the control’s current state.
        /// </summary>


        private void FXFlip_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ExecuteFlip();
        }

        public void ExecuteFlip()
        {
            // Does nothing unless Flip is true. The first call goes to FlipState1, the next to
            // FlipState2, and so on alternately.
            if (Flip)
            {
                //NavigateToState will not transition through a storyboard. 
                // instead use GoToState, which will execute the storyboard in question.
                VisualStateManager.GoToState(this, _FXFront ? "FlipState1" : "FlipState2", true);

                _FXFront = !_FXFront;


            }

        }

        /// <summary>
        /// AutoFlip makes the control flip when it is clicked. Setting it also turns the Flip property on.
        /// </summary>

        public bool AutoFlip
        {
            get
            {
                return (bool)GetValue(AutoFlipProperty);
            }
            set
            {
                SetValue(AutoFlipProperty, value);
            }

        }

        private static void OnAutoFlipChanged(DependencyObject DpObj, DependencyPropertyChangedEventArgs e)
        {
            FX currentControl = DpObj as FX;

            if (currentControl != null)
            {
                // Any change to AutoFlip, to true or back to false, sets Flip to true.
                currentControl.Flip = true;
            }
        }

        public static readonly DependencyProperty FlipProperty = DependencyProperty.Register(
            "Flip", typeof(bool), typeof(FX), new PropertyMetadata(OnFlipChanged)
            );



        public bool Flip
        {
            get
            {
                return (bool)GetValue(FlipProperty);
            }
            set
            {
                SetValue(FlipProperty, value);
            }

        }

        private static void OnFlipChanged(DependencyObject DpObj, DependencyPropertyChangedEventArgs e)
        {
            FX currentControl = DpObj as FX;

            if (currentControl != null)
            {
                // Any change to Flip makes the control look up its style by the FX type.
                currentControl.DefaultStyleKey = typeof(FX);
            }

        }
        #region Front UIElement Property

        /// <summary>
        /// Registered without metadata, so the default is null and there is no change callback.
        /// </summary>
        public static readonly DependencyProperty FrontProperty =
            DependencyProperty.Register("Front", typeof(UIElement), typeof(FX), null);

        public UIElement Front
        {
            get { return (UIElement)GetValue(FrontProperty); }
            set { SetValue(FrontProperty, value); }
        }

        #endregion

        #region Back UIElement Property

        public static readonly DependencyProperty BackProperty =
            DependencyProperty.Register("Back", typeof(UIElement), typeof(FX), null);

        public UIElement Back
        {
            get { return (UIElement)GetValue(BackProperty); }
            set { SetValue(BackProperty, value); }
        }

        #endregion
    }
}
