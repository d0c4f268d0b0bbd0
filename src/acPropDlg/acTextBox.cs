/*
 * A labeled text editor that binds a text box to an acAttribute and reports edits. Init captures
 * the attribute's value as text and shows it with events suppressed. Later text changes are
 * written back to the attribute and raised through ChangeAttributeValue, while CancelEdition
 * restores the captured value. The IacPropertyEditor members forward to the control's own size,
 * position, visibility and parent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Cyritra.acControls;
using ACPDFCREACTIVEX;

namespace Cyritra.acPropDlg
{
    public class acTextBox : acUserControl, IacTextEditor, IacPropertyEditor
    {
        private bool fReadOnly;
        private acAttribute facAttribute;
        private string fInitialValue;
        private System.ComponentModel.IContainer components = null;
        private TextBox fTextBox;
        private acLabel fLabel;

        public event OnChangeAttributeValue ChangeAttributeValue;

        public acTextBox()
        {
            InitializeComponent();

            this.fTextBox.TextChanged += new EventHandler(fTextBox_TextChanged);
        }

        private void fTextBox_TextChanged(object sender, EventArgs e)
        {
            // Read-only edits are undone by restoring the value captured in Init, and the
            // attribute is not touched.
            if (fReadOnly)
            {
                CancelEdition();
                return;
            }
            // The text is written to the attribute and the change raised only while fEventsEnabled
            // is set; Init brackets its own assignment with DisableEvents and EnableEvents.
            if (fEventsEnabled)
            {
                facAttribute.Value = fTextBox.Text;
                if (ChangeAttributeValue != null) ChangeAttributeValue(facAttribute);
            }
        }

        public string Value
        {
            get { return fTextBox.Text; }
            set { fTextBox.Text = value; }
        }

        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set { base.ForeColor = value; fTextBox.ForeColor = value; }
        }

        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; fTextBox.BackColor = value; }
        }

        /// <summary>
        /// Text is the caption in the label above the box, not the edited value; Value gives that.
        /// </summary>
        public override string Text
        {
            get { return fLabel.Text; }
            set { base.Text = value; fLabel.Text = value; }
        }
        #region IacTextEditor Members

        /// <summary>
        /// Setting the text also runs the TextChanged handler, so in editable mode the attribute
        /// can be written and the event raised both there and here.
        /// </summary>
        public void CancelEdition()
        {
            fTextBox.Text = fInitialValue;
            if (!fReadOnly)
            {
                facAttribute.Value = fInitialValue;
                if (ChangeAttributeValue != null) ChangeAttributeValue(facAttribute);
            }
        }

        /// <summary>
        /// A null attribute value becomes a null initial value, shown as an empty box and written
        /// back as null by CancelEdition; read-only mode disables the box so it takes no input.
        /// </summary>
        public void Init(acAttribute aacAttribute, bool aReadOnly, double aMinValue, double aMaxValue)
        {
            fReadOnly = aReadOnly;
            DisableEvents();
            facAttribute = aacAttribute;
            if (facAttribute.Value != null)
                fInitialValue = facAttribute.Value.ToString();
            else fInitialValue = null;
            fTextBox.Text = fInitialValue;
            fTextBox.Enabled = !fReadOnly;
            EnableEvents();
        }
        #endregion

        #region IacPropertyEditor Members

        bool IacPropertyEditor.Visible
        {
            get { return this.Visible; }
            set { this.Visible = value; }
        }

        Size IacPropertyEditor.Size
        {
            get { return this.Size; }
            set { this.Size = value; }
        }

        int IacPropertyEditor.Width
        {
            get { return this.Width; }
            set { this.Width = value; }
        }

        int IacPropertyEditor.Height
        {
            get { return this.Height; }
            set { this.Height = value; }
        }

        int IacPropertyEditor.Top
        {
            get { return this.Top; }
            set { this.Top = value; }
        }

        int IacPropertyEditor.Left
        {
            get { return this.Left; }
            set { this.Left = value; }
        }

        Control IacPropertyEditor.Parent
        {
            get { return this.Parent; }
            set { this.Parent = value; }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Puts the label at the top and the text box 17 pixels below, anchored on all sides so it
        /// stretches with the control.
        /// </summary>
        private void InitializeComponent()
        {
            this.fTextBox = new System.Windows.Forms.TextBox();
            this.fLabel = new Cyritra.acControls.acLabel();
            this.SuspendLayout();
            // 
            // fTextBox
            // 
            this.fTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.fTextBox.Location = new System.Drawing.Point(0, 17);
            this.fTextBox.Name = "fTextBox";
            this.fTextBox.Size = new System.Drawing.Size(210, 21);
            this.fTextBox.TabIndex = 0;
            // 
            // fLabel
            // 
            this.fLabel.Location = new System.Drawing.Point(0, 0);
            this.fLabel.Name = "fLabel";
            this.fLabel.Size = new System.Drawing.Size(212, 15);
            this.fLabel.TabIndex = 1;
            this.fLabel.Text = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
            // 
            // acTextBox
            // 
            this.Controls.Add(this.fLabel);
            this.Controls.Add(this.fTextBox);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "acTextBox";
            this.Position = new System.Drawing.Point(15, 15);
            this.Size = new System.Drawing.Size(210, 40);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
