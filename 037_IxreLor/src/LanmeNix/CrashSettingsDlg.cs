/*
 * A settings dialog that keeps a map from crash location to crash type and lets the user edit it
 * through two linked combo boxes. Choosing a location looks up its stored type and selects it in
 * the type box, showing the first entry, "<None>", when there is none. Choosing a type writes it
 * back under the selected location, with "<None>" stored as null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LanmeNix
{
    public partial class CrashSettingsDlg : Form
    {
        /// <summary>
        /// Location-to-type map, read by the location handler and written by the type handler; a
        /// null or empty value means no type is set.
        /// </summary>
        IDictionary<string, string> iCrashes;
        private Button buttonSave;
        private Button buttonCancel;
        private GroupBox groupBox1;
        private Label label2;
        private Label label1;
        private ComboBox comboBoxType;
        private ComboBox comboBoxLocation;
        private System.ComponentModel.Container components;
        public CrashSettingsDlg()
        {
            // Set only after every constructor step succeeds, so if InitializeComponent or
            // building the map throws, the finally block disposes the half-built form and its
            // controls.
            bool initialized = false;
            try
            {
                InitializeComponent();
                iCrashes = createCrashDictionary();
                GC.KeepAlive(this);
                initialized = true;
            }
            finally
            {
                if (!initialized)
                {
                    base.Dispose(true);
                }
            }

        }
        private void DisposeComponents()
        {
            System.ComponentModel.Container container = this.components;
            if (container != null)
            {
                container.Dispose();
            }
            GC.KeepAlive(this);
        }
        private void InitializeComponent()
        {
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.comboBoxLocation = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(284, 67);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 0;
            this.buttonSave.Text = "&Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(375, 67);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.groupBox1.Controls.Add(this.buttonCancel);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.buttonSave);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.comboBoxType);
            this.groupBox1.Controls.Add(this.comboBoxLocation);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(473, 110);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Crash Point";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 71);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Type:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Location:";
            // 
            // comboBoxType
            // 
            this.comboBoxType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxType.FormattingEnabled = true;
            this.comboBoxType.Items.AddRange(new object[] {
            "<None>"});
            this.comboBoxType.Location = new System.Drawing.Point(67, 67);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(196, 21);
            this.comboBoxType.TabIndex = 8;
            this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.comboBoxType_SelectedIndexChanged);
            // 
            // comboBoxLocation
            // 
            this.comboBoxLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLocation.FormattingEnabled = true;
            this.comboBoxLocation.Location = new System.Drawing.Point(67, 32);
            this.comboBoxLocation.Name = "comboBoxLocation";
            this.comboBoxLocation.Size = new System.Drawing.Size(383, 21);
            this.comboBoxLocation.TabIndex = 6;
            this.comboBoxLocation.Validating += new System.ComponentModel.CancelEventHandler(this.comboBoxLocation_Validating);
            this.comboBoxLocation.SelectedIndexChanged += new System.EventHandler(this.comboBoxLocation_SelectedIndexChanged);
            this.comboBoxLocation.SelectedValueChanged += new System.EventHandler(this.comboBoxLocation_SelectedValueChanged);
            this.comboBoxLocation.TextUpdate += new System.EventHandler(this.comboBoxLocation_TextUpdate);
            this.comboBoxLocation.TextChanged += new System.EventHandler(this.comboBoxLocation_TextChanged);
            // 
            // CrashSettingsDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(497, 138);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CrashSettingsDlg";
            this.Text = "Crash Settings";
            this.Load += new System.EventHandler(this.CrashSettingsDlg_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Handles when item in Location combo box seleceted
        /// </summary>
        /// <param name="sender">Object </param>
        /// <param name="e">parameters</param>
        private void comboBoxLocation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // TryGetValue sets this to null when the location is missing, and the empty-string
            // start covers the no-selection case; both lead to index 0.
            string selectedType = null;

            //get which location is selected
            selectedType = "";
            String selectedLocation = (String)comboBoxLocation.SelectedItem;
            if (selectedLocation != null)
            {
                //lookup the type for the location selected
                iCrashes.TryGetValue(selectedLocation, out selectedType);
            }
            //if there's no type defined yet show in now type box
            if (string.IsNullOrEmpty(selectedType))
            {
                // Changing the type box here can raise comboBoxType_SelectedIndexChanged, which
                // writes the entry for the current location back into the map, so a missing
                // location gets added with a null type.
                comboBoxType.SelectedIndex = 0;
            }
            else
            {
                comboBoxType.SelectedItem = selectedType;
            }

            GC.KeepAlive(this);
        }
        /// <summary>
        /// Handles when item in Location combo box value selected
        /// </summary>
        /// <param name="sender">Object </param>
        /// <param name="e">parameters</param>
        private void comboBoxLocation_SelectedValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles when item in Type combo box seleceted
        /// </summary>
        /// <param name="sender">Object </param>
        /// <param name="e">parameters</param>
        private void comboBoxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string type;
            string location = (String)comboBoxLocation.SelectedItem;

            // With no location selected there is no key to store under, so the map is left
            // unchanged.
            if (string.IsNullOrEmpty(location))
            {
                GC.KeepAlive(this);
                return;
            }

            // Index 0 is the "<None>" item. Storing null for it makes the location handler show
            // "<None>" again, e.g. X set to "<None>" stores iCrashes["X"] = null, and reselecting
            // X returns to index 0.
            if (comboBoxType.SelectedIndex == 0)
            {
                type = null;
            }
            else
            {
                type = (String)comboBoxType.SelectedItem;
            }
            // The indexer adds or overwrites, so each location holds at most one type.
            iCrashes[location] = type;

            GC.KeepAlive(this);
        }
        /// <summary>
        /// Handles when item in Location combo box text changed
        /// </summary>
        /// <param name="sender">Object </param>
        /// <param name="e">parameters</param>
        private void comboBoxLocation_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Handles when item in Location combo box text updated
        /// </summary>
        /// <param name="sender">Object </param>
        /// <param name="e">parameters</param>
        private void comboBoxLocation_TextUpdate(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Handles when item in Location combo box validating
        /// </summary>
        /// <param name="sender">Object </param>
        /// <param name="e">parameters</param>
        private void comboBoxLocation_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The finally block makes the base form dispose even if disposing the components
                // container throws.
                try
                {
                    DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
