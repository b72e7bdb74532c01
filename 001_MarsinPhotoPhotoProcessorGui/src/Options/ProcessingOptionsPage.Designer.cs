namespace Mars.inPhoto.PhotoProcessor.Gui.Options
{
    partial class ProcessingOptionsPage
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcessingOptionsPage));
            this.groupFaceDetection = new System.Windows.Forms.GroupBox();
            this.cbFaceDetection = new System.Windows.Forms.CheckBox();
            this.cmbProcessingType = new System.Windows.Forms.ComboBox();
            this.groupShowProcessing = new System.Windows.Forms.GroupBox();
            this.rbProcessingNecessary = new System.Windows.Forms.RadioButton();
            this.rbProcessingAlways = new System.Windows.Forms.RadioButton();
            this.rbProcessingNever = new System.Windows.Forms.RadioButton();
            this.cbImageProcessing = new System.Windows.Forms.CheckBox();
            this.lblCaption = new System.Windows.Forms.Label();
            this.groupFaceDetection.SuspendLayout();
            this.groupShowProcessing.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupFaceDetection
            // 
            resources.ApplyResources(this.groupFaceDetection, "groupFaceDetection");
            this.groupFaceDetection.Controls.Add(this.cbFaceDetection);
            this.groupFaceDetection.Name = "groupFaceDetection";
            this.groupFaceDetection.TabStop = false;
            // 
            // cbFaceDetection
            // 
            resources.ApplyResources(this.cbFaceDetection, "cbFaceDetection");
            this.cbFaceDetection.Name = "cbFaceDetection";
            this.cbFaceDetection.UseVisualStyleBackColor = true;
            this.cbFaceDetection.CheckedChanged += new System.EventHandler(this.cbFaceDetection_CheckedChanged);
            // 
            // cmbProcessingType
            // 
            resources.ApplyResources(this.cmbProcessingType, "cmbProcessingType");
            this.cmbProcessingType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProcessingType.FormattingEnabled = true;
            this.cmbProcessingType.Name = "cmbProcessingType";
            // 
            // groupShowProcessing
            // 
            resources.ApplyResources(this.groupShowProcessing, "groupShowProcessing");
            this.groupShowProcessing.Controls.Add(this.rbProcessingNecessary);
            this.groupShowProcessing.Controls.Add(this.rbProcessingAlways);
            this.groupShowProcessing.Controls.Add(this.rbProcessingNever);
            this.groupShowProcessing.Name = "groupShowProcessing";
            this.groupShowProcessing.TabStop = false;
            // 
            // rbProcessingNecessary
            // 
            resources.ApplyResources(this.rbProcessingNecessary, "rbProcessingNecessary");
            this.rbProcessingNecessary.Name = "rbProcessingNecessary";
            this.rbProcessingNecessary.UseVisualStyleBackColor = true;
            // 
            // rbProcessingAlways
            // 
            resources.ApplyResources(this.rbProcessingAlways, "rbProcessingAlways");
            this.rbProcessingAlways.Checked = true;
            this.rbProcessingAlways.Name = "rbProcessingAlways";
            this.rbProcessingAlways.TabStop = true;
            this.rbProcessingAlways.UseVisualStyleBackColor = true;
            // 
            // rbProcessingNever
            // 
            resources.ApplyResources(this.rbProcessingNever, "rbProcessingNever");
            this.rbProcessingNever.Name = "rbProcessingNever";
            this.rbProcessingNever.UseVisualStyleBackColor = true;
            // 
            // cbImageProcessing
            // 
            resources.ApplyResources(this.cbImageProcessing, "cbImageProcessing");
            this.cbImageProcessing.Name = "cbImageProcessing";
            this.cbImageProcessing.UseVisualStyleBackColor = true;
            this.cbImageProcessing.CheckedChanged += new System.EventHandler(this.cbImageProcessing_CheckedChanged);
            // 
            // lblCaption
            // 
            resources.ApplyResources(this.lblCaption, "lblCaption");
            this.lblCaption.Name = "lblCaption";
            // 
            // ProcessingOptionsPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbProcessingType);
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.groupFaceDetection);
            this.Controls.Add(this.groupShowProcessing);
            this.Controls.Add(this.cbImageProcessing);
            this.Name = "ProcessingOptionsPage";
            this.groupFaceDetection.ResumeLayout(false);
            this.groupFaceDetection.PerformLayout();
            this.groupShowProcessing.ResumeLayout(false);
            this.groupShowProcessing.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox groupFaceDetection;
        private System.Windows.Forms.CheckBox cbFaceDetection;
        private System.Windows.Forms.GroupBox groupShowProcessing;
        private System.Windows.Forms.RadioButton rbProcessingNecessary;
        private System.Windows.Forms.RadioButton rbProcessingAlways;
        private System.Windows.Forms.RadioButton rbProcessingNever;
        private System.Windows.Forms.CheckBox cbImageProcessing;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.ComboBox cmbProcessingType;
    }
}
