/*
 * Edits one numeric attribute through a track bar and a numeric box that are kept in step with
 * each other. Init binds the attribute, sets the range of both controls and shows the current
 * value while events are off. After that, a change in either control copies the value to the other
 * with fEventsEnabled cleared, so the two don't trigger each other, and UpdateAttribute writes the
 * value back and raises ChangeAttributeValue. The Value setters and CancelEdition set both
 * controls from code, and UpdateAttribute relies on the attribute that Init binds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ACPDFCREACTIVEX;

namespace Cyritra.acPropDlg
{
    public class acSliderStd : acUserControl, IacFloatEditor, IacPropertyEditor, IacIntEditor
    {
        /// <summary>
        /// Set by Init; when true, both controls are disabled and UpdateAttribute writes nothing.
        /// </summary>
        private bool fReadOnly;
        /// <summary>
        /// Attribute value read in Init and restored by CancelEdition.
        /// </summary>
        private double fInitialValue;
        private acAttribute facAttribute;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.NumericUpDown fNumericUpDown;
        private Cyritra.acControls.acTrackBar fTrackBar;
        private Cyritra.acControls.acLabel fLabel;
        public event OnChangeAttributeValue ChangeAttributeValue;

        public acSliderStd()
        {
            InitializeComponent();
            fLabel.AutoSize = true;
        }
        
        /// <summary>
        /// Rounds to the track bar's integer position with banker's rounding (2.5 gives 2, 3.5
        /// gives 4), but writes the unrounded box value to the attribute.
        /// </summary>
        void fNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (fEventsEnabled)
            {
                // Cleared first so that, if the next line raises PositionChanged, that handler
                // returns at once without writing a second time.
                fEventsEnabled = false;
                fTrackBar.Position = (int)Math.Round((double)fNumericUpDown.Value);
                UpdateAttribute((double)fNumericUpDown.Value);
                fEventsEnabled = true;
            }
        }

        /// <summary>
        /// Writes only for I2 and I4, truncated to int (7.9 gives 7), and for R4; other types,
        /// including the enum types Init reads, are left unchanged and raise no event.
        /// </summary>
        private void UpdateAttribute(double aValue)
        {
            if (!fReadOnly)
            {
                EAttributeTypes aAttrType = (EAttributeTypes)facAttribute.Type;
                if (aAttrType == EAttributeTypes.ATTR_I2 || aAttrType == EAttributeTypes.ATTR_I4)
                {
                    facAttribute.Value = (int)aValue;
                    if (ChangeAttributeValue != null)
                        ChangeAttributeValue(facAttribute);
                }
                else if (aAttrType == EAttributeTypes.ATTR_R4)
                {
                    facAttribute.Value = (float)aValue;
                    if (ChangeAttributeValue != null)
                        ChangeAttributeValue(facAttribute);
                }
            }
        }

        /// <summary>
        /// The track bar position is an int, so the box receives whole numbers only from here.
        /// </summary>
        private void fTrackBar_PositionChanged(object sender, EventArgs e)
        {
            if (fEventsEnabled)
            {
                fEventsEnabled = false;
                fNumericUpDown.Value = fTrackBar.Position;
                UpdateAttribute((double)fNumericUpDown.Value);
                fEventsEnabled = true;
            }
        }

        public double Value
        {
            set
            {
                // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum,
                // so this must lie within the range set in Init. The handlers are kept out, so the
                // attribute is written and listeners notified once.
                DisableEvents();
                fNumericUpDown.Value = (decimal)value;
                fTrackBar.Position = (int)Math.Round(value);
                EnableEvents();
                UpdateAttribute(value);
            }
            get
            {
                return (double)fNumericUpDown.Value;
            }
        }

        /// <summary>
        /// Integer path used through IacIntEditor; it follows the same order as the double setter
        /// but needs no rounding.
        /// </summary>
        int IacIntEditor.Value
        {
            set
            {
                DisableEvents();
                fNumericUpDown.Value = value;
                fTrackBar.Position = value;
                EnableEvents();
                UpdateAttribute(value);
            }
            get
            {
                return (int)fNumericUpDown.Value;
            }
        }

        /// <summary>
        /// Caption shown in the label; acPropClass sets it to the translated attribute name.
        /// </summary>
        public override string Text
        {
            set
            {
                fLabel.Text = value;
            }
            get
            {
                return fLabel.Text;
            }
        }

        /// <summary>
        /// Writes the initial value back first, then resets both controls; events stay enabled
        /// while it does so.
        /// </summary>
        public void CancelEdition()
        {
            UpdateAttribute(fInitialValue);
            fNumericUpDown.Value = (decimal)fInitialValue;
            fTrackBar.Position = (int)Math.Round(fInitialValue);
        }

        public void Init(acAttribute aacAttribute, bool aReadOnly, double aMinValue, double aMaxValue)
        {
            fEventsEnabled = false;
            fReadOnly = aReadOnly;
            facAttribute = aacAttribute;
            EAttributeTypes aAttrType = (EAttributeTypes)facAttribute.Type;
            fNumericUpDown.Enabled = !fReadOnly;
            fTrackBar.Enabled = !fReadOnly;

            // When both bounds are 0, the attribute data gives no range and the full int range is
            // allowed. For example, Min 0.5 and Max 10.5 give the box 0.5 to 10.5 but the track
            // bar 0 to 10, because the cast truncates.
            if (aMinValue == 0 && aMaxValue == 0)
            {
                fNumericUpDown.Minimum = int.MinValue;
                fNumericUpDown.Maximum = int.MaxValue;

                fTrackBar.MinValue = int.MinValue;
                fTrackBar.MaxValue = int.MaxValue;
            }
            else
            {
                fNumericUpDown.Minimum = (decimal)aMinValue;
                fNumericUpDown.Maximum = (decimal)aMaxValue;

                fTrackBar.MinValue = (int)aMinValue;
                fTrackBar.MaxValue = (int)aMaxValue;
            }

            // Unboxes according to the declared type, so an I2 value must be boxed exactly as
            // Int16 or the cast throws; ATTR_ENUM is read as Int32, and any other type starts at
            // 0.
            switch (aAttrType)
            {
                case EAttributeTypes.ATTR_I2:
                    fInitialValue = (Int16)facAttribute.Value;
                    break;
                case EAttributeTypes.ATTR_I4:
                case EAttributeTypes.ATTR_ENUM:
                    fInitialValue = (Int32)facAttribute.Value;
                    break;
                case EAttributeTypes.ATTR_R4:
                case EAttributeTypes.ATTR_ENUM_R4:
                    fInitialValue = (float)facAttribute.Value;
                    break;
                default:
                    fInitialValue = 0;
                    break;
            }
            // Throws if the value lies outside the range set above; GetControlForAttr in
            // acPropClass swallows that exception.
            fNumericUpDown.Value = (decimal)fInitialValue;
            fTrackBar.Position = (int)Math.Round(fInitialValue);
            // Re-enabled only after both controls show the value, so Init itself never writes the
            // attribute.
            fEventsEnabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; it also hooks the change handlers of both controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.fLabel = new Cyritra.acControls.acLabel();
            this.fTrackBar = new Cyritra.acControls.acTrackBar();
            this.fNumericUpDown = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.fNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // fLabel
            // 
            this.fLabel.Location = new System.Drawing.Point(0, 3);
            this.fLabel.Name = "fLabel";
            this.fLabel.Size = new System.Drawing.Size(35, 15);
            this.fLabel.TabIndex = 2;
            this.fLabel.Text = "label1";
            // 
            // fTrackBar
            // 
            this.fTrackBar.ActivatedImage = null;
            this.fTrackBar.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fTrackBar.BackgroundImage = global::Cyritra.acControls.Properties.Resources.Slider_bar_Mod4_Trans_96x11;
            this.fTrackBar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.fTrackBar.HintText = null;
            this.fTrackBar.Location = new System.Drawing.Point(32, 24);
            this.fTrackBar.MaxValue = 1;
            this.fTrackBar.MinValue = 0;
            this.fTrackBar.MouseHoverImage = global::Cyritra.acControls.Properties.Resources._03_Zoom_ball;
            this.fTrackBar.Name = "fTrackBar";
            this.fTrackBar.Position = 0;
            this.fTrackBar.ScaleType = Cyritra.acControls.ScaleType.Linear;
            this.fTrackBar.Size = new System.Drawing.Size(100, 11);
            this.fTrackBar.TabIndex = 1;
            this.fTrackBar.ThumbImage = global::Cyritra.acControls.Properties.Resources._03_Zoom_ball;
            this.fTrackBar.Transparent = true;
            this.fTrackBar.TransparentColor = System.Drawing.Color.Fuchsia;
            this.fTrackBar.PositionChanged += new System.EventHandler(fTrackBar_PositionChanged);
            // 
            // fNumericUpDown
            // 
            this.fNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fNumericUpDown.Location = new System.Drawing.Point(155, 19);
            this.fNumericUpDown.Name = "fNumericUpDown";
            this.fNumericUpDown.Size = new System.Drawing.Size(55, 21);
            this.fNumericUpDown.TabIndex = 0;
            this.fNumericUpDown.ValueChanged += new System.EventHandler(this.fNumericUpDown_ValueChanged);
            // 
            // acSliderStd
            // 
            this.Controls.Add(this.fLabel);
            this.Controls.Add(this.fTrackBar);
            this.Controls.Add(this.fNumericUpDown);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "acSliderStd";
            this.Position = new System.Drawing.Point(15, 15);
            this.Size = new System.Drawing.Size(210, 47);
            ((System.ComponentModel.ISupportInitialize)(this.fNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region IacPropertyEditor Members

        /// <summary>
        /// These IacPropertyEditor members forward to the Control members of the same name, so
        /// acPropClass can lay out and parent editors through the interface.
        /// </summary>
        bool IacPropertyEditor.Visible
        {
            get
            {
                return this.Visible;
            }
            set
            {
                this.Visible = value;
            }
        }

        Size IacPropertyEditor.Size
        {
            get
            {
                return this.Size;
            }
            set
            {
                this.Size = value;
            }
        }

        int IacPropertyEditor.Width
        {
            get
            {
                return this.Width;
            }
            set
            {
                this.Width = value;
            }
        }

        int IacPropertyEditor.Height
        {
            get
            {
                return this.Height;
            }
            set
            {
                this.Height = value;
            }
        }

        int IacPropertyEditor.Top
        {
            get
            {
                return this.Top;
            }
            set
            {
                this.Top = value;
            }
        }

        int IacPropertyEditor.Left
        {
            get
            {
                return this.Left;
            }
            set
            {
                this.Left = value;
            }
        }

        Control IacPropertyEditor.Parent
        {
            get
            {
                return this.Parent;
            }
            set
            {
                this.Parent = value;
            }
        }

        #endregion
    }
}
