/*
 * Declares enumerations that describe attributes and how they are shown: EGuiEditors names editor
 * controls, ECategories and EAttributeGroups sort attributes, EAttributeTypes gives type codes,
 * EAttributeOptions holds option flags and EClassification picks how the dialog arranges
 * properties.
 */
using ACPDFCREACTIVEX;
using System.Windows.Forms;
using System.Drawing;

namespace Cyritra.acPropDlg
{
    #region EditCell classes
    #region EGuiEditors enumeration

    public enum EGuiEditors
    {
      acCheckBox,
      acColorSelectButton,
      acComboBox,
      acFontSelector,
      acNumericUpDown,
      acSliderStd,
      acTextBox,
      acNumericMaskEdit,
      acButtonsSelector
    }
    #endregion EGuiEditors enumeration


  #region ECategories category of an attribute

  public enum ECategories
  {
    Text,
    Graphics,
    Advanced,
    Metadata
  }
  #endregion ECategories category of an attribute

  /// <summary>
  /// None is 0, the value a field of this type holds before it is assigned.
  /// </summary>
  public enum EAttributeGroups
  {
    None = 0,
    General = 1,
    Signature = 2,
    Group = 3,
    Image = 4,
    Arrow = 5,
    Polygon = 6,
    Table = 7,
    Size_Position = 8,
    Spacing = 9,
    Style = 10,
    Stroke = 11,
    Behaviour = 12
  }

  /// <summary>
  /// Every member has an explicit value, and the values are not contiguous, so they act as fixed
  /// codes; reordering the members leaves the codes unchanged.
  /// </summary>
  public enum EAttributeTypes
  {
    ATTR_I2 = 2,
    ATTR_I4 = 3,
    ATTR_R4 = 4,
    ATTR_BOOL = 11,
    ATTR_BSTR = 14,
    ATTR_FORMAT = 15,
    ATTR_BSTRW = 16,
    ATTR_ENUM = 512,
    ATTR_COLOR = 513,
    ATTR_FONT = 514,
    ATTR_FILE = 515,
    ATTR_OBJECT = 516,
    ATTR_DATA = 517,
    ATTR_CLSID = 518,
    ATTR_FIELD = 519,
    ATTR_POINTS = 520,
    ATTR_ARRAY = 8192,
    ATTR_OBJARRAY = 8193,
    ATTR_FSTRING = 8194,
    ATTR_ACSTRING = 8196,
    ATTR_ENUM_R4 = 8197
  }

  /// <summary>
  /// Each value is a distinct power of two from 1 to 128, so options combine with | and are tested
  /// with &amp;; for example, 1 | 2 = 3 marks an attribute as both hidden and read-only.
  /// </summary>
  public enum EAttributeOptions
  {
    ATTR_HIDDEN = 1,
    ATTR_READONLY = 2,
    ATTR_NODEFAULT = 4,
    ATTR_VOLATILE = 8,
    ATTR_I4TOR4 = 16,
    ATTR_EXTERNALOBJECT = 32,
    ATTR_NODUMP = 64,
    ATTR_STATIC = 128
  }

  /// <summary>
  /// how to classify a property in the property dialog box
  /// </summary>
  public enum EClassification
  {
    categories,
    groups,
    properties
  };

  #endregion // EditCell classes

}
