/*
 * Builds a tab control from a list of category names: each category gets a button on one edge of
 * the control and an auto-sizing gradient panel in the remaining area. Clicking a button shows
 * that category's panel and hides the rest. Either Initialize overload stores the layout, colour
 * or image settings and then calls AddCategories, which creates the controls, positions the
 * buttons, computes the panel rectangle, places the panels and selects the first category. Buttons
 * and panels are keyed by category name, and each button's Name holds its category so the click
 * handler can find it again. Callers fill the panels through the indexer, GetContainer or
 * Containers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Cyritra.acControls
{
    public class acTabControl : UserControl
    { 
        /// <summary>
        /// Chosen by whichever Initialize overload runs last, and read by AddCategories to decide
        /// which kind of button to build.
        /// </summary>
        enum TabButtonType
        {
            acImageButton,
            acGradientButton
        }

        private string fSelectedCategory;
        /// <summary>
        /// Button per category; AddCategories uses its keys to skip categories that already have a
        /// button, and its count drives the alignment arithmetic.
        /// </summary>
        private Dictionary<string, acButton> facButtons;
        /// <summary>
        /// Reverse map from button back to category, filled alongside facButtons.
        /// </summary>
        private Dictionary<acButton, string> facCategoriesByButtons;
        /// <summary>
        /// Content panel per category; only the selected one is visible.
        /// </summary>
        private Dictionary<string, acGradientPanel> fPanels;
        private List<String> fCategories;
        /// <summary>
        /// Per-category images used only when building image buttons; each key must match an entry
        /// in fCategories or AddCategories throws on lookup.
        /// </summary>
        private Dictionary<string, Image> fImageUpByCategory;
        private Dictionary<string, Image> fImageDownByCategory;
        private Dictionary<string, Image> fImageHoverByCategory;
        private Padding fTabsImagePadding;
        private Padding fTabsTextPadding;
        private int fTabButtonsWidth;
        private int fTabButtonsHeight;
        private TabsPosition fTabsPosition;
        private Color fGradientColor1;
        private Color fGradientColor2;
        private TabButtonType fButtonType;
        private Color fTabButtonPushedGradientColor1;
        private Color fTabButtonPushedGradientColor2;
        private Color fTabButtonNormalGradientColor1;
        private Color fTabButtonNormalGradientColor2;
        private GradientDirection fTabButtonsGradientDirection;
        /// <summary>
        /// Area left over once the button strip is taken out; recomputed by CreatePanelRectangle
        /// and read by SetPanelsLocations.
        /// </summary>
        private Rectangle fPanelRectangle;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Center is used until an Initialize overload sets another alignment.
        /// </summary>
        private TabsAlign fTabsAlign = TabsAlign.Center;

        private TabsAlign TabsAlign => fTabsAlign;
        public TabsPosition TabsPosition => fTabsPosition;

        /// <summary>
        /// Background painting is routed to OnPaint, so the whole control is filled with BackColor
        /// in one pass instead of the base background drawing.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            OnPaint(e);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            using (SolidBrush lBrush = new SolidBrush(this.BackColor))
                e.Graphics.FillRectangle(lBrush, 0, 0, this.Width, this.Height);
        }

        /// <summary>
        /// Only the button, panel and reverse maps are created here; Clear and AddCategories depend
        /// on them being non-null, while fCategories and the image maps stay null until Initialize.
        /// </summary>
        public acTabControl()
        {
            InitializeComponent();

            facButtons = new Dictionary<string, acButton>();
            fPanels = new Dictionary<string, acGradientPanel>();
            facCategoriesByButtons = new Dictionary<acButton, string>();
            this.Margin = new Padding(0);
            this.Padding = new Padding(0);
        }
        /// <summary>
        /// Does not call Clear, so AddCategories skips any category that already has a button and
        /// that button keeps its earlier settings. Panels take the current GradientColor1/2 values
        /// when they are created.
        /// </summary>
        public void Initialize(string[] aCategories, Color aPushedGradientColor1, Color aPushedGradientColor2, Color aNormalGradientColor1, Color aNormalGradientColor2, GradientDirection aButtonsGradientDirection, int aTabsWidth, int aTabsHeight, TabsPosition aTabsPosition, TabsAlign aTabsAlign)
        {
            fTabsPosition = aTabsPosition;
            fTabsAlign = aTabsAlign;

            fTabButtonPushedGradientColor1 = aPushedGradientColor1;
            fTabButtonPushedGradientColor2 = aPushedGradientColor2;
            fTabButtonNormalGradientColor1 = aNormalGradientColor1;
            fTabButtonNormalGradientColor2 = aNormalGradientColor2;
            fTabButtonsGradientDirection = aButtonsGradientDirection;
            fCategories = new List<string>(aCategories);
            fTabButtonsWidth = aTabsWidth;
            fTabButtonsHeight = aTabsHeight;
            fButtonType = TabButtonType.acGradientButton;
            AddCategories();
        }
        /// <summary>
        /// Clear runs first, so earlier buttons and panels are removed and rebuilt. The three image
        /// arrays are read in parallel with aCategories and must be at least as long; a repeated
        /// category name makes Dictionary.Add throw.
        /// </summary>
        public void Initialize(string[] aCategories, Image[] aThumbImagesUp, Image[] aThumbImagesDown, Image[] aThumbImagesHover, Padding aTabsImagePadding, Padding aTabsTextPadding, int aTabsWidth, int aTabsHeight, Color  aTabsBackColor, TabsPosition aTabsPosition, TabsAlign aTabsAlign)
        {
            Clear();
            this.BackColor = aTabsBackColor;
            fTabsPosition = aTabsPosition;
            fTabsAlign = aTabsAlign;
            fImageUpByCategory = new Dictionary<string, Image>();
            for (int lLoop = 0; lLoop < aCategories.Length; lLoop++)
            {                
                fImageUpByCategory.Add(aCategories[lLoop], aThumbImagesUp[lLoop]);
            }
            fImageDownByCategory = new Dictionary<string, Image>();
            for (int lLoop = 0; lLoop < aCategories.Length; lLoop++)
            {
                fImageDownByCategory.Add(aCategories[lLoop], aThumbImagesDown[lLoop]);
            }
            fImageHoverByCategory = new Dictionary<string, Image>();
            for (int lLoop = 0; lLoop < aCategories.Length; lLoop++)
            {
                fImageHoverByCategory.Add(aCategories[lLoop], aThumbImagesHover[lLoop]);
            }
            fTabsImagePadding = aTabsImagePadding;
            fTabsTextPadding = aTabsTextPadding;

            fCategories = new List<string>(aCategories);
            fTabButtonsWidth = aTabsWidth;
            fTabButtonsHeight = aTabsHeight;
            fButtonType = TabButtonType.acImageButton;
            AddCategories();
        }
        /// <summary>
        /// Returns the offset of the first button along the tab edge: the X offset for Top/Button
        /// strips, the Y offset for Left/Right strips. Example: Width 500, button width 100, three
        /// buttons gives 100 for Center and 200 for Right. If the buttons together are wider than
        /// the control, Right and Center give a negative start.
        /// </summary>
        private int GetButtonsStartPosition()
        {
            int lStartPosition = 0;
            int lButtonsCount = facButtons.Values.Count;
            if (fTabsPosition == TabsPosition.Button || fTabsPosition == TabsPosition.Top)
            {
                switch (fTabsAlign)
                {
                    case TabsAlign.Left:
                        lStartPosition = 0;
                        break;
                    case TabsAlign.Right:
                        lStartPosition = this.Width - fTabButtonsWidth * lButtonsCount;
                        break;
                    case TabsAlign.Center:
                        lStartPosition = (this.Width - fTabButtonsWidth * lButtonsCount) / 2;
                        break;
                    default:
                        lStartPosition = 0;
                        break;
                }
            }
            else
            {
                switch (fTabsAlign)
                {
                    case TabsAlign.Left:
                        lStartPosition = 0;
                        break;
                    case TabsAlign.Right:
                        lStartPosition = this.Height - fTabButtonsHeight * lButtonsCount;
                        break;
                    case TabsAlign.Center:
                        lStartPosition = (this.Height - fTabButtonsHeight * lButtonsCount) / 2;
                        break;
                    default:
                        lStartPosition = 0;
                        break;
                }
            }
            return lStartPosition;
        }

        /// <summary>
        /// Places buttons in fCategories order, not dictionary order, and advances by each button's
        /// actual Width or Height. The start offset comes from GetButtonsStartPosition, so
        /// facButtons must already hold every button before this runs.
        /// </summary>
        private void SetButtonsLocations()
        {
            int lButtonsCount = facButtons.Values.Count;
            int lStartPosition = GetButtonsStartPosition();
            switch (fTabsPosition)
            {
                case TabsPosition.Top:
                    foreach (string lTabName in fCategories)
                    {
                        if (facButtons.ContainsKey(lTabName))
                        {
                            acButton lButton = facButtons[lTabName];
                            lButton.Top = 0;
                            lButton.Left = lStartPosition;
                            lStartPosition += lButton.Width;
                        }
                    }
                    break;
                case TabsPosition.Button:
                    foreach(string lTabName in fCategories)
                    {
                        if (facButtons.ContainsKey(lTabName))
                        {
                            acButton lButton = facButtons[lTabName];
                            // Button strips sit on the bottom edge: with Height 300 and button
                            // height 30, every button's Top is 270.
                            lButton.Top = this.Height - fTabButtonsHeight;
                            lButton.Left = lStartPosition;
                            lStartPosition += lButton.Width;
                        }
                    }
                    break;
                case TabsPosition.Left:
                    foreach (string lTabName in fCategories)
                    {
                        if (facButtons.ContainsKey(lTabName))
                        {
                            acButton lButton = facButtons[lTabName];
                            lButton.Top = lStartPosition;
                            lButton.Left = 0;
                            lStartPosition += lButton.Height;
                        }
                    }
                    break;
                case TabsPosition.Right:
                    foreach (string lTabName in fCategories)
                    {
                        if (facButtons.ContainsKey(lTabName))
                        {
                            acButton lButton = facButtons[lTabName];
                            lButton.Top = lStartPosition;
                            // Right strips are anchored to the right edge using the configured
                            // button width rather than each button's own width.
                            lButton.Left = this.Width - fTabButtonsWidth;
                            lStartPosition += lButton.Height;
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// The sender's Name was set to its category in AddCategories. The event fires on every
        /// click, even when that category is already selected, and passes on the click's EventArgs.
        /// </summary>
        private void TabButton_Click(object sender, EventArgs e)
        {
            string lCategory = (sender as acButton).Name;
            SelectCategory(lCategory);
            if(SelectedCategoryChanged != null)
            {
                SelectedCategoryChanged(this, e);
            }
        }
        /// <summary>
        /// Sets every button except the given one back to Normal, so only the selected button stays
        /// Pushed.
        /// </summary>
        private void RaiseOthers(acButton aImageButton)
        {
            foreach (acButton lButton in facButtons.Values)
            {
                if (lButton != aImageButton)
                {
                    lButton.ButtonState = ButtonState.Normal;
                }
            }
        }
        private void HideOtherPanels(acGradientPanel aPanel)
        {
            foreach (acGradientPanel lPanel in fPanels.Values)
            {
                if (lPanel != aPanel)
                {
                    lPanel.Visible = false;
                }
            }
        }
        /// <summary>
        /// Each child is removed from Controls before it is disposed. fSelectedCategory is left
        /// unchanged.
        /// </summary>
        public void Clear()
        {
            foreach(Control lButton in facButtons.Values)
            {
                this.Controls.Remove(lButton);
                lButton.Dispose();
            }
            facButtons.Clear();
            foreach(Control lPanel in fPanels.Values)
            {
                this.Controls.Remove(lPanel);
                lPanel.Dispose();
            }
            if(fPanels != null)
            {
                fPanels.Clear();
            }
            if(facCategoriesByButtons != null)
            {
                facCategoriesByButtons.Clear();
            }
            if(fCategories != null)
            {
                fCategories.Clear();
            }
            if(fImageUpByCategory != null)
            {
                fImageUpByCategory.Clear();
            }
            if(fImageDownByCategory != null)
            {
                fImageDownByCategory.Clear();
            }
        }
        /// <summary>
        /// Creates one button and one panel per category not yet in facButtons, so a repeated name
        /// yields a single tab. After the loop it lays out buttons, then computes the panel
        /// rectangle, then places panels; that order matters because SetPanelsLocations reads the
        /// rectangle that CreatePanelRectangle has just set. The first category in the list ends up
        /// selected.
        /// </summary>
        private void AddCategories()
        {
            if (fCategories != null && fCategories.Count > 0)
            {
                foreach(string lCategory in fCategories)
                {
                    if (!facButtons.ContainsKey(lCategory))
                    {
                        acButton lButton = null;
                        if(fButtonType == TabButtonType.acImageButton)
                        {
                            acImageButton lImageButton = new acImageButton();
                            lButton = lImageButton;
                            lImageButton.ImageUp = fImageUpByCategory[lCategory];
                            lImageButton.ImageDown = fImageDownByCategory[lCategory];
                            lImageButton.MouseHoverImage = fImageHoverByCategory[lCategory];
                            lImageButton.TextPadding = fTabsTextPadding;
                            lImageButton.ImagePadding = fTabsImagePadding;
                            lImageButton.ImagePosition = EItemAlign.Down;
                            lImageButton.TextPosition = EItemAlign.Left;
                            lImageButton.Text = lCategory;
                        }
                        else
                        {
                            acGradientButton lGradientButton = new acGradientButton();
                            lButton = lGradientButton;
                            // Sized first: each colour setter draws a gradient bitmap at the
                            // button's size, which cannot be empty.
                            lGradientButton.Size = new Size(fTabButtonsWidth, fTabButtonsHeight);
                            lGradientButton.Text = lCategory;
                            lGradientButton.GradientDirection = fTabButtonsGradientDirection;
                            lGradientButton.PushedColor1 = fTabButtonPushedGradientColor1;
                            lGradientButton.PushedColor2 = fTabButtonPushedGradientColor2;
                            lGradientButton.NormalColor1 = fTabButtonNormalGradientColor1;
                            lGradientButton.NormalColor2 = fTabButtonNormalGradientColor2;
                        }
                        lButton.Click += new EventHandler(TabButton_Click);
                        lButton.PaintBorders = false;
                        lButton.Name = lCategory;
                        lButton.Width = fTabButtonsWidth;
                        lButton.Height = fTabButtonsHeight;
                        // Set to StayPushed, so the pushed state is driven by SelectCategory and
                        // RaiseOthers rather than released on mouse-up.
                        lButton.ButtonMode = ButtonMode.StayPushed;
                        this.Controls.Add(lButton);
                        facButtons.Add(lCategory, lButton);
                        facCategoriesByButtons.Add(lButton, lCategory);

                        acGradientPanel lPanel = new acGradientPanel();
                        lPanel.Color1 = fGradientColor1;
                        lPanel.Color2 = fGradientColor2;
                        lPanel.Margin = new Padding(0);
                        lPanel.Padding = new Padding(6, 0, 6,0);
                        // This starting minimum is replaced by SetPanelsLocations, which sets the
                        // width to the panel area and the height to 10.
                        lPanel.MinimumSize = new Size(225, 80);
                        lPanel.AutoSize = true;
                        // GrowOnly lets a panel expand to fit the controls a caller adds to it but
                        // never shrink below its minimum.
                        lPanel.AutoSizeMode = AutoSizeMode.GrowOnly;
                        fPanels.Add(lCategory, lPanel);
                        this.Controls.Add(lPanel);
                    }
                }
                SetButtonsLocations();
                CreatePanelRectangle();
                SetPanelsLocations();
                if (facButtons.ContainsKey(fCategories[0]))
                {
                    SelectCategory(fCategories[0]);
                }
            }
        }

        /// <summary>
        /// Moves every panel to the top-left of fPanelRectangle and forces a minimum width equal to
        /// that area. Height is left to AutoSize above a minimum of 10.
        /// </summary>
        private void SetPanelsLocations()
        {
            if(fPanels != null && fPanels.Values != null)
            {
                foreach (acGradientPanel lPanel in fPanels.Values)
                {
                    lPanel.Top = fPanelRectangle.Top;
                    lPanel.Left = fPanelRectangle.Left;
                    lPanel.MinimumSize = new Size(fPanelRectangle.Width, 10);

                }                
            }
        }
        /// <summary>
        /// Example: Top strip, control 500x300, button height 30 gives (0, 30, 500, 270); a Button
        /// strip gives (0, 0, 500, 270). For Left with button width 100 the area is (100, 0, 400,
        /// 300); for Right it starts at X 0.
        /// </summary>
        private void CreatePanelRectangle()
        {
            int lTop = 0;
            int lLeft = 0;
            int lWidth = 0;
            int lHeight = 0;
            if (fTabsPosition == TabsPosition.Button || fTabsPosition == TabsPosition.Top)
            {
                lLeft = 0;
                lTop = (fTabsPosition == TabsPosition.Button ) ? 0 : fTabButtonsHeight;
                lWidth = this.Width;
                lHeight = this.Height - fTabButtonsHeight;
            }
            else
            {
                lTop = 0;
                lLeft = (fTabsPosition == TabsPosition.Right) ? 0 : fTabButtonsWidth;
                lWidth = this.Width - fTabButtonsWidth;
                lHeight = this.Height;
            }
            fPanelRectangle = new Rectangle(lLeft, lTop, lWidth, lHeight);
        }
        /// <summary>
        /// True only for categories that have a button, that is, ones already built by
        /// AddCategories.
        /// </summary>
        public bool ContainsCategory(string aCategory)
        {
            return facButtons.ContainsKey(aCategory);
        }

        /// <summary>
        /// Unknown names are ignored. The panel is shown before the others are hidden, and
        /// SelectedCategoryChanged is not raised here, only from a button click.
        /// </summary>
        public void SelectCategory(string aCategory)
        {
            if(facButtons.ContainsKey(aCategory))
            {
                acGradientPanel lPanel = fPanels[aCategory];
                lPanel.Visible = true;
                HideOtherPanels(lPanel);
                acButton lButton = facButtons[aCategory];
                lButton.ButtonState = ButtonState.Pushed;
                RaiseOthers(lButton);
                fSelectedCategory = aCategory;
            }
        }
        /// <summary>
        /// Same as GetContainer: null for an unknown category.
        /// </summary>
        public Control this[string aCategory]
        {
            get
            {
                return GetContainer(aCategory);
            }
        }

        public Control GetContainer(string aCategory)
        {
            if(fPanels.ContainsKey(aCategory))
            {
                return fPanels[aCategory];
            }
            return null;
        }

        /// <summary>
        /// Builds a new list on each call, in the order of the panel dictionary.
        /// </summary>
        public List<Control> Containers
        {
            get
            {
                List<Control> lControls = new List<Control>();
                foreach(acGradientPanel lPanel in fPanels.Values)
                {
                    lControls.Add(lPanel);
                }
                return lControls;
            }
        }

        /// <summary>
        /// Null until a category has been selected.
        /// </summary>
        public string SelectedCategory => fSelectedCategory;

        public event EventHandler SelectedCategoryChanged;

        /// <summary>
        /// Stored for panels created later and also pushed to every existing panel; GradientColor2
        /// works the same way.
        /// </summary>
        public Color GradientColor1
        {
            get { return fGradientColor1; }
            set
            {
                fGradientColor1 = value;
                if(fPanels != null && fPanels.Values != null)
                {
                    foreach(acGradientPanel lPanel in fPanels.Values)
                    {
                        lPanel.Color1 = fGradientColor1;
                    }
                }
            }
        }
        public Color GradientColor2
        {
            get { return fGradientColor2; }
            set
            {
                fGradientColor2 = value;
                if (fPanels != null && fPanels.Values != null)
                {
                    foreach (acGradientPanel lPanel in fPanels.Values)
                    {
                        lPanel.Color2 = fGradientColor2;
                    }
                }
            }
        }
        /// <summary>
        /// Only the panel rectangle is recomputed here; buttons and panels keep their positions
        /// until AddCategories runs the layout steps again.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            CreatePanelRectangle();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // acTabControl
            // 
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "acTabControl";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
