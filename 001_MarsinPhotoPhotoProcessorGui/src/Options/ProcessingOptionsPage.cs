/*
 * Options page that shows the image-processing settings and writes them back: a master checkbox, a
 * face-detection checkbox, three radio buttons for the processing-window mode and a drop-down of
 * processing algorithms. LoadFromSettings and Reset set control values in code and then call
 * UpdateEnables. UpdateEnables runs the change handlers by hand so the enabled states match those
 * values. SaveToSettings stores the choices, and when the chosen algorithm name differs from the
 * saved one it also resets that algorithm's settings.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ImageProcessorModule;
using ImageProcessorModule.Properties;
using Mars.Common.Options;

namespace Mars.inPhoto.PhotoProcessor.Gui.Options
{
    public partial class ProcessingOptionsPage: UserControl, IOptionPage
    {
        public ProcessingOptionsPage()
        {
            InitializeComponent();
            cmbProcessingType.Items.Add(new IDImageProcessing());
            // Object processing is listed only when AppInfo.IsCapture is true. Otherwise a saved
            // name for it matches no item, and the drop-down is left with no selection.
            if(Mars.Common.AppInfo.IsCapture)
                cmbProcessingType.Items.Add(new ObjectImageProcessing());
        }

        private void cbImageProcessing_CheckedChanged(object sender, EventArgs e)
        {
            bool enabled = cbImageProcessing.Checked;

            // The chained assignment gives all three controls the master checkbox's state, so they
            // are greyed out while processing is off.
            groupShowProcessing.Enabled = groupFaceDetection.Enabled =
                cmbProcessingType.Enabled = enabled;
        }

        private void cbFaceDetection_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void cbFaceTracking_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void cbFaceTracking_EnabledChanged(object sender, EventArgs e)
        {
        }

        private void UpdateEnables()
        {
            // The handlers are called directly with a null sender, because setting Checked in code
            // may not raise CheckedChanged when the value is unchanged.
            cbImageProcessing_CheckedChanged(null, EventArgs.Empty);
            cbFaceDetection_CheckedChanged(null, EventArgs.Empty);
            cbFaceTracking_CheckedChanged(null, EventArgs.Empty);
            cbFaceTracking_EnabledChanged(null, EventArgs.Empty);
        }

        #region IOptionPage Members

        public string Caption
        {
            get { return lblCaption.Text; }
        }

        public Control Control
        {
            get { return this; }
        }

        public int Index
        {
            get { return 30; }
        }

        public void LoadFromSettings()
        {
            cbImageProcessing.Checked = Core.Properties.Settings.Default.EnableImageProcessing;
            cbFaceDetection.Checked = Core.Properties.Settings.Default.EnableFaceDetection;

            // A stored mode that matches none of the three cases leaves the radio buttons as they
            // were.
            switch ((ImageProcessorMode)Core.Properties.Settings.Default.ProcessingWindowMode)
            {
                case ImageProcessorMode.Always:
                    rbProcessingAlways.Checked = true;
                    break;
                case ImageProcessorMode.Never:
                    rbProcessingNever.Checked = true;
                    break;
                case ImageProcessorMode.OnError:
                    rbProcessingNecessary.Checked = true;
                    break;
            }

            var algorithmName = Settings.Default.ImageProcessingType;
            // SingleOrDefault gives null when no item has the saved name, which clears the
            // selection. It throws if two items share that name.
            var algorithm = cmbProcessingType.Items.Cast<IImageProcessingAlgorithm>()
                                .SingleOrDefault(c => c.Name == algorithmName);
            cmbProcessingType.SelectedItem = algorithm;

            UpdateEnables();
        }

        public void SaveToSettings()
        {
            Core.Properties.Settings.Default.EnableImageProcessing = cbImageProcessing.Checked;
            Core.Properties.Settings.Default.EnableFaceDetection = cbFaceDetection.Checked;

            // If no radio button is checked, the stored window mode is left unchanged.
            if (rbProcessingAlways.Checked)
                Core.Properties.Settings.Default.ProcessingWindowMode = (int)ImageProcessorMode.Always;
            else if (rbProcessingNever.Checked)
                Core.Properties.Settings.Default.ProcessingWindowMode = (int)ImageProcessorMode.Never;
            else if (rbProcessingNecessary.Checked)
                Core.Properties.Settings.Default.ProcessingWindowMode = (int)ImageProcessorMode.OnError;

            var oldAlgorithmName = Settings.Default.ImageProcessingType;
            // With no item selected (the saved method is not offered here), the saved name stays.
            var algorithm = (IImageProcessingAlgorithm)cmbProcessingType.SelectedItem;
            if (algorithm == null)
                return;
            Settings.Default.ImageProcessingType = algorithm.Name;
            // For example, if the saved name is A and B is selected, B is stored and B's settings
            // are reset. Saving again with B selected resets nothing.
            if (oldAlgorithmName != algorithm.Name)
            {
                Mars.Common.Logging.Log.InfoFormat("Reset processing settings to {0} defaults.", algorithm.Name);
                algorithm.ResetSettings();
            }
        }

        /// <summary>
        /// Puts the control defaults back: processing on, face detection on, and the window shown
        /// when necessary. The algorithm selection is left as it is.
        /// </summary>
        public void Reset()
        {
            cbImageProcessing.Checked = true;
            cbFaceDetection.Checked = true;
            rbProcessingNecessary.Checked = true;

            // This static call acts at once, not when the page is saved.
            ImageProcessorForm.ResetStartPosition();

            UpdateEnables();
        }

        public string ErrorText
        {
            get { return string.Empty; }
        }

        public string ApplyAfterRestartText
        {
            get { return string.Empty; }
        }

        #endregion
    }
}
