/*
 * A settings tab that shows and edits a PDF document's encryption level, owner and user passwords,
 * and four permission flags (changing, printing, copying, form fields). On Load it fills the
 * protection combo and calls UpdateData(false) to copy the document's values into the controls.
 * UpdateData(true) checks that each password matches its confirmation before writing anything
 * back. It relies on m_pdf and m_formLoaded from acDocSettingsTab, and m_pdf must be set before
 * Load for the combo to be filled.
 */
using PDFCreactiveDoc.Net;

namespace PDFCreactiveDoc.Net
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	public class acDocSettingsTab2Security : acDocSettingsTab
	{
		private System.Windows.Forms.GroupBox groupBoxOwnerSettings;
		private System.Windows.Forms.Label labelDocumentProtection;
		private System.Windows.Forms.ComboBox comboBoxDocumentProtection;
		private System.Windows.Forms.Label labelOwnerPassword;
		private System.Windows.Forms.TextBox textBoxOwnerPassword;
		private System.Windows.Forms.TextBox textBoxOwnerPasswordConfirm;
		private System.Windows.Forms.Label labelOwnerPasswordConfirm;

		private System.Windows.Forms.GroupBox groupBoxUserSettings;
		private System.Windows.Forms.TextBox textBoxUserPasswordConfirm;
		private System.Windows.Forms.Label labelUserPasswordConfirm;
		private System.Windows.Forms.TextBox textBoxUserPassword;
		private System.Windows.Forms.Label labelUserPassword;
		private System.Windows.Forms.CheckBox checkBoxChanging;
		private System.Windows.Forms.CheckBox checkBoxPrinting;
		private System.Windows.Forms.CheckBox checkBoxCopying;
		private System.Windows.Forms.CheckBox checkBoxModifyingFields;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public acDocSettingsTab2Security()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBoxOwnerSettings = new System.Windows.Forms.GroupBox();
			this.textBoxOwnerPasswordConfirm = new System.Windows.Forms.TextBox();
			this.labelOwnerPasswordConfirm = new System.Windows.Forms.Label();
			this.textBoxOwnerPassword = new System.Windows.Forms.TextBox();
			this.labelOwnerPassword = new System.Windows.Forms.Label();
			this.comboBoxDocumentProtection = new System.Windows.Forms.ComboBox();
			this.labelDocumentProtection = new System.Windows.Forms.Label();
			this.groupBoxUserSettings = new System.Windows.Forms.GroupBox();

			this.checkBoxModifyingFields = new System.Windows.Forms.CheckBox();
			this.checkBoxCopying = new System.Windows.Forms.CheckBox();
			this.checkBoxPrinting = new System.Windows.Forms.CheckBox();
			this.checkBoxChanging = new System.Windows.Forms.CheckBox();
			this.textBoxUserPasswordConfirm = new System.Windows.Forms.TextBox();
			this.labelUserPasswordConfirm = new System.Windows.Forms.Label();
			this.textBoxUserPassword = new System.Windows.Forms.TextBox();
			this.labelUserPassword = new System.Windows.Forms.Label();

			this.groupBoxOwnerSettings.SuspendLayout();
			this.groupBoxUserSettings.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxOwnerSettings
			// 
			this.groupBoxOwnerSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.groupBoxOwnerSettings.Controls.Add(this.textBoxOwnerPasswordConfirm);
			this.groupBoxOwnerSettings.Controls.Add(this.labelOwnerPasswordConfirm);
			this.groupBoxOwnerSettings.Controls.Add(this.textBoxOwnerPassword);
			this.groupBoxOwnerSettings.Controls.Add(this.labelOwnerPassword);
			this.groupBoxOwnerSettings.Controls.Add(this.comboBoxDocumentProtection);
			this.groupBoxOwnerSettings.Controls.Add(this.labelDocumentProtection);
			this.groupBoxOwnerSettings.Location = new System.Drawing.Point(8, 8);
			this.groupBoxOwnerSettings.Name = "groupBoxOwnerSettings";
			this.groupBoxOwnerSettings.Size = new System.Drawing.Size(386, 78);
			this.groupBoxOwnerSettings.TabIndex = 0;
			this.groupBoxOwnerSettings.TabStop = false;
			this.groupBoxOwnerSettings.Text = "Owner Settings";
			// 
			// textBoxOwnerPasswordConfirm
			// 
			this.textBoxOwnerPasswordConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
			this.textBoxOwnerPasswordConfirm.Location = new System.Drawing.Point(292, 47);
			this.textBoxOwnerPasswordConfirm.Name = "textBoxOwnerPasswordConfirm";
			this.textBoxOwnerPasswordConfirm.PasswordChar = '*';
			this.textBoxOwnerPasswordConfirm.Size = new System.Drawing.Size(87, 21);
			this.textBoxOwnerPasswordConfirm.TabIndex = 5;
			// 
			// labelOwnerPasswordConfirm
			// 
			this.labelOwnerPasswordConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
			this.labelOwnerPasswordConfirm.Location = new System.Drawing.Point(234, 49);
			this.labelOwnerPasswordConfirm.Name = "labelOwnerPasswordConfirm";
			this.labelOwnerPasswordConfirm.Size = new System.Drawing.Size(46, 16);
			this.labelOwnerPasswordConfirm.TabIndex = 4;
			this.labelOwnerPasswordConfirm.Text = "Confirm";
			// 
			// textBoxOwnerPassword
			// 
			this.textBoxOwnerPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
			this.textBoxOwnerPassword.Location = new System.Drawing.Point(137, 47);
			this.textBoxOwnerPassword.Name = "textBoxOwnerPassword";
			this.textBoxOwnerPassword.PasswordChar = '*';
			this.textBoxOwnerPassword.Size = new System.Drawing.Size(87, 21);
			this.textBoxOwnerPassword.TabIndex = 3;
			// 
			// labelOwnerPassword
			// 
			this.labelOwnerPassword.Location = new System.Drawing.Point(8, 49);
			this.labelOwnerPassword.Name = "labelOwnerPassword";
			this.labelOwnerPassword.Size = new System.Drawing.Size(105, 16);
			this.labelOwnerPassword.TabIndex = 2;
			this.labelOwnerPassword.Text = "&Owner Password";
			// 
			// comboBoxDocumentProtection
			// 
			this.comboBoxDocumentProtection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDocumentProtection.Location = new System.Drawing.Point(137, 18);
			this.comboBoxDocumentProtection.Name = "comboBoxDocumentProtection";
			this.comboBoxDocumentProtection.Size = new System.Drawing.Size(244, 21);
			this.comboBoxDocumentProtection.TabIndex = 1;
			// 
			// labelDocumentProtection
			// 
			this.labelDocumentProtection.Location = new System.Drawing.Point(8, 20);
			this.labelDocumentProtection.Name = "labelDocumentProtection";
			this.labelDocumentProtection.Size = new System.Drawing.Size(111, 16);
			this.labelDocumentProtection.TabIndex = 0;
			this.labelDocumentProtection.Text = "Document Protection";
			// 
			// groupBoxUserSettings
			// 
			this.groupBoxUserSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.groupBoxUserSettings.Controls.Add(this.checkBoxModifyingFields);
			this.groupBoxUserSettings.Controls.Add(this.checkBoxCopying);
			this.groupBoxUserSettings.Controls.Add(this.checkBoxPrinting);
			this.groupBoxUserSettings.Controls.Add(this.checkBoxChanging);
			this.groupBoxUserSettings.Controls.Add(this.textBoxUserPasswordConfirm);
			this.groupBoxUserSettings.Controls.Add(this.labelUserPasswordConfirm);
			this.groupBoxUserSettings.Controls.Add(this.textBoxUserPassword);
			this.groupBoxUserSettings.Controls.Add(this.labelUserPassword);
			this.groupBoxUserSettings.Location = new System.Drawing.Point(8, 98);
			this.groupBoxUserSettings.Name = "groupBoxUserSettings";
			this.groupBoxUserSettings.Size = new System.Drawing.Size(386, 155);
			this.groupBoxUserSettings.TabIndex = 1;
			this.groupBoxUserSettings.TabStop = false;
			this.groupBoxUserSettings.Text = "User Settings";
			// 
			// checkBoxModifyingFields
			// 
			this.checkBoxModifyingFields.Location = new System.Drawing.Point(8, 128);
			this.checkBoxModifyingFields.Name = "checkBoxModifyingFields";
			this.checkBoxModifyingFields.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.checkBoxModifyingFields.Size = new System.Drawing.Size(297, 19);
			this.checkBoxModifyingFields.TabIndex = 9;
			this.checkBoxModifyingFields.Text = "Enable modifying &form fields";
			this.checkBoxModifyingFields.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// checkBoxCopying
			// 
			this.checkBoxCopying.Location = new System.Drawing.Point(8, 103);
			this.checkBoxCopying.Name = "checkBoxCopying";
			this.checkBoxCopying.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.checkBoxCopying.Size = new System.Drawing.Size(297, 19);
			this.checkBoxCopying.TabIndex = 8;
			this.checkBoxCopying.Text = "Enable copying text or &graphics from the document";
			this.checkBoxCopying.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// checkBoxPrinting
			// 
			this.checkBoxPrinting.Location = new System.Drawing.Point(8, 78);
			this.checkBoxPrinting.Name = "checkBoxPrinting";
			this.checkBoxPrinting.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.checkBoxPrinting.Size = new System.Drawing.Size(297, 19);
			this.checkBoxPrinting.TabIndex = 7;
			this.checkBoxPrinting.Text = "Enable &printing of document";
			this.checkBoxPrinting.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// checkBoxChanging
			// 
			this.checkBoxChanging.Location = new System.Drawing.Point(8, 53);
			this.checkBoxChanging.Name = "checkBoxChanging";
			this.checkBoxChanging.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.checkBoxChanging.Size = new System.Drawing.Size(297, 19);
			this.checkBoxChanging.TabIndex = 6;
			this.checkBoxChanging.Text = "Enable &changing the document content";
			this.checkBoxChanging.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxUserPasswordConfirm
			// 
			this.textBoxUserPasswordConfirm.Location = new System.Drawing.Point(292, 19);
			this.textBoxUserPasswordConfirm.Name = "textBoxUserPasswordConfirm";
			this.textBoxUserPasswordConfirm.PasswordChar = '*';
			this.textBoxUserPasswordConfirm.Size = new System.Drawing.Size(87, 21);
			this.textBoxUserPasswordConfirm.TabIndex = 5;
			// 
			// labelUserPasswordConfirm
			// 
			this.labelUserPasswordConfirm.Location = new System.Drawing.Point(234, 21);
			this.labelUserPasswordConfirm.Name = "labelUserPasswordConfirm";
			this.labelUserPasswordConfirm.Size = new System.Drawing.Size(46, 16);
			this.labelUserPasswordConfirm.TabIndex = 4;
			this.labelUserPasswordConfirm.Text = "Confirm";
			// 
			// textBoxUserPassword
			// 
			this.textBoxUserPassword.Location = new System.Drawing.Point(137, 19);
			this.textBoxUserPassword.Name = "textBoxUserPassword";
			this.textBoxUserPassword.PasswordChar = '*';
			this.textBoxUserPassword.Size = new System.Drawing.Size(87, 21);
			this.textBoxUserPassword.TabIndex = 3;
			// 
			// labelUserPassword
			// 
			this.labelUserPassword.Location = new System.Drawing.Point(8, 21);
			this.labelUserPassword.Name = "labelUserPassword";
			this.labelUserPassword.Size = new System.Drawing.Size(105, 16);
			this.labelUserPassword.TabIndex = 2;
			this.labelUserPassword.Text = "&User Password";
			// 
			// acDocSettingsTab2Security
			// 
			this.Controls.Add(groupBoxUserSettings);
			this.Controls.Add(groupBoxOwnerSettings);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "acDocSettingsTab2Security";
			this.Size = new System.Drawing.Size(399, 260);
			this.Load += new System.EventHandler(this.acDocSettingsTab2Security_Load);
			this.groupBoxOwnerSettings.ResumeLayout(false);
			this.groupBoxOwnerSettings.PerformLayout();
			this.groupBoxUserSettings.ResumeLayout(false);
			this.groupBoxUserSettings.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private void acDocSettingsTab2Security_Load(object sender, System.EventArgs e)
		{
			// Set before the null check, so the tab counts as loaded even when no document is
			// attached.
			this.m_formLoaded = true;

			if(this.m_pdf == null)
				return;

			// Clearing first keeps a repeated Load from adding the entries twice.
			this.comboBoxDocumentProtection.Items.Clear();

			StringsLinkedList enumsList = StringsLinkedList.ParseEnumsStringIntoStringsLinkedList("/0 None/1 40 bit encryption/2 128 bit encryption");

			if(enumsList != null)
			{
				// Stops at the end of the list or at the first node whose string is null.
				for(StringsLinkedList pStr = enumsList ; (pStr != null) && (pStr.theString != null) ; pStr = pStr.next)
				{
					// The node itself is stored so UpdateData can read its theEnumVal.
					comboBoxDocumentProtection.Items.Add(pStr);
				}
			}
			// Runs only after the combo is filled; with false it copies stored settings into the
			// controls, which needs the items to exist.
			this.UpdateData(false);
		}

		/// <summary>
		/// With false, shows the document's protection level, passwords and permissions. With true,
		/// writes them back into the document, unless a password and its confirmation differ: that is
		/// told in a message box, nothing is written and false is returned.
		/// </summary>
		public override bool UpdateData(bool aSaveAndValidate)
		{
			ACPDFCREACTIVEX.PDFCreactiveX pdf = (ACPDFCREACTIVEX.PDFCreactiveX)this.m_pdf.GetOcx();
			if(!aSaveAndValidate)
			{
				// There is no break, so if several items match, the last one is selected. If none
				// matches, the current selection is left as it is.
				foreach(StringsLinkedList item in comboBoxDocumentProtection.Items)
				{
					if(item.theEnumVal == pdf.ProtectionLevel)
						comboBoxDocumentProtection.SelectedItem = item;
				}
				// Both boxes get the same stored value, so saving without edits passes the
				// confirmation check.
				textBoxOwnerPassword.Text = textBoxOwnerPasswordConfirm.Text = pdf.OwnerPassword;
				textBoxUserPassword.Text = textBoxUserPasswordConfirm.Text = pdf.UserPassword;
				checkBoxChanging.Checked = pdf.EnableChanging;
				checkBoxPrinting.Checked = pdf.EnablePrinting;
				checkBoxCopying.Checked = pdf.EnableCopying;
				checkBoxModifyingFields.Checked = pdf.EnableModifyingFields;
				return true;
			}
			// This check runs before any write, so a mismatch leaves the document unchanged.
			if(textBoxOwnerPassword.Text != textBoxOwnerPasswordConfirm.Text || textBoxUserPassword.Text != textBoxUserPasswordConfirm.Text)
			{
				MessageBox.Show(this, "The password and its confirmation differ.", "Security", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			// With no item selected, the document keeps its previous ProtectionLevel.
			if(comboBoxDocumentProtection.SelectedItem != null)
				pdf.ProtectionLevel = (int)((StringsLinkedList)comboBoxDocumentProtection.SelectedItem).theEnumVal;
			pdf.OwnerPassword = textBoxOwnerPassword.Text;
			pdf.UserPassword = textBoxUserPassword.Text;
			pdf.EnableChanging = checkBoxChanging.Checked;
			pdf.EnablePrinting = checkBoxPrinting.Checked;
			pdf.EnableCopying = checkBoxCopying.Checked;
			pdf.EnableModifyingFields = checkBoxModifyingFields.Checked;
			return true;
		}


	}
}
