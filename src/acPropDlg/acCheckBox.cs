/*
 * Edits a boolean attribute with a check box and a label, copying each change of the check state
 * into the acAttribute and raising ChangeAttributeValue. Init stores the attribute and its
 * starting value while fEventsEnabled is cleared, so the first check does not count as an edit. In
 * read-only mode, CancelEdition reverts any user change.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using ACPDFCREACTIVEX;
using Cyritra.acControls;

namespace Cyritra.acPropDlg
{
    public class acCheckBox : acUserControl, IacBoolEditor, IacPropertyEditor
    {
        private bool fReadOnly;
        private acAttribute facAttribute;
        /// <summary>
        /// Attribute value at Init time; CancelEdition returns to it.
        /// </summary>
        private bool fInitialValue;

        private System.ComponentModel.IContainer components = null;
        private acLabel facLabel;
        private System.Windows.Forms.CheckBox fCheckBox;

        public event OnChangeAttributeValue ChangeAttributeValue;


        public acCheckBox()
        {
            InitializeComponent();

            fEventsEnabled = true;
            fCheckBox.CheckedChanged += new EventHandler(fCheckBox_CheckedChanged);
        }

        /// <summary>
        /// In read-only mode, CancelEdition sets Checked back, which runs this handler once more.
        /// The second call sets Checked to the value it already has, and CheckedChanged fires only
        /// on a real change, so it stops there.
        /// </summary>
        private void fCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (fEventsEnabled)
            {
                if (fReadOnly)
                {
                    CancelEdition();
                }
                else
                {
                    facAttribute.Value = fCheckBox.Checked;

                    if (ChangeAttributeValue != null)
                    {
                        ChangeAttributeValue(facAttribute);
                    }
                }                
            }
        }

        /// <summary>
        /// Ignored when read-only. Setting Checked to a new value already runs the handler, which
        /// stores and reports it; the lines after store and report it again, so listeners can see
        /// two events for one change.
        /// </summary>
        bool IacBoolEditor.Value //interface
        {
            get
            {
                return fCheckBox.Checked;
            }
            set
            {
                if (!fReadOnly)
                {
                    fCheckBox.Checked = value;
                    facAttribute.Value = fCheckBox.Checked;
                    if (ChangeAttributeValue != null)
                    {
                        ChangeAttributeValue(facAttribute);
                    }
                }
                
            }
        }

        public bool ReadOnly
        {
            get { return fReadOnly; }
            set { fReadOnly = value; }
        }


        public override string Text
        {
            get
            {
                return facLabel.Text;
            }
            set
            {
                facLabel.Text = value;
            }
        }

        /// <summary>
        /// Checked is reset even when read-only, so the box always shows the starting value; the
        /// attribute is written back and listeners are told only when editable.
        /// </summary>
        public void CancelEdition() //interface
        {
            fCheckBox.Checked = fInitialValue;
            if (!fReadOnly)
            {
                facAttribute.Value = fCheckBox.Checked;
                if (ChangeAttributeValue != null)
                {
                    ChangeAttributeValue(facAttribute);
                }
            }
        }

        /// <summary>
        /// The attribute's Value must hold a boxed bool, or the cast throws. Events stay off while
        /// Checked is first set, so this first value is neither written back nor reported.
        /// </summary>
        public void Init(acAttribute aacAttribute, bool aReadOnly,double aMinValue,double aMaxValue) //interface
        {
            fReadOnly = aReadOnly;
            fEventsEnabled = false;
            facAttribute = aacAttribute;
            fInitialValue = (bool)aacAttribute.Value;
            
            fCheckBox.Checked = fInitialValue;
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
        /// Designer layout: a 13x13 check box at (0, 0), with the label to its right at x 16.
        /// </summary>
        private void InitializeComponent()
        {
            this.facLabel = new acLabel();
            this.fCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // facLabel
            // 
            this.facLabel.Location = new System.Drawing.Point(16, 0);
            this.facLabel.Name = "facLabel";
            this.facLabel.Size = new System.Drawing.Size(47, 15);
            this.facLabel.TabIndex = 0;
            this.facLabel.Text = "facLabel";
            // 
            // fCheckBox
            // 
            this.fCheckBox.Location = new System.Drawing.Point(0, 0);
            this.fCheckBox.Name = "fCheckBox";
            this.fCheckBox.Size = new System.Drawing.Size(13, 13);
            this.fCheckBox.TabIndex = 1;
            this.fCheckBox.UseVisualStyleBackColor = true;
            // 
            // acCheckBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.fCheckBox);
            this.Controls.Add(this.facLabel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "acCheckBox";
            this.Position = new System.Drawing.Point(15, 15);
            this.Size = new System.Drawing.Size(200, 15);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region IacPropertyEditor Members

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
