/*
 * An options page that binds checkboxes to boolean entries of the Core Settings.Default and a
 * combo box to the update period kept in Common settings. LoadFromSettings copies the stored
 * values into the controls and fills the combo with UpdatePeriod items described from Core
 * resources; SaveToSettings writes them back. Reset changes only the controls, so its values reach
 * settings only through a later SaveToSettings. Caption, Index, ErrorText and
 * ApplyAfterRestartText give the host fixed or resource-driven values.
 */
namespace Mars.inPhoto.PhotoProcessor.Gui.Options
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Mars.Common.Options;
    using Mars.Common.Updates;
    using Mars.inPhoto.Core.Options;
    using Mars.inPhoto.Core.Properties;
    using Resources = Mars.inPhoto.Core.Properties.Resources;

    public class GeneralOptionsPage : UserControl, IOptionPage
    {
        private System.ComponentModel.IContainer components;
        private CheckBox cbHideToTray;
        private CheckBox cbCloseOnCapture;
        private Label lCheckForUpdates;
        private ComboBox cbUpdatesPeriod;
        private GroupBox groupBox1;
        private CheckBox cbShowCloseButton;
        private CheckBox cbTouchscreenInterface;
        private CheckBox cbShowProfileButton;
        private CheckBox cbShowCaptureToFileButton;
        private CheckBox cbShowCaptureToTwainButton;
        private CheckBox cbShowCaptureToClipboardButton;
        private Label lblCaption;
        private CheckBox cbWindows10Theme;

        public GeneralOptionsPage()
        {
            InitializeComponent();
        }

        public string Caption
        {
            // The label text comes from ApplyResources in InitializeComponent, so the caption
            // follows the localized resources.
            get { return lblCaption.Text; }
        }

        public Control Control
        {
            get { return this; }
        }

        /// <summary>
        /// Fixed value; the photo processor page in this document returns 11.
        /// </summary>
        public int Index
        {
            get { return 0; }
        }

        public void LoadFromSettings()
        {
            cbHideToTray.Checked = Settings.Default.HideToTray;
            cbCloseOnCapture.Checked = Settings.Default.CloseOnCapture;
            cbShowProfileButton.Checked = Settings.Default.ShowProfileButton;
            cbShowCloseButton.Checked = Settings.Default.ShowCloseButton;
            cbTouchscreenInterface.Checked = Settings.Default.TouchscreenInterface;
            cbShowCaptureToTwainButton.Checked = Settings.Default.ShowCaptureToTwainButton;
            cbShowCaptureToFileButton.Checked = Settings.Default.ShowCaptureToFileButton;
            cbShowCaptureToClipboardButton.Checked = Settings.Default.ShowCaptureToClipboardButton;
            cbWindows10Theme.Checked = Settings.Default.UseWindows10Theme;

            // Rebinds on every load. Items are EnumItem<UpdatePeriod>, shown by their Description
            // and valued by their EnumParameter.
            cbUpdatesPeriod.DataSource = EnumList<UpdatePeriod>.GetEnumItemList(Resources.ResourceManager);
            cbUpdatesPeriod.DisplayMember = "Description";
            cbUpdatesPeriod.ValueMember = "EnumParameter";

            // Linear search for the stored period. If no item matches, oldIndex stays -1 and the
            // selection is left as the data binding set it.
            var oldIndex = -1;
            for (var index = 0; index < cbUpdatesPeriod.Items.Count; index++)
            {
                var enumItem = cbUpdatesPeriod.Items[index] as EnumItem<UpdatePeriod>;

                // The as-cast yields null for any item that is not an EnumItem<UpdatePeriod>, and
                // such items are skipped.
                if (enumItem != null && enumItem.EnumParameter == Common.Properties.Settings.Default.UpdatePeriod)
                {
                    oldIndex = index;
                    break;
                }
            }

            if (oldIndex > -1)
            {
                cbUpdatesPeriod.SelectedIndex = oldIndex;
            }
        }

        public void SaveToSettings()
        {
            Settings.Default.HideToTray = cbHideToTray.Checked;
            Settings.Default.CloseOnCapture = cbCloseOnCapture.Checked;
            Settings.Default.ShowProfileButton = cbShowProfileButton.Checked;
            Settings.Default.ShowCloseButton = cbShowCloseButton.Checked;
            Settings.Default.TouchscreenInterface = cbTouchscreenInterface.Checked;
            Settings.Default.ShowCaptureToTwainButton = cbShowCaptureToTwainButton.Checked;
            Settings.Default.ShowCaptureToFileButton = cbShowCaptureToFileButton.Checked;
            Settings.Default.ShowCaptureToClipboardButton = cbShowCaptureToClipboardButton.Checked;
            Settings.Default.UseWindows10Theme = cbWindows10Theme.Checked;

            // With nothing selected, the update period is left unwritten, but the checkbox values
            // above have already been stored.
            if (cbUpdatesPeriod.SelectedIndex < 0)
            {
                return;
            }
            // Reads the selected item by index rather than through SelectedValue.
            var enumItem = cbUpdatesPeriod.Items[cbUpdatesPeriod.SelectedIndex] as EnumItem<UpdatePeriod>;
            if (enumItem == null)
            {
                return;
            }
            Common.Properties.Settings.Default.UpdatePeriod = enumItem.EnumParameter;
        }

        /// <summary>
        /// Only these two checkboxes are reset to true; the other checkboxes and the update period
        /// combo keep their current state.
        /// </summary>
        public void Reset()
        {
            cbHideToTray.Checked = true;
            cbCloseOnCapture.Checked = true;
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
            // components is only disposed when Dispose is called explicitly and the container was
            // created.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralOptionsPage));
            this.cbHideToTray = new System.Windows.Forms.CheckBox();
            this.cbCloseOnCapture = new System.Windows.Forms.CheckBox();
            this.lCheckForUpdates = new System.Windows.Forms.Label();
            this.cbUpdatesPeriod = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbShowCaptureToClipboardButton = new System.Windows.Forms.CheckBox();
            this.cbShowCaptureToFileButton = new System.Windows.Forms.CheckBox();
            this.cbShowCaptureToTwainButton = new System.Windows.Forms.CheckBox();
            this.cbShowProfileButton = new System.Windows.Forms.CheckBox();
            this.cbTouchscreenInterface = new System.Windows.Forms.CheckBox();
            this.cbShowCloseButton = new System.Windows.Forms.CheckBox();
            this.lblCaption = new System.Windows.Forms.Label();
            this.cbWindows10Theme = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbHideToTray
            // 
            resources.ApplyResources(this.cbHideToTray, "cbHideToTray");
            this.cbHideToTray.Name = "cbHideToTray";
            this.cbHideToTray.UseVisualStyleBackColor = true;
            // 
            // cbCloseOnCapture
            // 
            resources.ApplyResources(this.cbCloseOnCapture, "cbCloseOnCapture");
            this.cbCloseOnCapture.Name = "cbCloseOnCapture";
            this.cbCloseOnCapture.UseVisualStyleBackColor = true;
            // 
            // lCheckForUpdates
            // 
            resources.ApplyResources(this.lCheckForUpdates, "lCheckForUpdates");
            this.lCheckForUpdates.Name = "lCheckForUpdates";
            // 
            // cbUpdatesPeriod
            // 
            this.cbUpdatesPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUpdatesPeriod.FormattingEnabled = true;
            resources.ApplyResources(this.cbUpdatesPeriod, "cbUpdatesPeriod");
            this.cbUpdatesPeriod.Name = "cbUpdatesPeriod";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.cbWindows10Theme);
            this.groupBox1.Controls.Add(this.cbShowCaptureToClipboardButton);
            this.groupBox1.Controls.Add(this.cbShowCaptureToFileButton);
            this.groupBox1.Controls.Add(this.cbShowCaptureToTwainButton);
            this.groupBox1.Controls.Add(this.cbShowProfileButton);
            this.groupBox1.Controls.Add(this.cbTouchscreenInterface);
            this.groupBox1.Controls.Add(this.cbShowCloseButton);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // cbShowCaptureToClipboardButton
            // 
            resources.ApplyResources(this.cbShowCaptureToClipboardButton, "cbShowCaptureToClipboardButton");
            this.cbShowCaptureToClipboardButton.Name = "cbShowCaptureToClipboardButton";
            this.cbShowCaptureToClipboardButton.UseVisualStyleBackColor = true;
            // 
            // cbShowCaptureToFileButton
            // 
            resources.ApplyResources(this.cbShowCaptureToFileButton, "cbShowCaptureToFileButton");
            this.cbShowCaptureToFileButton.Name = "cbShowCaptureToFileButton";
            this.cbShowCaptureToFileButton.UseVisualStyleBackColor = true;
            // 
            // cbShowCaptureToTwainButton
            // 
            resources.ApplyResources(this.cbShowCaptureToTwainButton, "cbShowCaptureToTwainButton");
            this.cbShowCaptureToTwainButton.Name = "cbShowCaptureToTwainButton";
            this.cbShowCaptureToTwainButton.UseVisualStyleBackColor = true;
            // 
            // cbShowProfileButton
            // 
            resources.ApplyResources(this.cbShowProfileButton, "cbShowProfileButton");
            this.cbShowProfileButton.Name = "cbShowProfileButton";
            this.cbShowProfileButton.UseVisualStyleBackColor = true;
            // 
            // cbTouchscreenInterface
            // 
            resources.ApplyResources(this.cbTouchscreenInterface, "cbTouchscreenInterface");
            this.cbTouchscreenInterface.Name = "cbTouchscreenInterface";
            this.cbTouchscreenInterface.UseVisualStyleBackColor = true;
            // 
            // cbShowCloseButton
            // 
            resources.ApplyResources(this.cbShowCloseButton, "cbShowCloseButton");
            this.cbShowCloseButton.Name = "cbShowCloseButton";
            this.cbShowCloseButton.UseVisualStyleBackColor = true;
            // 
            // lblCaption
            // 
            resources.ApplyResources(this.lblCaption, "lblCaption");
            this.lblCaption.Name = "lblCaption";
            // 
            // cbWindows10Theme
            // 
            resources.ApplyResources(this.cbWindows10Theme, "cbWindows10Theme");
            this.cbWindows10Theme.Name = "cbWindows10Theme";
            this.cbWindows10Theme.UseVisualStyleBackColor = true;
            // 
            // GeneralOptionsPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cbUpdatesPeriod);
            this.Controls.Add(this.lCheckForUpdates);
            this.Controls.Add(this.cbHideToTray);
            this.Controls.Add(this.cbCloseOnCapture);
            this.Name = "GeneralOptionsPage";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #endregion
    }
}
