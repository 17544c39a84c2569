/*
 * Restores saved FormMain windows at startup and saves their settings when the application closes.
 * Load reads a list of Instance records from an XML file under the user's application data folder
 * and opens one FormMain per record. The New Instance button asks for a name and opens an empty
 * FormMain with it. Closing sets Globals.exit, closes every open FormMain, then writes
 * Globals.instances back to the same file, so the flag must be set first and the file written
 * last.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telerik.WinControls.UI;

namespace dummyReader {
	/// <summary>
	/// The main window. Each instance is an unowned FormMain, so that on exit this form's
	/// FormClosing runs before theirs and sets Globals.exit.
	/// </summary>
	public class FormParent : Form {
		/// <summary>
		/// One serializer for List&lt;Instance&gt; both reads and writes the file, so the saved and
		/// loaded formats always match.
		/// </summary>
		private static readonly XmlSerializer serializer = new XmlSerializer(typeof(List<Instance>));
		private IContainer components;
		private RadButton radButtonNewInstance;

		public FormParent() {
			InitializeComponent();
		}
		/// <summary>
		/// The saved instances, in the user's application data folder.
		/// </summary>
		private static string InstancesFile() {
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dummyReader", "instances.xml");
		}
		private void FormParent_Load(object sender, EventArgs e) {
			// On first run there is no file, so only this window appears.
			if (!File.Exists(InstancesFile())) {
				return;
			}
			List<Instance> instances;
			using (FileStream stream = File.OpenRead(InstancesFile())) {
				instances = (List<Instance>)serializer.Deserialize(stream);
			}
			foreach (Instance instance in instances) {
				FormMain formMain = new FormMain();
				formMain.Settings(instance);
				formMain.Show();
			}
		}
		private void radButtonNewInstance_Click(object sender, EventArgs e) {
			using (FormInstanceName formInstanceName = new FormInstanceName()) {
				if (formInstanceName.ShowDialog(this) == DialogResult.OK) {
					FormMain formMain = new FormMain();
					// The chosen name comes back as the dialog's Tag, cast to string.
					formMain.instance = (string)formInstanceName.Tag;
					formMain.Show();
				}
			}
		}
		private void FormParent_FormClosing(object sender, FormClosingEventArgs e) {
			// Each FormMain adds itself to Globals.instances as it closes.
			Globals.exit = true;
			// ToList takes a copy because each Close removes a form from Application.OpenForms
			// while the loop runs.
			foreach (FormMain formMain in Application.OpenForms.OfType<FormMain>().ToList()) {
				formMain.Close();
			}
			Directory.CreateDirectory(Path.GetDirectoryName(InstancesFile()));
			// File.Create overwrites any earlier file.
			using (FileStream stream = File.Create(InstancesFile())) {
				serializer.Serialize(stream, Globals.instances);
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.radButtonNewInstance = new RadButton();
			((ISupportInitialize)(this.radButtonNewInstance)).BeginInit();
			this.SuspendLayout();
			// 
			// radButtonNewInstance
			// 
			this.radButtonNewInstance.Location = new Point(12, 12);
			this.radButtonNewInstance.Name = "radButtonNewInstance";
			this.radButtonNewInstance.Size = new Size(110, 30);
			this.radButtonNewInstance.TabIndex = 0;
			this.radButtonNewInstance.Text = "New Instance";
			this.radButtonNewInstance.Click += new EventHandler(this.radButtonNewInstance_Click);
			// 
			// FormParent
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(250, 54);
			this.Controls.Add(this.radButtonNewInstance);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "FormParent";
			this.Text = "dummyReader";
			this.FormClosing += new FormClosingEventHandler(this.FormParent_FormClosing);
			this.Load += new EventHandler(this.FormParent_Load);
			((ISupportInitialize)(this.radButtonNewInstance)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
