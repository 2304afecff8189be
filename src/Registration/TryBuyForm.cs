/*
 * Shows a fixed-size dialog telling the user how much of an unregistered program's trial period is
 * left and letting them pick Try, Buy, Register or Exit. The constructor fills the days progress
 * bar, the group box caption and the instruction text from its arguments. Each button's Click
 * handler stores its choice in a field that the caller reads through Button after the dialog
 * closes. Clear puts the choice back to None before the form is shown again.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Registration
{
	public class TryBuyForm : Form
	{
		public enum Buttons
		{
			Try,
			Buy,
			Register,
			Exit,
			None
		}
		
		public TryBuyForm(string programName, int trialPeriodInDays, int usedPeriodInDays, RegistrationCore.RegistrationStates registrationState)
		{
			InitializeComponent();
			daysProgressBar.Minimum = 0;
			// The bar's range is 0 to the trial length, so the Value set below must stay within it
			// or the ProgressBar setter throws.
			daysProgressBar.Maximum = trialPeriodInDays;
			// An expired trial shows a full bar and "0 Days Left", and Try cannot be clicked.
			if (registrationState == RegistrationCore.RegistrationStates.UnregisteredTrialExpired)
			{
				tryButton.Enabled = false;
				daysProgressBar.Value = trialPeriodInDays;
				daysGroupBox.Text = "0 Days Left";
			}
			else
			{
				// Clamps the used days into 0..trial: with a 30-day trial, 45 used days become 30
				// ("0 Days Left") and -3 become 0 ("30 Days Left").
				if (usedPeriodInDays < 0)
					usedPeriodInDays = 0;
				if (usedPeriodInDays > trialPeriodInDays)
					usedPeriodInDays = trialPeriodInDays;
				int leftPeriodInDays = trialPeriodInDays - usedPeriodInDays;
				daysProgressBar.Value = usedPeriodInDays;
				daysGroupBox.Text = leftPeriodInDays.ToString() + " Days Left";
			}
			// The text is appended piece by piece to whatever the text box already holds, which
			// InitializeComponent leaves unset.
			instructionTextBox.Text += "This is unregistered version of ";
			instructionTextBox.Text += programName;
			instructionTextBox.Text += ". You can try this software for only ";
			instructionTextBox.Text += trialPeriodInDays.ToString();
			instructionTextBox.Text += " days. If you want to purchase this software please press the Buy button. Afterwards your registration key will be sent to you. When you have the registration key, press Register button and enter the key, then press Register.";
			instructionTextBox.Text += "That's all.";
			// Every button returns OK, so a modal ShowDialog closes on any click and the caller
			// tells the choices apart only through Button.
			tryButton.DialogResult = DialogResult.OK;
			buyButton.DialogResult = DialogResult.OK;
			registerButton.DialogResult = DialogResult.OK;
			exitButton.DialogResult = DialogResult.OK;
		}

		public void Clear()
		{
			button = Buttons.None;
		}

		public Buttons Button
		{
			get
			{
				return button;
			}
		}

		/// <summary>
		/// Set by the Click handlers; stays None if the dialog closes without a button click.
		/// </summary>
		private Buttons button = Buttons.None;
		private void tryButton_Click(object sender, EventArgs e)
		{
			button = Buttons.Try;
		}

		private void buyButton_Click(object sender, EventArgs e)
		{
			button = Buttons.Buy;
		}

		private void registerButton_Click(object sender, EventArgs e)
		{
			button = Buttons.Register;
		}

		private void exitButton_Click(object sender, EventArgs e)
		{
			button = Buttons.Exit;
		}

		private IContainer components;
		private Button tryButton;
		private Button buyButton;
		private Button registerButton;
		private GroupBox daysGroupBox;
		private ProgressBar daysProgressBar;
		private Button exitButton;
		private TextBox instructionTextBox;
		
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TryBuyForm));
			this.tryButton = new System.Windows.Forms.Button();
			this.buyButton = new System.Windows.Forms.Button();
			this.registerButton = new System.Windows.Forms.Button();
			this.daysGroupBox = new System.Windows.Forms.GroupBox();
			this.daysProgressBar = new System.Windows.Forms.ProgressBar();
			this.exitButton = new System.Windows.Forms.Button();
			this.instructionTextBox = new System.Windows.Forms.TextBox();
			this.daysGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// tryButton
			// 
			this.tryButton.Location = new System.Drawing.Point(62, 171);
			this.tryButton.Name = "tryButton";
			this.tryButton.Size = new System.Drawing.Size(68, 25);
			this.tryButton.TabIndex = 0;
			this.tryButton.Text = "Try";
			this.tryButton.UseVisualStyleBackColor = true;
			this.tryButton.Click += new System.EventHandler(this.tryButton_Click);
			// 
			// buyButton
			// 
			this.buyButton.Location = new System.Drawing.Point(136, 171);
			this.buyButton.Name = "buyButton";
			this.buyButton.Size = new System.Drawing.Size(68, 25);
			this.buyButton.TabIndex = 1;
			this.buyButton.Text = "Buy";
			this.buyButton.UseVisualStyleBackColor = true;
			this.buyButton.Click += new System.EventHandler(this.buyButton_Click);
			// 
			// registerButton
			// 
			this.registerButton.Location = new System.Drawing.Point(210, 171);
			this.registerButton.Name = "registerButton";
			this.registerButton.Size = new System.Drawing.Size(68, 25);
			this.registerButton.TabIndex = 2;
			this.registerButton.Text = "Register";
			this.registerButton.UseVisualStyleBackColor = true;
			this.registerButton.Click += new System.EventHandler(this.registerButton_Click);
			// 
			// daysGroupBox
			// 
			this.daysGroupBox.Controls.Add(this.daysProgressBar);
			this.daysGroupBox.Location = new System.Drawing.Point(12, 111);
			this.daysGroupBox.Name = "daysGroupBox";
			this.daysGroupBox.Size = new System.Drawing.Size(394, 54);
			this.daysGroupBox.TabIndex = 4;
			this.daysGroupBox.TabStop = false;
			// 
			// daysProgressBar
			// 
			this.daysProgressBar.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.daysProgressBar.Location = new System.Drawing.Point(6, 19);
			this.daysProgressBar.Name = "daysProgressBar";
			this.daysProgressBar.Size = new System.Drawing.Size(382, 21);
			this.daysProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.daysProgressBar.TabIndex = 0;
			// 
			// exitButton
			// 
			this.exitButton.Location = new System.Drawing.Point(284, 171);
			this.exitButton.Name = "exitButton";
			this.exitButton.Size = new System.Drawing.Size(68, 25);
			this.exitButton.TabIndex = 5;
			this.exitButton.Text = "Exit";
			this.exitButton.UseVisualStyleBackColor = true;
			this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
			// 
			// instructionTextBox
			// 
			this.instructionTextBox.Location = new System.Drawing.Point(12, 12);
			this.instructionTextBox.Multiline = true;
			this.instructionTextBox.Name = "instructionTextBox";
			this.instructionTextBox.ReadOnly = true;
			this.instructionTextBox.Size = new System.Drawing.Size(394, 93);
			this.instructionTextBox.TabIndex = 6;
			// 
			// TryBuyForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(418, 205);
			this.ControlBox = false;
			this.Controls.Add(this.instructionTextBox);
			this.Controls.Add(this.exitButton);
			this.Controls.Add(this.daysGroupBox);
			this.Controls.Add(this.registerButton);
			this.Controls.Add(this.buyButton);
			this.Controls.Add(this.tryButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TryBuyForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Unregistered Version";
			this.daysGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}

}
