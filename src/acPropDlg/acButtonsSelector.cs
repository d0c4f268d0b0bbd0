/*
 * Shows one enumerated attribute value as a row of stay-pushed image buttons beside a label, one
 * button per alias coded in the attribute's Values string, and writes the chosen value back to the
 * acAttribute. Init must run first. It stores the attribute and the read-only flag, has
 * InitButtons build the buttons and lay them out right to left, moves them below the label if the
 * label reaches them, and pushes the button for the attribute's starting value. Clicks, Index and
 * Value all convert the choice through UpdateValue, raise ChangeAttributeValue, and leave at most
 * one button pushed through UpdateInternals and RaiseOthers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using ACPDFCREACTIVEX;
using Cyritra.acControls;

namespace Cyritra.acPropDlg
{

    public class acButtonsSelector : acUserControl, IacEnumEditor, IacPropertyEditor
    {
        private bool fReadOnly;
        private acAttribute facAttribute;

        /// <summary>
        /// Runs parallel to fAliases and, once InitButtons has reversed fButtons, to fButtons as
        /// well: entry k is the numeric value of button k.
        /// </summary>
        protected List<int> fValues;

        protected string[] fAliases;
        protected List<acImageButton> fButtons;
        /// <summary>
        /// Above this many aliases the buttons split into two rows.
        /// </summary>
        private const int cMaxButtonsInFirstRow = 5;

        /// <summary>
        /// Floor for a row's height when every button is smaller.
        /// </summary>
        public const int fButtonsMinimalHeight = 10;
        /// <summary>
        /// Minimum control height per row of buttons.
        /// </summary>
        public const int fMinimalHeight = 25;
        private const int cTopMargin = 2;
        /// <summary>
        /// X of the leftmost button as returned by InitButtons; CheckTextOverlap compares the label
        /// width against it.
        /// </summary>
        private int fLeftButtonsLimit;
        /// <summary>
        /// Set once the buttons have been shifted below the label, so they are not shifted a second
        /// time.
        /// </summary>
        private bool fButtonsBelowLabel;

        private System.ComponentModel.IContainer components = null;
        private acLabel fLabel;

        protected int fValue;
        /// <summary>
        /// Stays -1 until Init reads the attribute's starting value; CancelEdition returns to this
        /// value.
        /// </summary>
        private int fInitialValue = -1;
        /// <summary>
        /// Position in fButtons and fValues of the pushed button; -1 means nothing is selected.
        /// </summary>
        private int fCurrentIndex = -1;

        public event OnChangeAttributeValue ChangeAttributeValue;

        public acButtonsSelector()
        {
            fButtons = new List<acImageButton>();
            fValues = new List<int>();
            InitializeComponent();
        }

        /// <summary>
        /// Lets a subclass add a button it built itself; null and already registered buttons are
        /// ignored.
        /// </summary>
        protected void RegisterButton(acImageButton aButton)
        {
            if (aButton != null && !fButtons.Contains(aButton))
            {
                aButton.ButtonMode = ButtonMode.StayPushed;
                fButtons.Add(aButton);
                aButton.Click += new EventHandler(aButton_Click);
            }
        }

        /// <summary>
        /// In read-only mode the click is undone: CancelEdition pushes the starting value's button
        /// again, and because fReadOnly is set it neither writes the attribute nor raises the
        /// event.
        /// </summary>
        private void aButton_Click(object sender, EventArgs e)
        {
            if (sender != null)
            {
                acImageButton lButton = (acImageButton)sender;
                RaiseOthers(lButton);
                fCurrentIndex = fButtons.IndexOf(lButton);
                if(fReadOnly)
                {
                    CancelEdition();
                }
                else
                {
                    UpdateValue(fValues[fCurrentIndex]);
                    if (ChangeAttributeValue != null)
                    {
                        ChangeAttributeValue(facAttribute);
                    }
                }
                
            }
        }

        public override string Text
        {
            get
            {
                return fLabel.Text;
            }
            set
            {
                fLabel.Text = value;
                CheckTextOverlap();
            }
        }


        /// <summary>
        /// Parses the coded enum into aliases and values, creates one button per alias, sizes the
        /// control and returns the smallest Left used. With six aliases and no images, every button
        /// is 50x23, so the row height is 23. Indices 5 and 4 sit at top 23 with Left Width-50 and
        /// Width-100. Index 3 restarts at Width-50 on top 0, index 0 lands at Width-200, which is
        /// returned, and the height becomes max(25, 23)*2 = 50.
        /// </summary>
        private int InitButtons(string aAttributeName, string aCodedEnum)
        {
            int lLeftLimit = this.Width;
            int lActualLeft = this.Width;
            int[] lValues;
            acTools.ParseStrEnum(aCodedEnum, out fAliases, out lValues);
            fValues.AddRange(lValues);
            int lRowHeight = acButtonsSelector.fButtonsMinimalHeight;
            
            int lActualTop = 0;

            // Walking the aliases from last to first places each button just left of the previous
            // one, so alias 0 ends leftmost. fButtons fills in this reversed order and is flipped
            // after the loop so that fButtons[k] matches fValues[k].
            for (int i = fAliases.Length - 1; i >= 0; i--)
            {
                string lAlias = fAliases[i];
                // Get All possible images 
                acImageButton lButton = new acImageButton();
                lButton.ButtonMode = ButtonMode.StayPushed;
                lButton.MouseUp += new MouseEventHandler(aButton_Click);
                this.Controls.Add(lButton);
                lButton.Parent = this;
                lButton.TransparentColor = Color.Magenta;
                lButton.Transparent = true;
                // Buttons are disabled in read-only mode, which needs fReadOnly set before this
                // runs.
                lButton.Enabled = !fReadOnly;
                fButtons.Add(lButton);
                lButton.ImageUp = GetImage(aAttributeName, lAlias, ImageType.UP);
                lButton.ImageDown = GetImage(aAttributeName, lAlias, ImageType.DOWN);
                lButton.MouseHoverImage = GetImage(aAttributeName, lAlias, ImageType.HOVER);
                lButton.HintText = lAlias;

                if (lButton.ImageUp != null)
                {
                    // Buttons Height must be defined by the taller image

                    lRowHeight = Math.Max(lRowHeight, lButton.ImageUp.Height);
                    lButton.Width = lButton.ImageUp.Width;
                    lButton.Height = lButton.ImageUp.Height;
                }
                else
                {
                    // no need to store "default" sizes for the button itself.
                    lButton.Text = lAlias;
                    // Without an up image, the button shows its alias as text at a fixed 50x23.
                    lButton.Height = 23;
                    lButton.Width = 50;
                    lRowHeight = Math.Max(lRowHeight, lButton.Height);
                }

                // When there are more than 5 aliases, indices 4 and up take the second row at y
                // lRowHeight, the tallest button so far, and the rest stay on row 0. The left edge
                // resets to the right border at row 0's first button, index 3.
                if(fAliases.Length > cMaxButtonsInFirstRow)
                {
                    if (i + 1 > cMaxButtonsInFirstRow - 1)
                    {
                        lActualTop = lRowHeight;
                    }
                    else
                    {
                        lActualTop = 0;
                    }
                    if (i == cMaxButtonsInFirstRow - 2)
                    {
                        lActualLeft = this.Width;
                    }
                    
                }
                lButton.Top = lActualTop;

                lActualLeft -= lButton.Width;

                lButton.Left = lActualLeft;

                if (lLeftLimit > lActualLeft)
                {
                    lLeftLimit = lActualLeft;
                }
            }
            // When added to the panel, they are added in the reverse order. 

            fButtons.Reverse();

            if (fAliases.Length > cMaxButtonsInFirstRow)
            {
                // Each row gets at least fMinimalHeight, and two rows double it.
                this.Height = Math.Max(fMinimalHeight, lRowHeight)*2;
            }
            else
            {
                this.Height = Math.Max(fMinimalHeight, lRowHeight);
            }

            return lLeftLimit;
        }

        /// <summary>
        /// Asks for the resource named by attribute, alias and image kind joined with underscores;
        /// attribute X, alias Y and ImageType.UP give "X_Y_UP". Any failure yields null, which
        /// InitButtons turns into a text button.
        /// </summary>
        private Image GetImage(string aAttributeName, string aAlias, ImageType aImageType)
        {
            try
            {
                return acTools.GetResourceImage(aAttributeName + "_" + aAlias + "_" + aImageType.ToString());
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Setting is ignored in read-only mode. A negative index releases every button without
        /// touching the attribute; otherwise the value at that index is written and reported, and
        /// its button is pushed. The index must be below fValues.Count for the list lookup.
        /// </summary>
        public int Index //interface
        {
            get
            {
                return fCurrentIndex;
            }
            set
            {
                if (!fReadOnly)
                {
                    fCurrentIndex = value;
                    if (fCurrentIndex >= 0)
                    {
                        UpdateValue(fValues[fCurrentIndex]);
                        if (ChangeAttributeValue != null)
                        {
                            ChangeAttributeValue(facAttribute);
                        }
                        UpdateInternals(fValues[fCurrentIndex]);
                    }
                    else
                    {
                        RaiseOthers(null);
                    }
                }
            }
        }

        /// <summary>
        /// Releases every button except aImageButton; passing null releases all of them.
        /// </summary>
        private void RaiseOthers(acImageButton aImageButton)
        {
            foreach (acImageButton lButton in fButtons)
            {
                if (lButton != aImageButton)
                {
                    lButton.ButtonState = ButtonState.Normal;
                }
            }
        }

        /// <summary>
        /// Get returns -1 when nothing is selected. Set looks the value up in fValues, and a value
        /// not in the list releases all buttons and leaves fCurrentIndex at -1.
        /// </summary>
        public int Value
        {
            get
            {
                if (fValues != null && fCurrentIndex >= 0 && fCurrentIndex < fValues.Count)
                {
                    return fValues[fCurrentIndex];
                }
                return -1;
            }
            set
            {
                if (!fReadOnly)
                {
                    fCurrentIndex = fValues.IndexOf(value);
                    if (fCurrentIndex >= 0 && fCurrentIndex < fButtons.Count)
                    {
                        if (!fReadOnly)
                        {
                            UpdateValue(value);
                            if (ChangeAttributeValue != null)
                            {
                                ChangeAttributeValue(facAttribute);
                            }

                        }
                        UpdateInternals(value);
                    }
                    else
                    {
                        RaiseOthers(null);
                    }
                }
                
            }
        }

        /// <summary>
        /// Button states always return to the starting value, even in read-only mode, but the
        /// attribute is written and listeners are told only when editable.
        /// </summary>
        public void CancelEdition() //interface
        {
            if (!fReadOnly)
            {
                UpdateValue(fInitialValue);
                if (ChangeAttributeValue != null)
                {
                    ChangeAttributeValue(facAttribute);
                }
            }
            UpdateInternals(fInitialValue);
        }

        /// <summary>
        /// Stores the int as the CLR type the attribute type expects: 3 becomes short 3 for ATTR_I2
        /// and 3.0f for ATTR_R4. For any other type the attribute is left unchanged.
        /// </summary>
        private void UpdateValue(int aNewValue)
        {
            switch ((EAttributeTypes)facAttribute.Type)
            {
                case EAttributeTypes.ATTR_I2:
                    //Value as a CSharp value
                    facAttribute.Value = (short)aNewValue;
                    break;
                case EAttributeTypes.ATTR_ENUM:
                case EAttributeTypes.ATTR_I4:
                    //Value as a CSharp value
                    facAttribute.Value = aNewValue;
                    break;
                case EAttributeTypes.ATTR_R4:
                case EAttributeTypes.ATTR_ENUM_R4:
                    //Value as a CSharp value
                    facAttribute.Value = (float)aNewValue;
                    break;
            }
        }

        /// <summary>
        /// Order matters: fReadOnly must be set before InitButtons sets each button's Enabled, and
        /// fLeftButtonsLimit must be filled before CheckTextOverlap compares against it.
        /// </summary>
        public void Init(acAttribute aacAttribute, bool aReadOnly, double aMinValue, double aMaxValue) //interface
        {
            fReadOnly = aReadOnly;
            EAttributeTypes lType = (EAttributeTypes)aacAttribute.Type;
            facAttribute = aacAttribute;

            fLeftButtonsLimit = InitButtons(facAttribute.Name, facAttribute.Values);

            CheckTextOverlap();

            switch (lType)
            {
                case EAttributeTypes.ATTR_I2:
                    //Value as a CSharp value
                    fInitialValue = (short)facAttribute.Value;
                    break;
                case EAttributeTypes.ATTR_ENUM:
                case EAttributeTypes.ATTR_I4:
                    //Value as a CSharp value
                    fInitialValue = (int)facAttribute.Value;
                    break;
                case EAttributeTypes.ATTR_R4:
                case EAttributeTypes.ATTR_ENUM_R4:
                    // The int cast truncates toward zero, so 2.7f selects the button whose value
                    // is 2.
                    float lFloatValue = (float)facAttribute.Value;
                    fInitialValue = (int)lFloatValue;
                    break;
                // Other attribute types start at 0, which selects the button with value 0 if one
                // exists.
                default:
                    fInitialValue = 0;
                    break;
            }
            UpdateInternals(fInitialValue);
        }

        /// <summary>
        /// When the label extends past the leftmost button, every button moves below the label and
        /// the control grows to match. The Text setter calls this as well; buttons already moved
        /// stay where they are.
        /// </summary>
        private void CheckTextOverlap()
        {
            // The shift is the label's bottom plus cTopMargin; with the designer layout (top 6,
            // height 15) that is 6 + 15 + 2 = 23 pixels for every button and for the control
            // height.
            if (!fButtonsBelowLabel && fLabel.Width > fLeftButtonsLimit)
            {
                fButtonsBelowLabel = fButtons.Count > 0;
                foreach (acImageButton lButton in fButtons)
                {
                    lButton.Top += (fLabel.Top + fLabel.Height + cTopMargin);
                }
                this.Height += (fLabel.Top + fLabel.Height + cTopMargin);
            }
        }

        /// <summary>
        /// Recomputes fCurrentIndex from the value rather than taking it from the caller, then
        /// pushes that button and releases the rest; an unknown value releases all buttons and
        /// leaves the index at -1.
        /// </summary>
        private void UpdateInternals(int aValue)
        {
            fCurrentIndex = fValues.IndexOf(aValue);
            if (fCurrentIndex >= 0 && fCurrentIndex < fButtons.Count)
            {
                fButtons[fCurrentIndex].ButtonState = ButtonState.Pushed;
                RaiseOthers(fButtons[fCurrentIndex]);
            }
            else
            {
                RaiseOthers(null);
            }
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
        /// Designer layout: label at (0, 6), and the control is 210 wide and fMinimalHeight tall
        /// until InitButtons resizes it.
        /// </summary>
        private void InitializeComponent()
        {
            this.fLabel = new acLabel();
            this.SuspendLayout();
            // 
            // fLabel
            // 
            this.fLabel.Location = new System.Drawing.Point(0, 6);
            this.fLabel.Name = "fLabel";
            this.fLabel.Size = new System.Drawing.Size(35, 15);
            this.fLabel.TabIndex = 0;
            this.fLabel.Text = "fLabel";
            // 
            // acButtonsSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.fLabel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "acButtonsSelector";
            this.Position = new System.Drawing.Point(15, 15);
            this.Size = new System.Drawing.Size(210, fMinimalHeight);
            this.ResumeLayout(false);
            this.PerformLayout();
        }


        #region IacPropertyEditor Members

        /// <summary>
        /// The explicit IacPropertyEditor members below only forward to the matching Control
        /// properties.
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
