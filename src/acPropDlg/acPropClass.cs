/*
 * Shows the attributes of the object selected in a PDFCreactiveX control as editors spread over
 * category tabs. Selecting an object runs DoSelectObject, either through the acObject setter or
 * through the control's SelectedObjectChange event. DoSelectObject first has BuildTabs sort the
 * attributes by translated category and create one tab per category. BuildControls then creates an
 * editor for each attribute through GetControlForAttr and stacks the editors under group headers.
 * PropCtrl must be set before a non-null object, because the rebuild works on the tab control it
 * supplies. Tab bitmaps are loaded once into static dictionaries that all instances share, and the
 * tab the user last picked is selected again after each rebuild.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cyritra.acControls;
using ACPDFCREACTIVEX;

namespace Cyritra.acPropDlg
{
    public class acPropClass : System.ComponentModel.IComponent, IDisposable
    {
        /// <summary>
        /// Static copies of the shared palette, applied to the tab control as gradient and tab
        /// colours on every rebuild.
        /// </summary>
        private static System.Drawing.Color BACKGROUND_GRADIENT_COLOR1 = acColorConstants.BACKGROUND_GRADIENT_COLOR1;
        private static System.Drawing.Color BACKGROUND_GRADIENT_COLOR2 = acColorConstants.BACKGROUND_GRADIENT_COLOR2;
        private static System.Drawing.Color TABS_BACKCOLOR = acColorConstants.TABS_BACKCOLOR;

        private const int cMarginToRightOnTabPages = 25;
        private const int cMarginToTopOnTabPages = 2;
        private const int cSeparationBetweenControls = 2;
        private const int cSplitterTopMargin = 5;
        /// <summary>
        /// The COM object behind the ActiveX wrapper; its selection changes drive the panel, and
        /// font editors receive it too.
        /// </summary>
        private PDFCreactiveX fPDFCreactiveX;
        private IacObject fObject;
        private acTabControl fTabControl;
        public event OnObjectChangedHandler ObjectChanged;
        private acPropCtrl facPropCtrl;
        /// <summary>
        /// Attributes of the current object keyed by translated category name; BuildTabs refills it
        /// and BuildControls reads it, so the two must run in that order.
        /// </summary>
        private Dictionary<string, List<acAttribute>> fAttrByCategory = new Dictionary<string, List<acAttribute>>();
        /// <summary>
        /// True while BuildTabs clears and refills the tabs, so the selection changes this causes
        /// are not taken as the user's choice.
        /// </summary>
        private bool fUpdatingTabControl = false;
        /// <summary>
        /// Translated name of the tab the user last picked; it survives rebuilds, so the same tab
        /// stays in front when another object is selected.
        /// </summary>
        private string fLastTabUsed = "";
        /// <summary>
        /// Per-state tab bitmaps keyed by ECategories names, filled once by CheckTabImages and
        /// shared by every instance.
        /// </summary>
        private static Dictionary<string, System.Drawing.Image> fTabImagesUp = null;
        private static Dictionary<string, System.Drawing.Image> fTabImagesDown = null;
        private static Dictionary<string, System.Drawing.Image> fTabImagesHover = null;

        /// <summary>
        /// Runs acAttributeData.Init once before the type is first used; BuildTabs calls it again
        /// for each attribute.
        /// </summary>
        static acPropClass()
        {
            acAttributeData.Init();
        }

        private System.Drawing.Image GetImage(string aTabName)
        {
            try
            {
                return acTools.GetResourceImage(aTabName);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Records the category only for changes made outside a rebuild, so the Clear and
        /// Initialize calls in BuildTabs don't overwrite the remembered tab.
        /// </summary>
        private void fTabControl_SelectedCategoryChanged(object sender, EventArgs e)
        {
            if (sender is acTabControl)
            {
                acTabControl tab = (acTabControl)sender;
                if (!fUpdatingTabControl && tab != null)
                {
                    fLastTabUsed = tab.SelectedCategory;
                }
            }
        }

        /// <summary>
        /// Disposes the child controls of each tab container when the tab control is disposed; any
        /// exception raised here is swallowed.
        /// </summary>
        private void fTabControl_Disposed(object sender, EventArgs e)
        {
            try
            {
                foreach (Control control in fTabControl.Containers)
                {
                    foreach (Control child in control.Controls)
                    {
                        control.Controls.Remove(child);
                        child.Dispose();
                    }
                }
                GC.Collect();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Explicit IDisposable member that only raises the IComponent Disposed event; it releases
        /// none of the controls this class built.
        /// </summary>
        void IDisposable.Dispose()
        {
            if(fDisposed != null)
                this.fDisposed(this, new EventArgs());
        }

        /// <summary>
        /// UndoEnabled value the shown object had before the setter forced it to 1.
        /// </summary>
        private int fPrevUndoEnabled;
        /// <summary>
        /// A non-null object gets UndoEnabled forced to 1 while shown, and its previous value is
        /// kept so it can be restored when another object, or null, replaces it. Setting null
        /// does not rebuild the panel.
        /// </summary>
        public IacObject acObject
        {
            set
            {
                if (value != null)
                {
                    if (fObject != null)
                    {
                        fObject.UndoEnabled = fPrevUndoEnabled;
                    }
                    fObject = value;
                    fPrevUndoEnabled = fObject.UndoEnabled;
                    fObject.UndoEnabled = 1;
                    DoSelectObject();
                }
                else
                {
                    if (fObject != null)
                    {
                        fObject.UndoEnabled = fPrevUndoEnabled;
                    }
                    fObject = value;
                }
            }

            get
            {
                return fObject;
            }
        }

        /// <summary>
        /// Takes the tab control from the given acPropCtrl, disposes any previous one, hooks
        /// selection and disposal, and clears it; assigning null only clears the field and keeps
        /// the old tab control.
        /// </summary>
        public acPropCtrl PropCtrl
        {
            set
            {
                facPropCtrl = value;
                if (facPropCtrl != null)
                {
                    if (fTabControl != null)
                        fTabControl.Dispose();
                    fTabControl = facPropCtrl.TabControl;
                    fTabControl.SelectedCategoryChanged += new EventHandler(fTabControl_SelectedCategoryChanged);
                    fTabControl.Disposed += new EventHandler(fTabControl_Disposed);
                    fTabControl.Clear();
                }
            }
            get
            {
                return facPropCtrl;
            }
        }

        /// <summary>
        /// Binds to the control's document, so that a change of its selected object shows that
        /// object.
        /// </summary>
        public AxACPDFCREACTIVEX.AxPDFCreactiveX AxPDFCreactiveX
        {
            set
            {
                // value must be non-null; GetOcx gives the underlying COM object, which is cast to
                // the PDFCreactiveX interface.
                fPDFCreactiveX = (PDFCreactiveX)value.GetOcx();
                fPDFCreactiveX.SelectedObjectChange += new SelectedObjectChangeEventHandler(fPDFCreactiveX_SelectedObjectChange);
            }
        }

        /// <summary>
        /// A null selection goes through the setter's null branch, so the tabs keep showing what
        /// they had.
        /// </summary>
        private void fPDFCreactiveX_SelectedObjectChange()
        {
            acObject = (IacObject)this.fPDFCreactiveX.SelectedObject;
        }

        /// <summary>
        /// Hides and suspends the tab control while tabs and editors are rebuilt, raises
        /// ObjectChanged once the new editors exist, then shows it again. Throws if PropCtrl was
        /// never set, because fTabControl is then null.
        /// </summary>
        private void DoSelectObject()
        {
            fTabControl.SuspendLayout();
            fTabControl.Visible = false;
            BuildTabs();
            BuildControls();
            if(ObjectChanged != null)
                ObjectChanged(fObject);
            fTabControl.ResumeLayout();
            fTabControl.Visible = true;
        }

        /// <summary>
        /// Hooked to every container BuildTabs creates, so the editors and headers inside a
        /// container are disposed with it.
        /// </summary>
        private void container_Disposed(object sender, EventArgs e)
        {
            foreach (Control ctrl in ((Control)sender).Controls)
                ctrl.Dispose();
        }

        /// <summary>
        /// Every editor sends its value changes here, so the object is refreshed after each edit;
        /// the changed attribute itself is not used.
        /// </summary>
        void aPropEditor_ChangeAttributeValue(acAttribute aacAttribute)
        {
            fObject.Refresh();
        }

        /// <summary>
        /// Clears the tabs and the category map, sorts the current object's attributes into
        /// fAttrByCategory, and creates one tab per category with the shared images; with no object
        /// the tabs are left empty.
        /// </summary>
        private void BuildTabs()
        {
            try
            {
                fUpdatingTabControl = true;
                if (fTabControl != null)
                {
                    fTabControl.Clear();
                    fAttrByCategory.Clear();
                    if (fObject != null)
                    {
                        List<string> aCategories = new List<string>();
                        foreach (acAttribute aacAttribute in fObject)
                        {
                            // An attribute that throws is skipped on its own, and the rest are
                            // still sorted.
                            try
                            {
                                acAttributeData.Init();
                                // Only attributes that have an acAttributeData entry get a tab;
                                // the others are dropped here and never get an editor.
                                if (acAttributeData.AttributeDataExist(aacAttribute.Name, (EAttributeTypes)aacAttribute.Type))
                                {
                                    // The category code is read as a character and translated; the
                                    // translated name serves both as the dictionary key and as the
                                    // tab caption.
                                    string tabName = ((char)(aacAttribute.Category)).ToString();

                                    tabName = acTranslator.GetCategoryName(tabName);

                                    // Categories keep the order of their first appearance; for
                                    // example, attributes in categories B, A, B give tabs B then
                                    // A.
                                    if (!fAttrByCategory.ContainsKey(tabName))
                                    {
                                        fAttrByCategory[tabName] = new List<acAttribute>();
                                        aCategories.Add(tabName);
                                    }
                                    fAttrByCategory[tabName].Add(aacAttribute);
                                }
                            }
                            catch (Exception)
                            {}
                        }

                        fTabControl.GradientColor1 = BACKGROUND_GRADIENT_COLOR1;
                        fTabControl.GradientColor2 = BACKGROUND_GRADIENT_COLOR2;

                        fTabControl.Initialize(aCategories.ToArray(), GetTabImages(aCategories,ImageType.UP),
                                                GetTabImages(aCategories, ImageType.DOWN),
                                                GetTabImages(aCategories, ImageType.HOVER), new Padding(), new Padding(10,0,0,0),
                                                73,
                                                23,
                                                TABS_BACKCOLOR,
                                                TabsPosition.Top, TabsAlign.Left);
                        // Hooks each new container so its editors are disposed together with it.
                        foreach (string aCategory in aCategories)
                        {
                            Control container = fTabControl.GetContainer(aCategory);
                            if (container != null)
                            {
                                container.Disposed += container_Disposed;
                            }
                        }
                        // Brings back the tab the user had open if the new object also has that
                        // category; otherwise the tab control keeps its own choice.
                        if (fTabControl.ContainsCategory(fLastTabUsed))
                        {
                            fTabControl.SelectCategory(fLastTabUsed);
                        }
                    }
                }
            }
            finally
            {
                // Reset in finally so that an exception does not leave the user's later tab
                // changes ignored.
                fUpdatingTabControl = false;
            }
        }

        /// <summary>
        /// Builds the image array for one state (UP, DOWN or HOVER) in category order; names not
        /// found among the ECategories strings are skipped, so the array can be shorter than
        /// aCategories.
        /// </summary>
        private System.Drawing.Image[] GetTabImages(List<string> aCategories, ImageType aImageType)
        {
            CheckTabImages();

            List<System.Drawing.Image> aResult = new List<System.Drawing.Image>();
            List<string> aValidCategories = acTools.GetEnumStrings(typeof(ECategories));
            foreach (string aCategory in aCategories)
            {
                if (aValidCategories.Contains(aCategory))
                {
                    if (aImageType == ImageType.DOWN)
                    {
                        aResult.Add(fTabImagesDown[aCategory]);
                    }
                    else
                        if (aImageType == ImageType.HOVER)
                        {
                            aResult.Add(fTabImagesHover[aCategory]);
                        }
                        else
                        {
                            aResult.Add(fTabImagesUp[aCategory]);
                        }
                }
            }
            return aResult.ToArray();
        }

        /// <summary>
        /// Loads only on the first call; the three dictionaries are filled together, so testing
        /// fTabImagesUp decides for all three.
        /// </summary>
        private void CheckTabImages()
        {
            if (fTabImagesUp == null)
            {
                List<string> aCategories = acTools.GetEnumStrings(typeof(ECategories));
                fTabImagesUp = new Dictionary<string, System.Drawing.Image>();
                fTabImagesDown = new Dictionary<string, System.Drawing.Image>();
                fTabImagesHover = new Dictionary<string, System.Drawing.Image>();
                foreach (string aCategory in aCategories)
                {
                    fTabImagesUp.Add(aCategory, GetTabImage(aCategory, ImageType.UP));
                    fTabImagesDown.Add(aCategory, GetTabImage(aCategory, ImageType.DOWN));
                    fTabImagesHover.Add(aCategory, GetTabImage(aCategory, ImageType.HOVER));
                }
            }
        }

        /// <summary>
        /// Reads one embedded bitmap and returns null on any failure, such as a missing resource.
        /// The resource name is built from the state alone, so aCategory has no effect on the
        /// result.
        /// </summary>
        private static System.Drawing.Image GetTabImage(string aCategory, ImageType aImageType)
        {
            try
            {
                System.IO.Stream aStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(acTools.cPrefixForTabImages + "TabButton_" + aImageType.ToString() + "_v5.5.bmp");
                System.Drawing.Bitmap aSource = new System.Drawing.Bitmap(aStream);
                // A stream-based GDI+ bitmap needs its stream open for its whole life, so a copy
                // is returned and the source and stream can be released.
                System.Drawing.Bitmap aBitmap = new System.Drawing.Bitmap(aSource);
                aSource.Dispose();
                aStream.Close();
                return aBitmap;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// For each category, creates the editors, sorts them into groups, then stacks group
        /// headers and editors from top to bottom in that category's container.
        /// </summary>
        private void BuildControls()
        {
            foreach (string aKey in fAttrByCategory.Keys)
            {
                // Running y offset inside the container; each header and editor is placed at it
                // and then pushes it down.
                int aTop = 10;
                Control aControlParent = fTabControl.GetContainer(aKey);
                if (aControlParent != null)
                {
                    // Editors of this category keyed by group; within a group they keep the
                    // attribute order.
                    Dictionary<EAttributeGroups, List<IacPropertyEditor>> aGroups = new Dictionary<EAttributeGroups, List<IacPropertyEditor>>();
                    for (int aAttrIndex = 0; aAttrIndex < fAttrByCategory[aKey].Count; aAttrIndex++)
                    {
                        try
                        {
                            acAttribute aacAttribute = fAttrByCategory[aKey][aAttrIndex];
                            IacPropertyEditor aPropEditor = null;
                            try
                            {
                                EAttributeGroups aAttributeGroup;
                                // GetControlForAttr has already added the editor to the container;
                                // here it is only assigned to a group for layout.
                                GetControlForAttr(aacAttribute, aControlParent, out aPropEditor, out aAttributeGroup);
                                if (aPropEditor != null)
                                {
                                    if (!aGroups.ContainsKey(aAttributeGroup))
                                    {
                                        aGroups[aAttributeGroup] = new List<IacPropertyEditor>();
                                    }
                                    aGroups[aAttributeGroup].Add(aPropEditor);
                                }
                            }
                            catch (Exception)
                            {}
                        }
                        catch (Exception)
                        {}
                    }

                    // Groups are laid out in the enum's declaration order, not in the order their
                    // attributes arrived.
                    Array aGroupValues = acTools.GetEnumValues(typeof(EAttributeGroups));
                    bool aFirstIter = true;
                    foreach (EAttributeGroups aAttrGroup in aGroupValues)
                    {
                        if (aGroups.ContainsKey(aAttrGroup))
                        {
                            acSplitter aSplitter = new acSplitter();
                            aSplitter.Text = acTranslator.GetGroupName(aAttrGroup.ToString());
                            aControlParent.Controls.Add(aSplitter);
                            aSplitter.Parent = aControlParent;
                            aSplitter.ForeColor = System.Drawing.Color.White;
                            aSplitter.Width = 252;
                            // The first header sits at aTop + 2. For example, with a 39 px header
                            // it goes at y 12 and aTop becomes 10 + 39 + 4 = 53; an 18 px editor
                            // then goes at 53 and leaves aTop at 73.
                            if (aFirstIter)
                            {
                                aFirstIter = false;
                                aSplitter.Position = new System.Drawing.Point(2, aTop + cMarginToTopOnTabPages);
                                aTop += aSplitter.Height + 2 * cSeparationBetweenControls;
                            }
                            else
                            {
                                // Later headers get a 5 px gap above and advance aTop by height +
                                // 7; for example, from 73 a 39 px header goes at 78 and aTop
                                // becomes 119.
                                aSplitter.Position = new System.Drawing.Point(2, aTop + cSplitterTopMargin);
                                aTop += aSplitter.Height + cSplitterTopMargin + cSeparationBetweenControls;
                            }
                            foreach (IacPropertyEditor aPropEditor in aGroups[aAttrGroup])
                            {
                                if (aPropEditor != null)
                                {
                                    aPropEditor.Position = new System.Drawing.Point(2, aTop);
                                    aTop += aPropEditor.Height + cSeparationBetweenControls;
                                }
                            }
                        }
                    }

                    // Counts editors and headers alike, so a tab is hidden only when none of its
                    // attributes produced an editor.
                    if (aControlParent.Controls.Count == 0)
                    {
                        aControlParent.Hide();
                    }
                }
            }
        }

        /// <summary>
        /// Creates the editor that acAttributeData names for one attribute, initialises it, adds it
        /// to aParent and reports its group; hidden attributes, and those without attribute data,
        /// leave the outputs at null and None.
        /// </summary>
        private void GetControlForAttr(acAttribute aacAttribute, Control aParent, out IacPropertyEditor aPropEditor, out EAttributeGroups aAttributeGroup)
        {
            aPropEditor = null;
            aAttributeGroup = EAttributeGroups.None;

            bool aHidden = false;
            EGuiEditors aEditorType = EGuiEditors.acTextBox;
            
            // On failure only the defaults are kept, and aHidden stays false.
            try
            {
                // Hidden attributes get neither an editor nor a group.
                aHidden = ((aacAttribute.Options & (int)EAttributeOptions.ATTR_HIDDEN) != 0);
            }
            catch (Exception)
            {
                aAttributeGroup = EAttributeGroups.None;
                aPropEditor = null;
            }

            // Looked up by name and type; a null result also leaves aPropEditor null.
            acAttributeData aAttrData = acAttributeData.GetAttributeData(aacAttribute.Name, (EAttributeTypes)aacAttribute.Type);
            if (!aHidden && aAttrData != null)
            {
                aEditorType = aAttrData.GuiEditor;
                    switch (aEditorType)
                    {
                        case EGuiEditors.acCheckBox:
                            aPropEditor = new acCheckBox();
                            break;
                        case EGuiEditors.acColorSelectButton:
                            aPropEditor = new acColorSelector();
                            break;
                        case EGuiEditors.acComboBox:
                            aPropEditor = new acComboBox();
                            break;
                        case EGuiEditors.acFontSelector:
                            acFontSelector aFontSel = new acFontSelector();
                            aFontSel.PDFCreactiveX = fPDFCreactiveX;
                            aPropEditor = aFontSel;
                            break;
                        case EGuiEditors.acNumericUpDown:
                            aPropEditor = new acNumericUpDown();
                            break;
                        case EGuiEditors.acSliderStd:
                            aPropEditor = new acSliderStd();
                            break;
                        case EGuiEditors.acTextBox:
                            aPropEditor = new acTextBox();
                            break;
                        case EGuiEditors.acButtonsSelector:
                            aPropEditor = new acButtonsSelector();
                            break;
                        // Any editor type without its own case falls back to a text box.
                        default:
                            aPropEditor = new acTextBox();
                            break;
                    }
                aAttributeGroup = aAttrData.Group;
            }

            if (aPropEditor != null)
            {
                aPropEditor.BackColor = System.Drawing.Color.White;
                try
                {
                    try
                    {
                        // The editor is read-only when either the attribute data or the
                        // attribute's own options say so.
                        bool aReadOnlyProp = ((aacAttribute.Options & (int)EAttributeOptions.ATTR_READONLY) != 0);
                        if (aAttrData != null)
                        {
                            aPropEditor.Init(aacAttribute, aAttrData.ReadOnly || aReadOnlyProp, aAttrData.MinValue, aAttrData.MaxValue);
                        }
                        else
                        {
                            aPropEditor.Init(aacAttribute, true, 0, 0);
                        }
                    }
                    catch (Exception)
                    { }
                    // A failing Init is swallowed and the editor is still shown and added, for
                    // example when the current value lies outside a slider's range.
                    aPropEditor.Visible = true;
                    aPropEditor.Text = acTranslator.GetAttributeName(aacAttribute.Name);

                    aPropEditor.Parent = aParent;
                    aParent.Controls.Add((Control)aPropEditor);
                    // Each editor reports edits to aPropEditor_ChangeAttributeValue, which
                    // refreshes the object.
                    aPropEditor.ChangeAttributeValue += new OnChangeAttributeValue(aPropEditor_ChangeAttributeValue);
                }
                catch (Exception)
                {}
            }
        }

        /// <summary>
        /// Backing event for IComponent.Disposed, raised only from IDisposable.Dispose.
        /// </summary>
        private event EventHandler fDisposed;
        event EventHandler System.ComponentModel.IComponent.Disposed
        {
            add
            {
                fDisposed += value;
            }
            remove
            {
                fDisposed -= value;
            }
        }

        /// <summary>
        /// Stored and returned as given; nothing in this class reads it.
        /// </summary>
        protected System.ComponentModel.ISite fSite;
        public System.ComponentModel.ISite Site
        {
            get
            {
                return fSite;
            }
            set
            {
                fSite = value;
            }
        }
    }
}
