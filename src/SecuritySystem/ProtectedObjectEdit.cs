/*
 * Edits one ProtectedObject: the constructor copies its fields into the controls and builds a pin
 * list, OK checks that a pin is selected, and the caller then runs ApplyNewSettings to write the
 * values back. The pins list and pinComboBox items share indices, so the combo's SelectedIndex
 * picks a Pin directly. A changed pin is swapped with Plan.PinsList, so the chosen pin leaves that
 * list and the old one rejoins it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace SecuritySystem
{
	/// <summary>
	/// Edits a protected object: its name, descriptions, pin, event state and time delay. The pins
	/// offered are the object's own and the plan's free pins.
	/// </summary>
	public class ProtectedObjectEdit : Form
	{
		private ProtectedObject protectedObject;
		/// <summary>
		/// Same order as the pinComboBox items: the current pin, if any, comes first, then the
		/// plan's free pins.
		/// </summary>
		private List<Pin> pins = new List<Pin>();

		public ProtectedObjectEdit(ProtectedObject protectedObject)
		{
			InitializeComponent();
			this.protectedObject = protectedObject;
			objectNameTextBox.Text = protectedObject.ObjectName;
			objectDescriptionTextBox.Text = protectedObject.ObjectDescription;
			eventDescriptionTextBox.Text = protectedObject.EventDescription;
			// Putting the current pin at index 0 means an untouched OK keeps the same pin.
			if (protectedObject.CurrentPin != null)
				pins.Add(protectedObject.CurrentPin);
			pins.AddRange(protectedObject.Plan.PinsList);
			foreach (Pin pin in pins)
				pinComboBox.Items.Add(pin.PCPin.ToString());
			// With no current pin and no free pins, the combo stays at -1, and okButton_Click
			// refuses that.
			if (pins.Count > 0)
				pinComboBox.SelectedIndex = 0;
			eventStateComboBox.Items.Add(ProtectedObject.EventStates.DisconnectedOr5V.ToString());
			eventStateComboBox.Items.Add(ProtectedObject.EventStates.ConnectedOr0V.ToString());
			// The cast assumes the enum's numeric values match the order of the two items added
			// above.
			eventStateComboBox.SelectedIndex = (int)protectedObject.EventState;
			// The value must lie within the control's 0 to 3600 range, or NumericUpDown throws.
			timeDelayNumericUpDown.Value = protectedObject.TimeDelay;
		}

		/// <summary>
		/// Copies the values into the object. A changed pin goes back to the plan's free pins and
		/// the chosen one leaves them.
		/// </summary>
		public void ApplyNewSettings()
		{
			protectedObject.ObjectName = objectNameTextBox.Text;
			protectedObject.ObjectDescription = objectDescriptionTextBox.Text;
			protectedObject.EventDescription = eventDescriptionTextBox.Text;
			protectedObject.EventState = (ProtectedObject.EventStates)eventStateComboBox.SelectedIndex;
			protectedObject.TimeDelay = (int)timeDelayNumericUpDown.Value;
			// Needs a selection: with SelectedIndex -1 the indexer throws, which okButton_Click
			// prevents.
			Pin chosenPin = pins[pinComboBox.SelectedIndex];
			// Reference comparison. Example: the object holds pin A and B is chosen; A goes back
			// to PinsList, B is removed and becomes current.
			if (chosenPin != protectedObject.CurrentPin)
			{
				if (protectedObject.CurrentPin != null)
					protectedObject.Plan.PinsList.Add(protectedObject.CurrentPin);
				protectedObject.Plan.PinsList.Remove(chosenPin);
				protectedObject.CurrentPin = chosenPin;
			}
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// okButton has no DialogResult of its own, so only this handler closes the dialog with
			// OK, and only when a pin is selected.
			if (pinComboBox.SelectedIndex < 0)
			{
				MessageBox.Show("There is no free pin to choose.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			DialogResult = DialogResult.OK;
		}

		#region Windows Form Designer generated code
		private IContainer components = null;
		private Label objectNameLabel;
		private Label objectDescriptionLabel;
		private Label eventDescriptionLabel;
		private Label pinLabel;
		private Label eventStateLabel;
		private Label timeDelayLabel;
		private TextBox objectNameTextBox;
		private TextBox objectDescriptionTextBox;
		private TextBox eventDescriptionTextBox;
		private ComboBox pinComboBox;
		private ComboBox eventStateComboBox;
		private NumericUpDown timeDelayNumericUpDown;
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
			this.objectNameLabel = new System.Windows.Forms.Label();
			this.objectDescriptionLabel = new System.Windows.Forms.Label();
			this.eventDescriptionLabel = new System.Windows.Forms.Label();
			this.pinLabel = new System.Windows.Forms.Label();
			this.eventStateLabel = new System.Windows.Forms.Label();
			this.timeDelayLabel = new System.Windows.Forms.Label();
			this.objectNameTextBox = new System.Windows.Forms.TextBox();
			this.objectDescriptionTextBox = new System.Windows.Forms.TextBox();
			this.eventDescriptionTextBox = new System.Windows.Forms.TextBox();
			this.pinComboBox = new System.Windows.Forms.ComboBox();
			this.eventStateComboBox = new System.Windows.Forms.ComboBox();
			this.timeDelayNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.timeDelayNumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// objectNameLabel
			// 
			this.objectNameLabel.AutoSize = true;
			this.objectNameLabel.Location = new System.Drawing.Point(12, 15);
			this.objectNameLabel.Name = "objectNameLabel";
			this.objectNameLabel.Text = "Object name:";
			// 
			// objectDescriptionLabel
			// 
			this.objectDescriptionLabel.AutoSize = true;
			this.objectDescriptionLabel.Location = new System.Drawing.Point(12, 41);
			this.objectDescriptionLabel.Name = "objectDescriptionLabel";
			this.objectDescriptionLabel.Text = "Object description:";
			// 
			// eventDescriptionLabel
			// 
			this.eventDescriptionLabel.AutoSize = true;
			this.eventDescriptionLabel.Location = new System.Drawing.Point(12, 67);
			this.eventDescriptionLabel.Name = "eventDescriptionLabel";
			this.eventDescriptionLabel.Text = "Event description:";
			// 
			// pinLabel
			// 
			this.pinLabel.AutoSize = true;
			this.pinLabel.Location = new System.Drawing.Point(12, 93);
			this.pinLabel.Name = "pinLabel";
			this.pinLabel.Text = "LPT/Pin:";
			// 
			// eventStateLabel
			// 
			this.eventStateLabel.AutoSize = true;
			this.eventStateLabel.Location = new System.Drawing.Point(12, 120);
			this.eventStateLabel.Name = "eventStateLabel";
			this.eventStateLabel.Text = "Event state:";
			// 
			// timeDelayLabel
			// 
			this.timeDelayLabel.AutoSize = true;
			this.timeDelayLabel.Location = new System.Drawing.Point(12, 147);
			this.timeDelayLabel.Name = "timeDelayLabel";
			this.timeDelayLabel.Text = "Time delay (s):";
			// 
			// objectNameTextBox
			// 
			this.objectNameTextBox.Location = new System.Drawing.Point(120, 12);
			this.objectNameTextBox.Name = "objectNameTextBox";
			this.objectNameTextBox.Size = new System.Drawing.Size(180, 20);
			this.objectNameTextBox.TabIndex = 0;
			// 
			// objectDescriptionTextBox
			// 
			this.objectDescriptionTextBox.Location = new System.Drawing.Point(120, 38);
			this.objectDescriptionTextBox.Name = "objectDescriptionTextBox";
			this.objectDescriptionTextBox.Size = new System.Drawing.Size(180, 20);
			this.objectDescriptionTextBox.TabIndex = 1;
			// 
			// eventDescriptionTextBox
			// 
			this.eventDescriptionTextBox.Location = new System.Drawing.Point(120, 64);
			this.eventDescriptionTextBox.Name = "eventDescriptionTextBox";
			this.eventDescriptionTextBox.Size = new System.Drawing.Size(180, 20);
			this.eventDescriptionTextBox.TabIndex = 2;
			// 
			// pinComboBox
			// 
			this.pinComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pinComboBox.Location = new System.Drawing.Point(120, 90);
			this.pinComboBox.Name = "pinComboBox";
			this.pinComboBox.Size = new System.Drawing.Size(180, 21);
			this.pinComboBox.TabIndex = 3;
			// 
			// eventStateComboBox
			// 
			this.eventStateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.eventStateComboBox.Location = new System.Drawing.Point(120, 117);
			this.eventStateComboBox.Name = "eventStateComboBox";
			this.eventStateComboBox.Size = new System.Drawing.Size(180, 21);
			this.eventStateComboBox.TabIndex = 4;
			// 
			// timeDelayNumericUpDown
			// 
			this.timeDelayNumericUpDown.Location = new System.Drawing.Point(120, 144);
			this.timeDelayNumericUpDown.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
			this.timeDelayNumericUpDown.Name = "timeDelayNumericUpDown";
			this.timeDelayNumericUpDown.Size = new System.Drawing.Size(80, 20);
			this.timeDelayNumericUpDown.TabIndex = 5;
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(151, 176);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(68, 25);
			this.okButton.TabIndex = 6;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(232, 176);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(68, 25);
			this.cancelButton.TabIndex = 7;
			this.cancelButton.Text = "Cancel";
			// 
			// ProtectedObjectEdit
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(312, 213);
			this.Controls.Add(this.objectNameLabel);
			this.Controls.Add(this.objectDescriptionLabel);
			this.Controls.Add(this.eventDescriptionLabel);
			this.Controls.Add(this.pinLabel);
			this.Controls.Add(this.eventStateLabel);
			this.Controls.Add(this.timeDelayLabel);
			this.Controls.Add(this.objectNameTextBox);
			this.Controls.Add(this.objectDescriptionTextBox);
			this.Controls.Add(this.eventDescriptionTextBox);
			this.Controls.Add(this.pinComboBox);
			this.Controls.Add(this.eventStateComboBox);
			this.Controls.Add(this.timeDelayNumericUpDown);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProtectedObjectEdit";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Protected Object";
			((System.ComponentModel.ISupportInitialize)(this.timeDelayNumericUpDown)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
