/*
 * Turns stylus input on the window into pan, rotate and zoom of the canvas transforms. Each stylus
 * contact goes to a manipulation processor, which reports deltas that are accumulated into
 * _translate, _rotate and _scale.
 */
using Windows7.Multitouch.Manipulation;
using Windows7.Multitouch.WPF;
using System.Windows;
using System.Windows.Input;
using ManipulationDeltaEventArgs = Windows7.Multitouch.Manipulation.ManipulationDeltaEventArgs;

namespace SimonWPF
{
    /// <summary>
    /// Interaction logic for MultiTouchWindow1.xaml
    /// </summary>
    public partial class MultiTouchWindow1 : Window
    {

        private ManipulationProcessor _processor;

        public MultiTouchWindow1()
        {
            _processor = new ManipulationProcessor(ProcessorManipulations.ALL);

            InitializeComponent();

            // Stylus events are enabled only once the window has loaded.
            Loaded += (s, e) => Factory.EnableStylusEvents(this);
            SizeChanged += (s, e) => { };
            // The device id keeps each contact apart, so several fingers can be tracked at once.
            StylusDown += (s, e) => _processor.ProcessDown((uint)e.StylusDevice.Id, e.GetPosition(_canvas).ToDrawingPointF());
            StylusUp += (s, e) => _processor.ProcessUp((uint)e.StylusDevice.Id, e.GetPosition(_canvas).ToDrawingPointF());
            StylusMove += (s, e) => _processor.ProcessMove((uint)e.StylusDevice.Id, e.GetPosition(_canvas).ToDrawingPointF());
            _processor.ManipulationDelta += ProcessManipulationDelta;
            _processor.PivotRadius = 2.0F;
        }

        private void ProcessManipulationDelta(object sender, ManipulationDeltaEventArgs e)
        {
            _translate.X += e.TranslationDelta.Width;
            _translate.Y += e.TranslationDelta.Height;
            // The delta is in radians, and the angle is in degrees, so π/2 adds 90.
            _rotate.Angle += e.RotationDelta * 180 / System.Math.PI;
            // The scale delta is a ratio, so it is multiplied: two deltas of 1.1 give 1.21.
            _scale.ScaleX *= e.ScaleDelta;
            _scale.ScaleY *= e.ScaleDelta;
        }
    }
}
