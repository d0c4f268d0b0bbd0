/*
 * Edits a font-valued attribute that is stored as comma-separated text (name, point size, weight,
 * italic flag, underline flag) and shows the chosen font on a sample button. Init keeps the
 * attribute's text as a snapshot and parses it into fValue. Clicking the button opens a font
 * dialog seeded with fValue; on OK the font is encoded back to text, written to the attribute and
 * announced through ChangeAttributeValue. CancelEdition writes the snapshot back and raises the
 * event again. Init must run before a click or a cancel, because both use the stored attribute.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Text;
using Cyritra.acControls;
using ACPDFCREACTIVEX;

namespace Cyritra.acPropDlg
{
    public partial class acFontSelector : acUserControl, IacFontEditor, IacPropertyEditor
    {
        private bool fReadOnly;
        /// <summary>
        /// Attribute text as Init found it; CancelEdition writes this back unchanged.
        /// </summary>
        private string fInitialValue;
        private acAttribute facAttribute;
        private FontDialog fFontDialog;
        /// <summary>
        /// Current font; null whenever the attribute text fails to parse, because ParseStrToFont
        /// then hands back null.
        /// </summary>
        public Font fValue;
        private PDFCreactiveX fPDFCreactiveX;

        #region Designer Code
        private System.ComponentModel.IContainer components;

        private acLabel fLabel;
        private acImageButton fbSelectFont;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.fbSelectFont = new acImageButton();
            this.fLabel = new acLabel();
            this.SuspendLayout();
            // 
            // fbSelectFont
            // 
            this.fbSelectFont.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.fbSelectFont.ButtonMode = ButtonMode.Normal;
            this.fbSelectFont.ButtonState = System.Windows.Forms.ButtonState.Normal;
            this.fbSelectFont.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.fbSelectFont.ForeColor = Color.White;
            this.fbSelectFont.HintText = null;
            this.fbSelectFont.ImageDown = Cyritra.acControls.Properties.Resources.TextFont_click1;
            this.fbSelectFont.ImagePadding = new Padding(0);
            this.fbSelectFont.ImagePosition = EItemAlign.Center;
            this.fbSelectFont.ImageUp = Cyritra.acControls.Properties.Resources.TextFont_normal1;
            this.fbSelectFont.Location = new Point(135, 3);
            this.fbSelectFont.MouseHoverImage = Cyritra.acControls.Properties.Resources.TextFont_hover1;
            this.fbSelectFont.Name = "fbSelectFont";
            this.fbSelectFont.PaintBorders = false;
            this.fbSelectFont.Size = new Size(75, 50);
            this.fbSelectFont.StretchToImageSize = false;
            this.fbSelectFont.TabIndex = 1;
            this.fbSelectFont.Text = "AaBb";
            this.fbSelectFont.TextPadding = new Padding(0);
            this.fbSelectFont.TextPosition = EItemAlign.Center;
            this.fbSelectFont.Transparent = true;
            this.fbSelectFont.TransparentColor = Color.Fuchsia;
            this.fbSelectFont.Click += new EventHandler(this.fbSelectFont_Click);
            // 
            // fLabel
            // 
            this.fLabel.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.fLabel.Location = new Point(0, 9);
            this.fLabel.Name = "fLabel";
            this.fLabel.Size = new Size(49, 16);
            this.fLabel.TabIndex = 2;
            this.fLabel.Text = "Aa Bb Cc";
            // 
            // acFontSelector
            // 
            this.Controls.Add(this.fbSelectFont);
            this.Controls.Add(this.fLabel);
            this.Name = "acFontSelector";
            this.Position = new Point(15, 15);
            this.Size = new Size(210, 60);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        public event OnChangeAttributeValue ChangeAttributeValue;

        public acFontSelector()
        {
            InitializeComponent();
            // One dialog is kept and reused for every click, seeded each time with the current
            // font.
            fFontDialog = new FontDialog();
        }

        public override string Text
        {
            get { return fLabel.Text; }
            set { fLabel.Text = value; }
        }

        public Font Value
        {
            get { return fValue; }
            // Setting Value only refreshes the button; it neither writes the attribute nor raises
            // ChangeAttributeValue.
            set
            {
                fValue = value;
                UpdateControls();
            }
        }

        private void UpdateControls()
        {
            fbSelectFont.Font = fValue;
        }

        #region IacFontEditor Members

        public void CancelEdition()
        {
            // The attribute is reset before the event fires, so listeners read the restored text.
            // The parse result is not checked, so an unparsable snapshot leaves fValue null.
            facAttribute.Value = fInitialValue;
            ParseStrToFont(fInitialValue, out fValue);
            fbSelectFont.Font = fValue;
            if (ChangeAttributeValue != null)
            {
                ChangeAttributeValue(facAttribute);
            }
        }

        public void Init(acAttribute aacAttribute, bool aReadOnly,
            double aMinValue, double aMaxValue)
        {
            fReadOnly = aReadOnly;
            facAttribute = aacAttribute;

            // A null attribute value becomes the empty string, which splits into one field and so
            // parses to a null font.
            if (aacAttribute.Value != null)
            {
                fInitialValue = aacAttribute.Value.ToString();
            }
            else
            {
                fInitialValue = "";
            }
            ParseStrToFont(fInitialValue, out fValue);
            fbSelectFont.Font = fValue;
            fbSelectFont.Enabled = !fReadOnly;
        }

        #endregion

        private void fbSelectFont_Click(object sender, EventArgs e)
        {
            fFontDialog.Font = fValue;
            // Cancelling the dialog leaves the font, the attribute and the listeners as they were.
            if (fFontDialog.ShowDialog() == DialogResult.OK)
            {
                fValue = fFontDialog.Font;
                string lFontString;
                // ParseFontToStr returns false only for a null font.
                if (ParseFontToStr(fValue, out lFontString) == true)
                {
                    fbSelectFont.Font = fValue;
                    facAttribute.Value = lFontString;
                    if (ChangeAttributeValue != null)
                    {
                        ChangeAttributeValue(facAttribute);
                    }
                }
            }
        }

        #region IacFontEditor Members


        public PDFCreactiveX PDFCreactiveX
        {
            set { fPDFCreactiveX = value; }
        }

        private bool ParseFontToStr(Font aFont, out string aFontString)
        {
            aFontString = "";
            string lField = "";
            if (aFont == null)
                return false;

            // Example: bold 8.25pt Arial gives "Arial,8.25,700,0,0,". Invariant culture keeps the
            // decimal separator a dot whatever the user's locale, so ParseStrToFont reads it back
            // the same way. The trailing comma yields an empty sixth field on split, which the
            // parser ignores.
            aFontString = aFont.Name + ",";
            aFontString += Convert.ToString(aFont.Size, System.Globalization.CultureInfo.InvariantCulture) + ",";

            lField = aFont.Bold == true ? "700" : "400";
            aFontString += lField + ",";

            lField = aFont.Italic == true ? "1" : "0";
            aFontString += lField + ",";

            lField = aFont.Underline == true ? "1" : "0";
            aFontString += lField + ",";

            return true;
        }


        /// <summary>
        /// Inverse of ParseFontToStr: "Arial,12,700,0,0," gives bold 12pt Arial. A weight of 700
        /// or more is bold; italic and underline are on when "1". Text that does not hold the five
        /// fields, such as "", yields null and false.
        /// </summary>
        private bool ParseStrToFont(string aFontString, out Font aFont)
        {
            aFont = null;
            string[] lFields = aFontString.Split(',');
            if (lFields.Length < 5)
                return false;
            FontStyle lStyle = FontStyle.Regular;
            // A weight field that is not an integer makes int.Parse throw instead of returning
            // false.
            if (int.Parse(lFields[2]) >= 700)
                lStyle |= FontStyle.Bold;
            if (lFields[3] == "1")
                lStyle |= FontStyle.Italic;
            if (lFields[4] == "1")
                lStyle |= FontStyle.Underline;
            aFont = new Font(lFields[0], Convert.ToSingle(lFields[1], System.Globalization.CultureInfo.InvariantCulture), lStyle);
            return true;
        }
        #endregion

        #region IacPropertyEditor Members

        /// <summary>
        /// These explicit members forward to the control's own properties, so a host can size,
        /// place and show the editor through the interface.
        /// </summary>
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
    }
}
