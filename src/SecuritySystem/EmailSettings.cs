/*
 * Copies the three mail settings into text boxes when the dialog is built. They are written back
 * only when the caller runs ApplyNewSettings; OK and Cancel just close the dialog with their
 * DialogResult.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SecuritySystem
{
	/// <summary>
	/// Edits the SMTP server and the From and To addresses of the alarm notification mail.
	/// </summary>
	public class EmailSettings : Form
	{
		public EmailSettings()
		{
			InitializeComponent();
			// Settings are read only here, so later changes to Settings don't show while the
			// dialog is open.
			smtpTextBox.Text = Settings.EmailSMTP;
			fromTextBox.Text = Settings.EmailFrom;
			toTextBox.Text = Settings.EmailTo;
		}

		/// <summary>
		/// Writes the three boxes to Settings.
		/// </summary>
		public void ApplyNewSettings()
		{
			// The text is stored as typed, with no check; empty boxes store empty strings.
			Settings.EmailSMTP = smtpTextBox.Text;
			Settings.EmailFrom = fromTextBox.Text;
			Settings.EmailTo = toTextBox.Text;
		}

		#region Windows Form Designer generated code
		private IContainer components = null;
		private Label smtpLabel;
		private Label fromLabel;
		private Label toLabel;
		private TextBox smtpTextBox;
		private TextBox fromTextBox;
		private TextBox toTextBox;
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
			this.smtpLabel = new System.Windows.Forms.Label();
			this.fromLabel = new System.Windows.Forms.Label();
			this.toLabel = new System.Windows.Forms.Label();
			this.smtpTextBox = new System.Windows.Forms.TextBox();
			this.fromTextBox = new System.Windows.Forms.TextBox();
			this.toTextBox = new System.Windows.Forms.TextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// smtpLabel
			// 
			this.smtpLabel.AutoSize = true;
			this.smtpLabel.Location = new System.Drawing.Point(12, 15);
			this.smtpLabel.Name = "smtpLabel";
			this.smtpLabel.Text = "SMTP server:";
			// 
			// fromLabel
			// 
			this.fromLabel.AutoSize = true;
			this.fromLabel.Location = new System.Drawing.Point(12, 41);
			this.fromLabel.Name = "fromLabel";
			this.fromLabel.Text = "From:";
			// 
			// toLabel
			// 
			this.toLabel.AutoSize = true;
			this.toLabel.Location = new System.Drawing.Point(12, 67);
			this.toLabel.Name = "toLabel";
			this.toLabel.Text = "To:";
			// 
			// smtpTextBox
			// 
			this.smtpTextBox.Location = new System.Drawing.Point(90, 12);
			this.smtpTextBox.Name = "smtpTextBox";
			this.smtpTextBox.Size = new System.Drawing.Size(200, 20);
			this.smtpTextBox.TabIndex = 0;
			// 
			// fromTextBox
			// 
			this.fromTextBox.Location = new System.Drawing.Point(90, 38);
			this.fromTextBox.Name = "fromTextBox";
			this.fromTextBox.Size = new System.Drawing.Size(200, 20);
			this.fromTextBox.TabIndex = 1;
			// 
			// toTextBox
			// 
			this.toTextBox.Location = new System.Drawing.Point(90, 64);
			this.toTextBox.Name = "toTextBox";
			this.toTextBox.Size = new System.Drawing.Size(200, 20);
			this.toTextBox.TabIndex = 2;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(141, 96);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(68, 25);
			this.okButton.TabIndex = 3;
			this.okButton.Text = "OK";
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(222, 96);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(68, 25);
			this.cancelButton.TabIndex = 4;
			this.cancelButton.Text = "Cancel";
			// 
			// EmailSettings
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(302, 133);
			this.Controls.Add(this.smtpLabel);
			this.Controls.Add(this.fromLabel);
			this.Controls.Add(this.toLabel);
			this.Controls.Add(this.smtpTextBox);
			this.Controls.Add(this.fromTextBox);
			this.Controls.Add(this.toTextBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EmailSettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Email Settings";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
