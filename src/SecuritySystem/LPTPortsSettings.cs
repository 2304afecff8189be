/*
 * Mirrors the two port flags from Settings into check boxes on construction. Nothing is stored
 * until the caller runs ApplyNewSettings, which it can skip when the dialog returns Cancel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SecuritySystem
{
	/// <summary>
	/// Chooses which parallel ports (LPT1, LPT2) the program opens.
	/// </summary>
	public class LPTPortsSettings : Form
	{
		public LPTPortsSettings()
		{
			InitializeComponent();
			lptOneCheckBox.Checked = Settings.LPTOneIsInUse;
			lptTwoCheckBox.Checked = Settings.LPTTwoIsInUse;
		}

		/// <summary>
		/// Writes the ticks to Settings.
		/// </summary>
		public void ApplyNewSettings()
		{
			// Both boxes may be cleared; that state is stored as it is.
			Settings.LPTOneIsInUse = lptOneCheckBox.Checked;
			Settings.LPTTwoIsInUse = lptTwoCheckBox.Checked;
		}

		#region Windows Form Designer generated code
		private IContainer components = null;
		private CheckBox lptOneCheckBox;
		private CheckBox lptTwoCheckBox;
		private Button okButton;
		private Button cancelButton;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lptOneCheckBox = new System.Windows.Forms.CheckBox();
			this.lptTwoCheckBox = new System.Windows.Forms.CheckBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lptOneCheckBox
			// 
			this.lptOneCheckBox.AutoSize = true;
			this.lptOneCheckBox.Location = new System.Drawing.Point(12, 12);
			this.lptOneCheckBox.Name = "lptOneCheckBox";
			this.lptOneCheckBox.TabIndex = 0;
			this.lptOneCheckBox.Text = "LPT1";
			// 
			// lptTwoCheckBox
			// 
			this.lptTwoCheckBox.AutoSize = true;
			this.lptTwoCheckBox.Location = new System.Drawing.Point(12, 38);
			this.lptTwoCheckBox.Name = "lptTwoCheckBox";
			this.lptTwoCheckBox.TabIndex = 1;
			this.lptTwoCheckBox.Text = "LPT2";
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(12, 70);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(68, 25);
			this.okButton.TabIndex = 2;
			this.okButton.Text = "OK";
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(92, 70);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(68, 25);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "Cancel";
			// 
			// LPTPortsSettings
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(174, 107);
			this.Controls.Add(this.lptOneCheckBox);
			this.Controls.Add(this.lptTwoCheckBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LPTPortsSettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "LPT Ports Settings";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
