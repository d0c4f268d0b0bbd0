// Stand-in for the PDF ActiveX control PDFCreactiveX (namespace ACPDFCREACTIVEX), which needs COM and
// can't run here. It holds a document read from a plain text file (see README) as a list of objects
// with attributes, and only the members that the program's code calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace ACPDFCREACTIVEX
{
    /// <summary>
    /// Attribute kinds the editors switch on; an attribute's Type carries its EAttributeTypes number.
    /// </summary>
    public enum acAttrubuteType
    {
        atShortEnum = 2,
        atEnum = 512,
        atPageFormat = 1024,
        atUOM = 1025,
        atLineStyle = 1026,
        atLineEndStyles = 1027
    }

    /// <summary>
    /// One attribute of a document object. Category is a character code, Options holds
    /// EAttributeOptions bits, Values a coded enum list such as "/0Left/1Center/2Right".
    /// </summary>
    public class acAttribute
    {
        public string Name { get; set; }
        public acAttrubuteType Type { get; set; }
        public int Category { get; set; }
        public int Options { get; set; }
        public object Value { get; set; }
        public string Values { get; set; }
    }

    /// <summary>
    /// A document object: its attributes are enumerated as acAttribute.
    /// </summary>
    public interface IacObject : IEnumerable
    {
        string Name { get; }
        int UndoEnabled { get; set; }
        void Refresh();
    }

    public class acObject : IacObject
    {
        private readonly PDFCreactiveX fDocument;
        private readonly List<acAttribute> fAttributes = new List<acAttribute>();

        public acObject(PDFCreactiveX aDocument, string aName)
        {
            fDocument = aDocument;
            Name = aName;
        }

        public string Name { get; private set; }
        public int UndoEnabled { get; set; }
        public List<acAttribute> Attributes { get { return fAttributes; } }

        /// <summary>
        /// Tells the document that this object changed, so its view repaints.
        /// </summary>
        public void Refresh()
        {
            fDocument.RaiseObjectRefresh(this);
        }

        public IEnumerator GetEnumerator()
        {
            return fAttributes.GetEnumerator();
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public delegate void SelectedObjectChangeEventHandler();

    /// <summary>
    /// The open document and its objects, and the selection within it.
    /// </summary>
    public class PDFCreactiveX
    {
        private readonly List<acObject> fObjects = new List<acObject>();
        private object fSelectedObject;

        public event SelectedObjectChangeEventHandler SelectedObjectChange;
        public event EventHandler DocumentOpened;
        public event EventHandler ObjectRefresh;

        public List<acObject> Objects { get { return fObjects; } }

        /// <summary>
        /// The document's security settings: protection level (0 none, 1 40 bit, 2 128 bit
        /// encryption), owner and user passwords, and what the user may do.
        /// </summary>
        public int ProtectionLevel { get; set; }
        public string OwnerPassword { get; set; }
        public string UserPassword { get; set; }
        public bool EnableChanging { get; set; }
        public bool EnablePrinting { get; set; }
        public bool EnableCopying { get; set; }
        public bool EnableModifyingFields { get; set; }
        public string FileName { get; private set; }

        /// <summary>
        /// Setting another object raises SelectedObjectChange; setting the same one does nothing.
        /// </summary>
        public object SelectedObject
        {
            get { return fSelectedObject; }
            set
            {
                if (value == fSelectedObject)
                    return;
                fSelectedObject = value;
                if (SelectedObjectChange != null)
                    SelectedObjectChange();
            }
        }

        /// <summary>
        /// Reads a document: a line "object NAME" starts an object, and each following line
        /// "name|type|category|options|value|values" adds an attribute to it. Empty lines and lines
        /// starting with # are skipped. The value is boxed by type number: 2 short; 3, 512, 513 int;
        /// 4, 8197 float; 11 bool; any other type a string. An empty value is null.
        /// </summary>
        public void OpenDoc(string aFileName)
        {
            fObjects.Clear();
            SelectedObject = null;
            acObject lObject = null;
            foreach (string lLine in File.ReadAllLines(aFileName))
            {
                if (lLine.Trim() == "" || lLine.StartsWith("#"))
                    continue;
                if (lLine.StartsWith("object "))
                {
                    lObject = new acObject(this, lLine.Substring(7).Trim());
                    fObjects.Add(lObject);
                    continue;
                }
                string[] lFields = lLine.Split('|');
                if (lObject == null || lFields.Length < 6)
                    throw new FormatException("Bad line in " + aFileName + ": " + lLine);
                acAttribute lAttribute = new acAttribute();
                lAttribute.Name = lFields[0];
                lAttribute.Type = (acAttrubuteType)int.Parse(lFields[1]);
                lAttribute.Category = lFields[2][0];
                lAttribute.Options = int.Parse(lFields[3]);
                lAttribute.Value = ParseValue((int)lAttribute.Type, lFields[4]);
                lAttribute.Values = lFields[5];
                lObject.Attributes.Add(lAttribute);
            }
            FileName = aFileName;
            if (DocumentOpened != null)
                DocumentOpened(this, EventArgs.Empty);
        }

        private static object ParseValue(int aType, string aText)
        {
            if (aText == "")
                return null;
            switch (aType)
            {
                case 2:
                    return short.Parse(aText, CultureInfo.InvariantCulture);
                case 3:
                case 512:
                case 513:
                    return int.Parse(aText, CultureInfo.InvariantCulture);
                case 4:
                case 8197:
                    return float.Parse(aText, CultureInfo.InvariantCulture);
                case 11:
                    return bool.Parse(aText);
                default:
                    return aText;
            }
        }

        internal void RaiseObjectRefresh(acObject aObject)
        {
            if (ObjectRefresh != null)
                ObjectRefresh(aObject, EventArgs.Empty);
        }
    }
}
