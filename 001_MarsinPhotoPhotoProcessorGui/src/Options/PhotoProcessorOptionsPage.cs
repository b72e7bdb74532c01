/*
 * An options page with three checkboxes. ProcessSubfolders lives in the PhotoProcessor settings,
 * and the other two live in the Gui settings, which are named in full. LoadFromSettings copies the
 * stored values into the boxes, SaveToSettings writes them back, and Reset checks all three
 * without touching settings.
 */
namespace Mars.inPhoto.PhotoProcessor.Gui.Options
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Mars.Common.Options;
    using Mars.Common.Updates;
    using Mars.inPhoto.Core.Options;
    using Mars.inPhoto.PhotoProcessor.Properties;

    public class PhotoProcessorOptionsPage : UserControl, IOptionPage
    {
        private System.ComponentModel.IContainer components;
        private CheckBox chkProcessSubfolders;
        private Label lblCaption;
        private CheckBox chkShowFileExtension;
        private CheckBox chkShowProcessingStatistics;

        public PhotoProcessorOptionsPage()
        {
            InitializeComponent();
        }

        public string Caption
        {
            get { return lblCaption.Text; }
        }

        public Control Control
        {
            get { return this; }
        }

        /// <summary>
        /// Fixed value, unlike the general page's 0.
        /// </summary>
        public int Index
        {
            get { return 11; }
        }

        public void LoadFromSettings()
        {
            // The unqualified Settings resolves through the using directive to
            // Mars.inPhoto.PhotoProcessor.Properties, not the Gui settings used on the next two
            // lines.
            chkProcessSubfolders.Checked = Settings.Default.ProcessSubfolders;
            chkShowFileExtension.Checked = Mars.inPhoto.PhotoProcessor.Gui.Properties.Settings.Default.ShowFileExtension;
            chkShowProcessingStatistics.Checked = Mars.inPhoto.PhotoProcessor.Gui.Properties.Settings.Default.ShowProcessingStatistics;
        }

        public void SaveToSettings()
        {
            Settings.Default.ProcessSubfolders = chkProcessSubfolders.Checked;
            Mars.inPhoto.PhotoProcessor.Gui.Properties.Settings.Default.ShowFileExtension = chkShowFileExtension.Checked;
            Mars.inPhoto.PhotoProcessor.Gui.Properties.Settings.Default.ShowProcessingStatistics = chkShowProcessingStatistics.Checked;
        }

        /// <summary>
        /// All three boxes are checked, but nothing is stored until SaveToSettings runs.
        /// </summary>
        public void Reset()
        {
            chkProcessSubfolders.Checked = true;
            chkShowFileExtension.Checked = true;
            chkShowProcessingStatistics.Checked = true;
        }

        /// <summary>
        /// Always empty, so this page never reports a validation error.
        /// </summary>
        public string ErrorText
        {
            get { return String.Empty; }
        }

        public string ApplyAfterRestartText
        {
            get { return String.Empty; }
        }

        #region Component Designer

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Same disposal pattern as the general page: the container is released only on an
            // explicit Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhotoProcessorOptionsPage));
            this.chkProcessSubfolders = new System.Windows.Forms.CheckBox();
            this.lblCaption = new System.Windows.Forms.Label();
            this.chkShowFileExtension = new System.Windows.Forms.CheckBox();
            this.chkShowProcessingStatistics = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chkProcessSubfolders
            // 
            resources.ApplyResources(this.chkProcessSubfolders, "chkProcessSubfolders");
            this.chkProcessSubfolders.Name = "chkProcessSubfolders";
            this.chkProcessSubfolders.UseVisualStyleBackColor = true;
            // 
            // lblCaption
            // 
            resources.ApplyResources(this.lblCaption, "lblCaption");
            this.lblCaption.Name = "lblCaption";
            // 
            // chkShowFileExtension
            // 
            resources.ApplyResources(this.chkShowFileExtension, "chkShowFileExtension");
            this.chkShowFileExtension.Name = "chkShowFileExtension";
            this.chkShowFileExtension.UseVisualStyleBackColor = true;
            // 
            // chkShowProcessingStatistics
            // 
            resources.ApplyResources(this.chkShowProcessingStatistics, "chkShowProcessingStatistics");
            this.chkShowProcessingStatistics.Name = "chkShowProcessingStatistics";
            this.chkShowProcessingStatistics.UseVisualStyleBackColor = true;
            // 
            // PhotoProcessorOptionsPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkShowProcessingStatistics);
            this.Controls.Add(this.chkShowFileExtension);
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.chkProcessSubfolders);
            this.Name = "PhotoProcessorOptionsPage";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #endregion
    }
}
