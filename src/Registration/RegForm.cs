/*
 * Shows a registration dialog that compares the typed key with
 * RegistrationCore.Encoder(programName). On a match it writes a value under a ClassesRoot subkey,
 * whose path is also built from programName, and then closes with OK. Clear resets the box between
 * showings.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.Win32;

namespace Registration
{
	/// <summary>
	/// Takes the registration key. The right key writes the registered mark that
	/// RegistrationCore.IsRegistered reads; an empty or a wrong key is refused and nothing is written.
	/// </summary>
	public class RegForm : Form
	{
		/// <summary>
		/// Set once in the constructor; it feeds both the expected key and the subkey path.
		/// </summary>
		private string programName;

		public RegForm(string programName)
		{
			InitializeComponent();
			this.programName = programName;
		}

		/// <summary>
		/// Empties the key box before the dialog is shown again.
		/// </summary>
		public void Clear()
		{
			keyTextBox.Text = "";
		}

		private void registerButton_Click(object sender, EventArgs e)
		{
			// Returning leaves DialogResult unset, so the dialog stays open for another try.
			if (keyTextBox.Text == "")
			{
				MessageBox.Show("Please enter the registration key.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// The comparison is exact and case-sensitive.
			if (keyTextBox.Text != RegistrationCore.Encoder(programName))
			{
				MessageBox.Show("The registration key is wrong.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// CreateSubKey opens the key or creates it; if it throws, DialogResult is never set.
			RegistryKey key = Registry.ClassesRoot.CreateSubKey(@"Interface\" + RegistrationCore.StringToGuidString(programName) + @"\TypeLib");
			key.SetValue("ClassID", RegistrationCore.StringToGuidString("Registered"));
			key.Close();
			// Closes the dialog with OK only after the value is written.
			DialogResult = DialogResult.OK;
		}

		private IContainer components = null;
		private Label keyLabel;
		private TextBox keyTextBox;
		private Button registerButton;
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
			this.keyLabel = new System.Windows.Forms.Label();
			this.keyTextBox = new System.Windows.Forms.TextBox();
			this.registerButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// keyLabel
			// 
			this.keyLabel.AutoSize = true;
			this.keyLabel.Location = new System.Drawing.Point(12, 15);
			this.keyLabel.Name = "keyLabel";
			this.keyLabel.Text = "Registration key:";
			// 
			// keyTextBox
			// 
			this.keyTextBox.Location = new System.Drawing.Point(110, 12);
			this.keyTextBox.Name = "keyTextBox";
			this.keyTextBox.Size = new System.Drawing.Size(170, 20);
			this.keyTextBox.TabIndex = 0;
			// 
			// registerButton
			// 
			this.registerButton.Location = new System.Drawing.Point(131, 45);
			this.registerButton.Name = "registerButton";
			this.registerButton.Size = new System.Drawing.Size(68, 25);
			this.registerButton.TabIndex = 1;
			this.registerButton.Text = "Register";
			this.registerButton.UseVisualStyleBackColor = true;
			this.registerButton.Click += new System.EventHandler(this.registerButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(212, 45);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(68, 25);
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// RegForm
			// 
			this.AcceptButton = this.registerButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(292, 82);
			this.Controls.Add(this.keyLabel);
			this.Controls.Add(this.keyTextBox);
			this.Controls.Add(this.registerButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RegForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Register";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
