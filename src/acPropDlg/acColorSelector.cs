/*
 * Builds a labeled color editor out of a caption label and a color-select button. Caption text
 * goes to the label, while color value, cancel, initialization and change-event calls are
 * forwarded to the button. The IacPropertyEditor members map onto the control's own visibility,
 * size, position and parent, so a host can place it like any other property editor.
 */
using System.Drawing;
using System.Windows.Forms;
using ACPDFCREACTIVEX;
using Cyritra.acControls;

namespace Cyritra.acPropDlg
{
    public partial class acColorSelector : acUserControl, IacColorEditor, IacPropertyEditor
    {
        /// <summary>
        /// InitializeComponent has to run first because it creates fLabel and facColorSelectButton,
        /// which the members below read.
        /// </summary>
        public acColorSelector()
        {
            InitializeComponent();
        }

        //IacColorEditor Members

        public override string Text
        {
            get
            {
                // Reads and writes the label's caption instead of the control's own text, so the
                // caption the designer sets is what callers see.
                return fLabel.Text;
            }

            set
            {
                fLabel.Text = value;
            }
        }

        public Color Value
        {
            get
            {
                // The cast calls the button's IacColorEditor implementation; with no button the
                // result is Color.Empty.
                if (facColorSelectButton != null)
                    return ((IacColorEditor)facColorSelectButton).Value;
                return Color.Empty;
            }

            set
            {
                // With no button the assigned color is dropped and not kept anywhere.
                if (facColorSelectButton != null)
                    ((IacColorEditor)facColorSelectButton).Value = value;
            }
        }

        public void CancelEdition()
        {
            if (facColorSelectButton != null)
                facColorSelectButton.CancelEdition();
        }

        public void Init(acAttribute aacAttribute, bool aReadOnly, double aMinValue, double aMaxValue)
        {
            facColorSelectButton.Init(aacAttribute, aReadOnly, aMinValue, aMaxValue);
        }

        public event OnChangeAttributeValue ChangeAttributeValue
        {
            // Handlers are attached directly to the button, so they are raised by the button
            // itself; a handler added while the button is null is not stored.
            add
            {
                if (facColorSelectButton != null)
                {
                    facColorSelectButton.ChangeAttributeValue += value;
                }
            }

            remove
            {
                if (facColorSelectButton != null)
                    facColorSelectButton.ChangeAttributeValue -= value;
            }
        }

        #region IacPropertyEditor Members

        /// <summary>
        /// Explicit implementations are reachable only through an IacPropertyEditor reference, and
        /// each one maps to the inherited Control member of the same name.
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
