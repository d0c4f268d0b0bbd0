/*
 * Loads attribute descriptions from an XML-serialized DataTable embedded in the assembly and
 * serves them as a lookup keyed first by attribute name, then by attribute type. The static
 * constructor deserializes the resource and hands the table to LoadDataTable. LoadDataTable builds
 * one acAttributeData per row through the DataRow constructor and keeps the result in the shared
 * static fCurrentData, which AttributeDataExist and GetAttributeData read. A missing resource or a
 * failed deserialization leaves that map null, while a single unreadable row is only skipped.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Data;
using System.IO;
using System.Reflection;

namespace Cyritra.acPropDlg
{
    public class acAttributeData
    {
        /// <summary>
        /// Manifest resource name of the embedded XML; it must match the embedded resource's name
        /// exactly, or GetManifestResourceStream returns null and nothing is loaded.
        /// </summary>
        protected const string cAttributesXml = "Cyritra.acControls.acAttributes.xml";

        private string fName;
        private EAttributeTypes fType;
        private EAttributeGroups fGroup;
        private EGuiEditors fGuiEditor;
        private bool fMulti;
        /// <summary>
        /// Range bounds read from the MinValue and MaxValue columns; an empty cell gives 0 and
        /// int.MaxValue.
        /// </summary>
        private int fMinValue;
        private int fMaxValue;
        private bool fReadOnly;

        /// <summary>
        /// Runs once before the class is first used. Any exception is swallowed, so fCurrentData
        /// then keeps the null from its field initializer, which C# runs before this body even
        /// though it is declared further down.
        /// </summary>
        static acAttributeData()
        {
            // load acAttributes.xml and populate fCurrentData
            Assembly lexecutingAssembly = Assembly.GetExecutingAssembly();
            try
            {
                using (Stream lattributesXmlStream = lexecutingAssembly.GetManifestResourceStream(cAttributesXml))
                if (lattributesXmlStream != null)
                {
                    // The resource must hold a DataTable in the form XmlSerializer writes for that
                    // type.
                    XmlSerializer ldeserializer = new XmlSerializer(typeof(DataTable));
                    fCurrentData = LoadDataTable((DataTable)ldeserializer.Deserialize(lattributesXmlStream));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Groups rows into name, then type. Rows (Width, ATTR_I4) and (Width, ATTR_R4) share one
        /// inner map with two entries, and a second (Width, ATTR_I4) row replaces the first because
        /// the later assignment wins. A null or empty table yields an empty map, not null.
        /// </summary>
        protected static Dictionary<string, Dictionary<EAttributeTypes, acAttributeData>> LoadDataTable(DataTable aDataTable)
        {
            Dictionary<string, Dictionary<EAttributeTypes, acAttributeData>> lCurrentData = new Dictionary<string, Dictionary<EAttributeTypes, acAttributeData>>();
            if (aDataTable != null && aDataTable.Rows.Count > 0)
            {
                foreach (DataRow lDataRow in aDataTable.Rows)
                {
                    // A row whose constructor throws, for example on an unparsable enum, bool or
                    // int, is dropped and the remaining rows still load.
                    try
                    {
                        acAttributeData lAttribute = new acAttributeData(lDataRow);
                        if (lAttribute.Name != null)
                        {
                            Dictionary<EAttributeTypes, acAttributeData> lAttributesMap;
                            if (lCurrentData.ContainsKey(lAttribute.Name))
                            {
                                lAttributesMap = lCurrentData[lAttribute.Name];
                            }
                            else
                            {
                                lAttributesMap = new Dictionary<EAttributeTypes, acAttributeData>();
                                lCurrentData[lAttribute.Name] = lAttributesMap;
                            }

                            lAttributesMap[lAttribute.Type] = lAttribute;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return lCurrentData;
        }

        public acAttributeData()
        {
        }

        /// <summary>
        /// Column names must be exactly Name, Type, Group, Multi, MaxValue, MinValue, ReadOnly and
        /// GuiEditor, because the DataRow indexer throws for a missing column. Enum cells match
        /// ignoring case, so "attr_i4" gives ATTR_I4.
        /// </summary>
        public acAttributeData(DataRow aDataRow)
        {
            if (aDataRow["Name"] != null)
            {
                // Surrounding whitespace is trimmed, so lookups must use the trimmed name.
                fName = aDataRow["Name"].ToString().Trim();
            }
            else
            {
                throw new Exception("Error while reading attribute. Attribute name cannot be empty");
            }
            if (aDataRow["Type"] != null)
            {
                fType = (EAttributeTypes)Enum.Parse(typeof(EAttributeTypes), aDataRow["Type"].ToString(), true);
            }
            else
            {
                fType = EAttributeTypes.ATTR_ACSTRING;
            }
            if (aDataRow["Group"] != null && aDataRow["Group"].ToString() != "")
            {
                fGroup = (EAttributeGroups)Enum.Parse(typeof(EAttributeGroups), aDataRow["Group"].ToString(), true);
            }
            else
            {
                fGroup = EAttributeGroups.None;
            }
            if (aDataRow["Multi"] != null && aDataRow["Multi"].ToString() != "")
            {
                fMulti = bool.Parse(aDataRow["Multi"].ToString());
            }
            else
            {
                fMulti = false;
            }
            if (aDataRow["MaxValue"] != null && aDataRow["MaxValue"].ToString() != "")
            {
                fMaxValue = int.Parse(aDataRow["MaxValue"].ToString());
            }
            else
            {
                fMaxValue = int.MaxValue;
            }
            if (aDataRow["MinValue"] != null && aDataRow["MinValue"].ToString() != "")
            {
                fMinValue = int.Parse(aDataRow["MinValue"].ToString());
            }
            else
            {
                fMinValue = 0;
            }
            if (aDataRow["ReadOnly"] != null && aDataRow["ReadOnly"].ToString() != "")
            {
                fReadOnly = bool.Parse(aDataRow["ReadOnly"].ToString());
            }
            if (aDataRow["GuiEditor"] != null)
            {
                fGuiEditor = (EGuiEditors)Enum.Parse(typeof(EGuiEditors), aDataRow["GuiEditor"].ToString(), true);  
            }
        }

        private static Dictionary<string, Dictionary<EAttributeTypes, acAttributeData>> fCurrentData = null;

        /// <summary>
        /// True only when the name and that type under it were both loaded; names compare
        /// case-sensitively because the dictionaries use the default comparer.
        /// </summary>
        static public bool AttributeDataExist(string aAttributeName, EAttributeTypes aAttributeType)
        {
            Dictionary<EAttributeTypes, acAttributeData> lAttributeData = null;
            if (fCurrentData.ContainsKey(aAttributeName))
            {
                lAttributeData = fCurrentData[aAttributeName];
            }
            return (lAttributeData != null && lAttributeData.ContainsKey(aAttributeType));
        }

        /// <summary>
        /// Same two-step lookup as AttributeDataExist. It returns the stored instance itself, so
        /// changes made through its setters show in later lookups; it returns null when either key
        /// is absent.
        /// </summary>
        static public acAttributeData GetAttributeData(string aAttributeName, EAttributeTypes aAttributeType)
        {
            Dictionary<EAttributeTypes, acAttributeData> lAttributeData = null;
            if (fCurrentData.ContainsKey(aAttributeName))
            {
                lAttributeData = fCurrentData[aAttributeName];
            }
            if (lAttributeData != null && lAttributeData.ContainsKey(aAttributeType))
            {
                return lAttributeData[aAttributeType];
            }
            return null;
        }

        public string Name
        {
            get { return fName; }
            set { fName = value; }
        }

        public EAttributeTypes Type
        {
            get { return fType; }
            set { fType = value; }
        }

        public EAttributeGroups Group
        {
            get { return fGroup; }
            set { fGroup = value; }
        }

        public EGuiEditors GuiEditor
        {
            get { return fGuiEditor; }
            set { fGuiEditor = value; }
        }

        public bool Multi
        {
            get { return fMulti; }
            set { fMulti = value; }
        }

        public int MinValue
        {
            get { return fMinValue; }
            set { fMinValue = value; }
        }
        public int MaxValue
        {
            get { return fMaxValue; }
            set { fMaxValue = value; }
        }

        public bool ReadOnly
        {
            get { return fReadOnly; }
            set { fReadOnly = value; }
        }
        /// <summary>
        /// Has no body; calling it makes the static constructor run, and with it the resource load,
        /// if that has not happened yet.
        /// </summary>
        public static void Init()
        {
        }
    }
}
