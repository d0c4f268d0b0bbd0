/*
 * Defines the contract for property editor controls: IacPropertyEditor carries the visibility,
 * text, colour, size and position members that mirror a Windows Forms Control, plus Init,
 * CancelEdition and the ChangeAttributeValue event. Each typed interface adds a Value property of
 * its own type: bool, Color, int, double, Font or string, with the enum editor using int. Init
 * hands an editor its acAttribute, a read-only flag and a numeric range. Subscribers learn of a
 * change through the OnChangeAttributeValue delegate, which passes back the acAttribute.
 */
using ACPDFCREACTIVEX;
using System.Drawing;
using System.Windows.Forms;

namespace Cyritra.acPropDlg
{
  #region EditionClasses
  public interface IacBoolEditor : IacPropertyEditor
  {
    bool Value
    {
      get;
      set;
    }
  }

  public interface IacColorEditor : IacPropertyEditor
  {
    Color Value
    {
      get;
      set;
    }
  }

  public interface IacEnumEditor : IacPropertyEditor
  {
    int Value
    {
      get;
      set;
    }

  }

  public interface IacFloatEditor : IacPropertyEditor
  {
    double Value
    {
      get;
      set;
    }
  }

  public interface IacFontEditor : IacPropertyEditor
  {
    Font Value
    {
      get;
      set;
    }
    /// <summary>
    /// Write-only, so the font editor can be given this instance but no caller can read it back
    /// through the interface.
    /// </summary>
    PDFCreactiveX PDFCreactiveX
    {
      set;
    }
  }

  public interface IacIntEditor : IacPropertyEditor
  {
    int Value
    {
      get;
      set;
    }
  }

  public interface IacPropertyEditor
  {
    bool Visible { get; set; }
    string Text
    {
      get;
      set;
    }
    Color ForeColor
    {
      get;
      set;
    }
    Color BackColor
    {
      get;
      set;
    }
    Size Size
    {
      get;
      set;
    }
    int Width
    {
      get;
      set;
    }
    int Height
    {
      get;
      set;
    }
    Point Position
    {
      get;
      set;
    }
    int Top
    {
      get;
      set;
    }
    int Left
    {
      get;
      set;
    }
    Control Parent
    {
      get;
      set;
    }

    void CancelEdition();
    /// <summary>
    /// The limits are doubles, so one signature serves both the integer and the floating-point
    /// editors.
    /// </summary>
    void Init(acAttribute aacAttribute, bool aReadOnly, double aMinValue, double aMaxValue);
    event OnChangeAttributeValue ChangeAttributeValue;
  }

  public interface IacTextEditor : IacPropertyEditor
  {
    string Value
    {
      get;
      set;
    }
  }

  public delegate void OnChangeAttributeValue(acAttribute aacAttribute);

  public delegate void OnObjectChangedHandler(IacObject aNewObject);
  #endregion EditionClasses
}
