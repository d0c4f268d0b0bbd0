/*
 * Two property editors for acAttribute values: a button that shows and picks a color, and a
 * labelled drop-down that picks one value from a coded enum. Each follows the same cycle: Init
 * stores the attribute and records its initial value, then shows that value. A user edit writes
 * attribute.Value and raises ChangeAttributeValue. CancelEdition writes the recorded value back.
 * Init must run before any edit or cancel, because until then the stored attribute is null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ACPDFCREACTIVEX;
using Cyritra.acControls;

namespace Cyritra.acPropDlg
{
	/// <summary>
	/// Look alike pushbutton with a color indicator on top of it
	/// </summary>
	public partial class acColorSelectButton : acImageButton, IacColorEditor, IacPropertyEditor
	{
		/// <summary>
		/// Blocks the Value setter and stops CancelEdition from writing to the attribute.
		/// </summary>
		bool fReadOnly;
		/// <summary>
		/// Color captured by Init; CancelEdition restores it.
		/// </summary>
		Color fInitialValue;
		private acAttribute facAttribute;
		/// <summary>
		/// The dialog is created once and reused for every click; FullOpen shows the custom-color
		/// area at once.
		/// </summary>
		ColorDialog fColorDialog;
		const int cMarginX = 3;
		const int cMarginY = 3;
		public acColorSelectButton()
			: base()
		{
			fColorDialog = new ColorDialog();
			fColorDialog.FullOpen = true;
			InitializeComponent();
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
			// The swatch is the client area inset by cMarginX/cMarginY on every side, so a
			// 40x20 button gives a 34x14 swatch at offset (3,3) and the button face shows as a
			// border.
			using (SolidBrush lBrush = new SolidBrush(ForeColor))
				pe.Graphics.FillRectangle(lBrush, new Rectangle(new Point(ClientRectangle.Location.X + cMarginX, ClientRectangle.Location.Y + cMarginY), new Size(ClientRectangle.Width - (2 * cMarginX), ClientRectangle.Height - (2 * cMarginY))));
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			// Seeds the dialog with the displayed color, so OK without changes writes the same
			// color back.
			fColorDialog.Color = this.ForeColor;
			// The Value setter writes the attribute and notifies listeners; a cancelled dialog
			// changes nothing.
			if (fColorDialog.ShowDialog() == DialogResult.OK)
				((IacColorEditor)this).Value = fColorDialog.Color;
		}

		#region "IacColorEditor Members"

		public event OnChangeAttributeValue ChangeAttributeValue;

		/// <summary>
		/// ForeColor doubles as the stored value, so OnPaint's swatch always shows the current
		/// color.
		/// </summary>
		Color IacColorEditor.Value
		{
			get
			{
				return this.ForeColor;
			}
			set
			{
				if (!fReadOnly)
				{
					this.ForeColor = value;
					// ToWin32 packs red into the low byte and blue into the third byte, so pure
					// red (255,0,0) is stored as 255 and pure blue as 16711680.
					facAttribute.Value = System.Drawing.ColorTranslator.ToWin32(value);
					if (ChangeAttributeValue != null)
						ChangeAttributeValue(facAttribute);
				}
			}
		}

		public Point Position
		{
			get
			{
				return new Point(Left, Top);
			}
			set
			{
				Left = value.X;
				Top = value.Y;
			}
		}

		public bool ReadOnly
		{
			get { return fReadOnly; }
			set { fReadOnly = value; }
		}

		/// <summary>
		/// While read-only, the attribute is left alone and no event is raised. ForeColor is still
		/// reset, so the swatch always returns to the initial color.
		/// </summary>
		public void CancelEdition()
		{
            if (!fReadOnly)
            {
                facAttribute.Value = System.Drawing.ColorTranslator.ToWin32(fInitialValue);
                if (ChangeAttributeValue != null)
                    ChangeAttributeValue(facAttribute);
            }
			this.ForeColor = fInitialValue;
		}

		/// <summary>
		/// The switch has only a default branch, so every attribute type is read the same way. The
		/// value must be a boxed int, otherwise the cast throws InvalidCastException.
		/// </summary>
		public void Init(acAttribute aacAttribute, bool aReadOnly, double aMinValue, double aMaxValue)
		{
			fReadOnly = aReadOnly;
			facAttribute = aacAttribute;
            switch (facAttribute.Type)
            {
                default:
					fInitialValue = System.Drawing.ColorTranslator.FromWin32((int)facAttribute.Value);
                    break;
            }
			this.ForeColor = fInitialValue;
			// A disabled button receives no clicks, so a read-only editor never opens the dialog.
			this.Enabled = !fReadOnly;

		}

		/// <summary>
		/// The explicit interface members forward to the inherited Control properties, so the
		/// editor can be laid out through IacPropertyEditor.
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



	/// <summary>
	/// A label on the left with a ComboBox anchored to the right; the selected index is translated
	/// into the attribute's integer value through fValues.
	/// </summary>
	public class acComboBox : acUserControl, IacEnumEditor, IacPropertyEditor
	{
		bool fReadOnly;
		/// <summary>
		/// Holds the initial enum value, or -1 when the attribute was null or its value is not
		/// listed.
		/// </summary>
		int fInitialValue;
		object fInitialAttributeValue;
        acAttribute facAttribute;
        string[] fAliases;
		private System.ComponentModel.IContainer components;
		private acLabel fLabel;
		private ComboBox fComboBox;

		/// <summary>
		/// fValues[i] is the attribute value for item i; InitItems keeps it in step with the
		/// combo's items.
		/// </summary>
		List<int> fValues = new System.Collections.Generic.List<int>();

		public acComboBox()
		{
			InitializeComponent();

			fComboBox.SelectedIndexChanged += new EventHandler(fComboBox_SelectedIndexChanged);
		}

		/// <summary>
		/// Selection changes made while Init has events disabled are ignored here, so Init sets the
		/// selection without writing or notifying.
		/// </summary>
		void fComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
            if (fEventsEnabled)
            {
                if (fReadOnly)
                    this.CancelEdition();
                else
                {
                    if (fComboBox.SelectedIndex >= 0)
                    {
                        // Stores the mapped value, not the index: with values {10, 20}, choosing
                        // the second item writes 20.
                        facAttribute.Value = fValues[fComboBox.SelectedIndex];
                        if (ChangeAttributeValue != null)
                            ChangeAttributeValue(facAttribute);
                    }
                }
            }
		}

		/// <summary>
		/// Clears both lists before filling them, so a second Init does not add duplicates. Index i
		/// in the aliases must match index i in the values.
		/// </summary>
		public void InitItems(string aAttributeName, string aCodedEnum)
        {
			fValues.Clear();
            int[] values;
			acTools.ParseStrEnum(aCodedEnum, out fAliases, out values);
            fValues.AddRange(values);

            fComboBox.Items.Clear();
            foreach (string txt in fAliases)
                fComboBox.Items.Add(txt);
		}

        #region "IacEnumEditor Members"

		public event OnChangeAttributeValue ChangeAttributeValue;

		int IacEnumEditor.Value
		{
			// Returns -1 when nothing is selected.
			get { return fComboBox.SelectedIndex >= 0 ? fValues[fComboBox.SelectedIndex] : -1; }
			// Unlike a user selection, this setter updates the attribute without notifying
			// listeners. A value that is not in the list clears the selection and leaves the
			// attribute unchanged.
			set
			{
				if (!fReadOnly)
				{
					fComboBox.SelectedIndex = fValues.IndexOf(value);
					if (fComboBox.SelectedIndex >= 0)
						facAttribute.Value = fValues[fComboBox.SelectedIndex];
				}
			}
		}


		/// <summary>
		/// Text is redirected to the label caption; the combo's own text is not exposed.
		/// </summary>
		public override string Text
		{
			get
			{
				return fLabel.Text;
			}
			set
			{
				fLabel.Text = value;
			}
		}



		/// <summary>
		/// Restores the raw initial attribute object before reselecting. When fInitialValue is -1,
		/// IndexOf finds nothing and the selection is cleared.
		/// </summary>
		public void CancelEdition()
		{
            if (!fReadOnly)
            {
                facAttribute.Value = fInitialAttributeValue;
                if (ChangeAttributeValue != null)
                    ChangeAttributeValue(facAttribute);
            }
			fComboBox.SelectedIndex = fValues.IndexOf(fInitialValue);
		}

		/// <summary>
		/// Every listed case falls through to default, so all attribute types share one path.
		/// </summary>
		public void Init(acAttribute aacAttribute, bool aReadOnly, double aMinValue, double aMaxValue)
		{
			fReadOnly = aReadOnly;

            this.DisableEvents();
			{
				switch (aacAttribute.Type)
				{
					case acAttrubuteType.atShortEnum:
                    case acAttrubuteType.atEnum:
                    case acAttrubuteType.atPageFormat:
                    case acAttrubuteType.atUOM:
                    case acAttrubuteType.atLineStyle:
                    case acAttrubuteType.atLineEndStyles:
                    default:

						facAttribute = aacAttribute;
						// CancelEdition writes this back, even when it is null or not listed.
						fInitialAttributeValue = facAttribute.Value;
						this.InitItems(facAttribute.Name, facAttribute.Values);
						if (facAttribute.Value != null)
						{
							// The value is read through its text form, so text that int.Parse
							// cannot read throws FormatException.
							fInitialValue = int.Parse(facAttribute.Value.ToString());
                            int i = fValues.IndexOf(fInitialValue);
                            // Checking against Items.Count guards against a parse that yields more
                            // values than aliases.
                            if ((i >= 0) && (i < fComboBox.Items.Count))
                                fComboBox.SelectedIndex = i;
                            else
                            {
                                fInitialValue = -1;
                                fComboBox.SelectedIndex = -1;
                            }
						}

						else
                        {
							fInitialValue = -1;
                            fComboBox.SelectedIndex = -1;
                        }
						break;
				}
			}
            // Events are enabled only after the selection is final, so later user picks reach the
            // handler.
            fComboBox.Enabled = !fReadOnly;
            EnableEvents();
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

		private void InitializeComponent()
		{
			this.fComboBox = new System.Windows.Forms.ComboBox();
			this.fLabel = new acLabel();
			this.SuspendLayout();
			// 
			// fComboBox
			// 
			this.fComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.fComboBox.DropDownWidth = 130;
			this.fComboBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.fComboBox.Location = new System.Drawing.Point(116, 0);
			this.fComboBox.Name = "fComboBox";
			this.fComboBox.Size = new System.Drawing.Size(100, 21);
			this.fComboBox.TabIndex = 4;
			// 
			// fLabel
			// 
			this.fLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			this.fLabel.Location = new System.Drawing.Point(0, 3);
			this.fLabel.Name = "fLabel";
			this.fLabel.Size = new System.Drawing.Size(35, 15);
			this.fLabel.TabIndex = 5;
			this.fLabel.Text = "label1";
			// 
			// acComboBox
			// 
			this.Controls.Add(this.fComboBox);
			this.Controls.Add(this.fLabel);
			this.Name = "acComboBox";
			this.Position = new System.Drawing.Point(15, 15);
			this.Size = new System.Drawing.Size(210, 25);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#region "IacPropertyEditor Members"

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
