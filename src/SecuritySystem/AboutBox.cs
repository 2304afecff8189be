/*
 * Builds a fixed About dialog whose title and labels are filled once, in the constructor. They
 * come from the assembly's attributes through GetAssemblyInfo and from its version number.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SecuritySystem
{
	/// <summary>
	/// Shows the program's title, product, version and company.
	/// </summary>
	public class AboutBox : Form
	{
		public AboutBox()
		{
			InitializeComponent();
			Text = "About " + GetAssemblyInfo.AssemblyTitle;
			productLabel.Text = GetAssemblyInfo.AssemblyProduct;
			// The version comes from the assembly name rather than from an attribute, so it always
			// matches the built assembly.
			versionLabel.Text = "Version " + typeof(AboutBox).Assembly.GetName().Version.ToString();
			companyLabel.Text = GetAssemblyInfo.AssemblyCompany;
		}

		#region Windows Form Designer generated code
		private IContainer components = null;
		private Label productLabel;
		private Label versionLabel;
		private Label companyLabel;
		private Button okButton;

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
			this.productLabel = new System.Windows.Forms.Label();
			this.versionLabel = new System.Windows.Forms.Label();
			this.companyLabel = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// productLabel
			// 
			this.productLabel.AutoSize = true;
			this.productLabel.Location = new System.Drawing.Point(12, 12);
			this.productLabel.Name = "productLabel";
			// 
			// versionLabel
			// 
			this.versionLabel.AutoSize = true;
			this.versionLabel.Location = new System.Drawing.Point(12, 36);
			this.versionLabel.Name = "versionLabel";
			// 
			// companyLabel
			// 
			this.companyLabel.AutoSize = true;
			this.companyLabel.Location = new System.Drawing.Point(12, 60);
			this.companyLabel.Name = "companyLabel";
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(192, 88);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(68, 25);
			this.okButton.TabIndex = 0;
			this.okButton.Text = "OK";
			// 
			// AboutBox
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.okButton;
			this.ClientSize = new System.Drawing.Size(272, 125);
			this.Controls.Add(this.productLabel);
			this.Controls.Add(this.versionLabel);
			this.Controls.Add(this.companyLabel);
			this.Controls.Add(this.okButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutBox";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
