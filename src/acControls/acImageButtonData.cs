/*
 * Designer-settable bag of settings for one image button: images, text, font, size, paddings,
 * positions and a mouse-over colour. It implements IComponent so it can carry a designer Site, and
 * its properties store values without redrawing or checking anything.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Cyritra.acControls
{
	/// <summary>
	/// DesignTimeVisible false keeps instances out of the designer's component tray.
	/// </summary>
	[Serializable]
	[DesignTimeVisible(false)]
	public class acImageButtonData : IComponent
	{
		protected EItemAlign fImagePosition;
		protected Padding fImagePadding;
		#region Declaration

		/// <summary>
		/// Defaults are a 10-point generic sans-serif font, the text "Action" and a 100 by 100
		/// size.
		/// </summary>
		private Font fFont= new Font(FontFamily.GenericSansSerif, 10, FontStyle.Regular);
		private Image fImageUp;
		private Image fImageDown;
		private string fText= "Action";
		private ISite fSite;
		private Size fSize= new Size(100,100);

		protected Padding fTextPadding;
		protected EItemAlign fTextPosition;
		/// <summary>
		/// Stored here only; nothing in this class acts on it.
		/// </summary>
		protected bool fChangeBackgroundOnMouseOver;
		private Color fColorOnMouseOver;
		#endregion


		#region Properties

		public EItemAlign ImagePosition {
			get {return fImagePosition;}
			set {fImagePosition= value;}
		}

		public Padding ImagePadding {
			get {return fImagePadding;}
			set {fImagePadding= value;}
		}

		public Image ImageUp {
			get { return fImageUp; }
			set { fImageUp = value; }
		}

		public Image ImageDown
		{
			get { return fImageDown; }
			set { fImageDown = value; }
		}

		public Font Font
		{
			get {return fFont;}
			set {fFont= value;}
		}

		public Padding TextPadding
		{
			get { return fTextPadding; }
			set { fTextPadding = value; }
		}

		public EItemAlign TextPosition
		{
			get { return fTextPosition; }
			set { fTextPosition = value; }
		}

		public string Text
		{
			get { return fText; }
			set { fText = value; }
		}

		public Size Size
		{
			get { return fSize; }
			set { fSize= value; }
		}

		public bool ChangeBackgroundOnMouseOver
		{
			get { return fChangeBackgroundOnMouseOver; }
			set { fChangeBackgroundOnMouseOver = value; }
		}

		public Color ColorOnMouseOver
		{
			get { return fColorOnMouseOver; }
			set { fColorOnMouseOver = value; }
		}
		#endregion


		public event EventHandler Disposed;
		public ISite Site
		{
			get { return fSite; }
			set { fSite= value; }
		}

		/// <summary>
		/// Raises Disposed and does nothing else; the font and images are left as they are.
		/// </summary>
		public void Dispose()
		{
			if (this.Disposed != null)
				this.Disposed(this, new EventArgs());
		}
	}
}
