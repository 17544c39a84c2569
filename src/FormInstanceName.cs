/*
 * Dialog for entering an instance name. OK, or Enter through AcceptButton, stores the text box
 * contents in Tag and closes with DialogResult.OK, so a caller using ShowDialog reads Tag
 * afterwards. Cancel, or Escape through CancelButton, closes with DialogResult.Cancel and does not
 * set Tag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace dummyReader {
	public class FormInstanceName : Form {
		private IContainer components;
		private RadButton radButtonOK;
		private RadButton radButtonCancel;
		private RadTextBox radTextBoxInstanceName;
		private Label label1;

		public FormInstanceName() {
			InitializeComponent();
		}
		private void radButtonOK_Click(object sender, EventArgs e) {
			this.Tag = radTextBoxInstanceName.Text;
			DialogResult = DialogResult.OK;
			this.Close();
		}
		private void radButtonCancel_Click(object sender, EventArgs e) {
			DialogResult = DialogResult.Cancel;
			this.Close();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.radButtonOK = new RadButton();
			this.radButtonCancel = new RadButton();
			this.radTextBoxInstanceName = new RadTextBox();
			this.label1 = new Label();
			((ISupportInitialize)(this.radButtonOK)).BeginInit();
			((ISupportInitialize)(this.radButtonCancel)).BeginInit();
			((ISupportInitialize)(this.radTextBoxInstanceName)).BeginInit();
			this.SuspendLayout();
			// 
			// radButtonOK
			// 
			this.radButtonOK.Location = new Point(135, 65);
			this.radButtonOK.Name = "radButtonOK";
			this.radButtonOK.Size = new Size(78, 30);
			this.radButtonOK.TabIndex = 0;
			this.radButtonOK.TabStop = false;
			this.radButtonOK.Text = "OK";
			this.radButtonOK.Click += new EventHandler(this.radButtonOK_Click);
			// 
			// radButtonCancel
			// 
			this.radButtonCancel.DialogResult = DialogResult.Cancel;
			this.radButtonCancel.Location = new Point(42, 65);
			this.radButtonCancel.Name = "radButtonCancel";
			this.radButtonCancel.Size = new Size(78, 30);
			this.radButtonCancel.TabIndex = 1;
			this.radButtonCancel.TabStop = false;
			this.radButtonCancel.Text = "Cancel";
			this.radButtonCancel.Click += new EventHandler(this.radButtonCancel_Click);
			// 
			// radTextBoxInstanceName
			// 
			this.radTextBoxInstanceName.Location = new Point(15, 30);
			this.radTextBoxInstanceName.Name = "radTextBoxInstanceName";
			this.radTextBoxInstanceName.Size = new Size(198, 20);
			this.radTextBoxInstanceName.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 14);
			this.label1.Name = "label1";
			this.label1.Size = new Size(79, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "Instance Name";
			// 
			// FormInstanceName
			// 
			this.AcceptButton = this.radButtonOK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.radButtonCancel;
			this.ClientSize = new Size(230, 109);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.radTextBoxInstanceName);
			this.Controls.Add(this.radButtonCancel);
			this.Controls.Add(this.radButtonOK);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormInstanceName";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "New Instance";
			((ISupportInitialize)(this.radButtonOK)).EndInit();
			((ISupportInitialize)(this.radButtonCancel)).EndInit();
			((ISupportInitialize)(this.radTextBoxInstanceName)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
