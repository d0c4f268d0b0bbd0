/*
 * Declares two plain enumerations, TabsPosition and acPDFCreactiveDocPanelType, whose members take
 * implicit values starting at zero.
 */
namespace Cyritra.acControls
{
  #region acPDFPropertiesTabs positioning classes
  public enum TabsPosition
  {
    Top,
    Button,
    Left,
    Right
  }

  public enum acPDFCreactiveDocPanelType
  {
    None,
    Horizontal,
    Vertical,
    HorizontalAndVertical
  }
  #endregion // acPDFPropertiesTabs positioning classes
}
