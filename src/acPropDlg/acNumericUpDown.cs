/*
 * Edits an integer or float attribute through a NumericUpDown with a caption label, serving both
 * the int and the float editor interface. Init reads the attribute's boxed value into
 * fInitialValue according to its type, sets the allowed range and shows the value. After that,
 * each change of the number, whether typed by the user or set through either Value property, is
 * cast back to the attribute's type, stored on the attribute and announced through
 * ChangeAttributeValue. Programmatic updates turn the inherited events flag off around the change
 * to the box, so the attribute is written and announced once, not twice. CancelEdition returns to
 * the snapshot.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cyritra.acControls;
using ACPDFCREACTIVEX;

namespace Cyritra.acPropDlg
{
    public class acNumericUpDown : acUserControl,
        IacIntEditor, IacPropertyEditor, IacFloatEditor
    {
        #region Designer Code
        private System.ComponentModel.IContainer components;
        private NumericUpDown fNumericUpDown;
        private acLabel fLabel;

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
            this.fLabel = new acLabel();
            this.fNumericUpDown = new NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.fNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // fLabel
            // 
            this.fLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.fLabel.BackgroundImageLayout = ImageLayout.None;
            this.fLabel.Location = new Point(0, 3);
            this.fLabel.Name = "fLabel";
            this.fLabel.Size = new Size(35, 15);
            this.fLabel.TabIndex = 0;
            this.fLabel.Text = "label1";
            // 
            // fNumericUpDown
            // 
            this.fNumericUpDown.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.fNumericUpDown.Location = new Point(109, 1);
            this.fNumericUpDown.Name = "fNumericUpDown";
            this.fNumericUpDown.Size = new Size(101, 20);
            this.fNumericUpDown.TabIndex = 0;
            // 
            // acNumericUpDown
            // 
            this.Controls.Add(this.fLabel);
            this.Controls.Add(this.fNumericUpDown);
            this.Name = "acNumericUpDown";
            this.Position = new Point(15, 15);
            this.Size = new Size(210, 25);
            ((System.ComponentModel.ISupportInitialize)(this.fNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private bool fReadOnly;
        private acAttribute facAttribute;
        /// <summary>
        /// Snapshot that Init takes of the attribute, widened to double so one field serves short,
        /// int and float types; CancelEdition returns to it.
        /// </summary>
        private double fInitialValue;
        public event OnChangeAttributeValue ChangeAttributeValue;

        public acNumericUpDown()
        {
            InitializeComponent();
            fNumericUpDown.ValueChanged += new EventHandler(fNumericUpDown_ValueChanged);
        }

        private void fNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Forwards user edits only. While Init, a Value setter or CancelEdition has events
            // disabled, the change is ignored here.
            if (fEventsEnabled)
                SetAttributeValue(fNumericUpDown.Value);
        }

        private void SetAttributeValue(decimal aValue)
        {
            // The decimal is cast to the attribute's own type: for ATTR_I2, 3.7 becomes 3, and a
            // value outside the short range throws OverflowException. For any other type the
            // attribute is left untouched, yet the event below is still raised.
            switch ((EAttributeTypes)facAttribute.Type)
            {
                case EAttributeTypes.ATTR_I2:
                    facAttribute.Value = (short)aValue;
                    break;
                case EAttributeTypes.ATTR_I4:
                case EAttributeTypes.ATTR_ENUM:
                    facAttribute.Value = (Int32)aValue;
                    break;
                case EAttributeTypes.ATTR_R4:
                case EAttributeTypes.ATTR_ENUM_R4:
                    facAttribute.Value = (float)aValue;
                    break;
            }
            if (ChangeAttributeValue != null)
            {
                ChangeAttributeValue(facAttribute);
            }
        }

        [Browsable(true)]
        public override string Text
        {
            get { return fLabel.Text; }
            set
            {
                base.Text = value;
                fLabel.Text = value;
            }
        }

        #region IacFloatEditor Members

        double IacFloatEditor.Value
        {
            get
            {
                return (double)fNumericUpDown.Value;
            }
            set
            {
                // A read-only editor silently ignores the assignment.
                if (fReadOnly == false)
                {
                    DisableEvents();
                    // Events are off, so this change to the box does not call SetAttributeValue;
                    // the explicit call below writes and announces the value exactly once.
                    fNumericUpDown.Value = (decimal)value;
                    SetAttributeValue((decimal)value);
                    EnableEvents();
                }
            }
        }


        #endregion

        #region IacIntEditor Members

        int IacIntEditor.Value
        {
            get
            {
                // The cast truncates toward zero, so a box holding 2.9 reads as 2.
                return (int)fNumericUpDown.Value;
            }
            set
            {
                if (fReadOnly == false)
                {
                    DisableEvents();
                    fNumericUpDown.Value = value;
                    SetAttributeValue(value);
                    EnableEvents();
                }
            }
        }


        #endregion
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
                // The color is passed on to the inner box, which otherwise keeps its own.
                fNumericUpDown.ForeColor = value;
            }
        }

        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
                fNumericUpDown.BackColor = value;
            }
        }

        #region IacFloatEditor Members

        public void CancelEdition()
        {
            // A read-only editor never changed the attribute, so only the box is reset.
            if (fReadOnly == false)
            {
                SetAttributeValue((decimal)fInitialValue);
            }
            DisableEvents();
            fNumericUpDown.Value = (decimal)fInitialValue;
            EnableEvents();
        }

        public void Init(acAttribute aacAttribute, bool aReadOnly, double aMinValue, double aMaxValue)
        {
            fReadOnly = aReadOnly;
            DisableEvents();

            facAttribute = aacAttribute;
            EAttributeTypes aType = (EAttributeTypes)facAttribute.Type;
            try
            {
                switch (aType)
                {
                    case EAttributeTypes.ATTR_I2:
                        // These are unboxing casts and need the exact boxed type. An int boxed for
                        // an ATTR_I2 attribute throws InvalidCastException, whose message is shown
                        // to the user; fInitialValue then keeps its earlier value, which is 0 on
                        // the first Init.
                        fInitialValue = (short)facAttribute.Value;
                        break;
                    case EAttributeTypes.ATTR_I4:
                    case EAttributeTypes.ATTR_ENUM:
                        fInitialValue = (int)facAttribute.Value;
                        break;
                    case EAttributeTypes.ATTR_R4:
                    case EAttributeTypes.ATTR_ENUM_R4:
                        fInitialValue = (float)facAttribute.Value;
                        break;
                    default:
                        fInitialValue = 0;
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            // Both limits zero means no limit, so the whole decimal range is allowed.
            if (aMinValue == 0 && aMaxValue == 0)
            {
                fNumericUpDown.Minimum = decimal.MinValue;
                fNumericUpDown.Maximum = decimal.MaxValue;
            }
            else
            {
                fNumericUpDown.Minimum = (decimal)aMinValue;
                fNumericUpDown.Maximum = (decimal)aMaxValue;
            }
            // The snapshot must lie between Minimum and Maximum, or NumericUpDown throws
            // ArgumentOutOfRangeException (for example a range of 1 to 10 with a start value of
            // 0). Events are still off, so setting it here does not write back to the attribute.
            fNumericUpDown.Value = (decimal)fInitialValue;
            fNumericUpDown.Enabled = !fReadOnly;
            EnableEvents();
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
