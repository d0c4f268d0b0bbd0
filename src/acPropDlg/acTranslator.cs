/*
 * Loads translation tables from XML resources embedded in the assembly and looks names up in them.
 * Tuple is the key/value record the XmlSerializer reads. The static constructor of acTranslator
 * reads the categories, groups and properties lists once and turns each into a dictionary. The
 * three Get methods return the translation for a name, or the name itself when none exists.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;

namespace Cyritra.acPropDlg
{
    /// <summary>
    /// The public parameterless constructor and read-write properties let XmlSerializer create and
    /// fill instances; the one-argument constructor sets key and value to the same string.
    /// </summary>
    public class Tuple
    {
        private string fKey;
        private string fValue;

        public Tuple() { }
        public Tuple(string aValue)
        {
            this.fKey = aValue;
            this.fValue = aValue;
        }
        public string Key
        {
            get
            {
                return this.fKey;
            }
            set
            {
                this.fKey = value;
            }
        }
        public string Value
        {
            get
            {
                return this.fValue;
            }
            set
            {
                this.fValue = value;
            }
        }
    }

    public class acTranslator
    {
        private const string cLanguage = "eng";

        private static Dictionary<string, string> fCategories;
        private static Dictionary<string, string> fGroups;
        private static Dictionary<string, string> fProperties;
        /// <summary>
        /// Runs once before first use; any exception while loading escapes as a
        /// TypeInitializationException, and the type stays unusable afterwards.
        /// </summary>
        static acTranslator()
        {
            fCategories = LoadDictionary(EClassification.categories);
            fGroups = LoadDictionary(EClassification.groups);
            fProperties = LoadDictionary(EClassification.properties);
        }
        private static List<Tuple> LoadList(EClassification aClassification)
        {
            return LoadListFromStream(aClassification);
        }

        private static List<Tuple> LoadListFromStream(EClassification aClassification)
        {
            Stream reader = null;
            try
            {
                Assembly lAssemblyBase = Assembly.GetExecutingAssembly();
                object lData;
                string lEmbeddedName="";
                // Categories come from the root prefix with no language, e.g.
                // "Cyritra.acControls.categories.xml". The others are per-language, e.g.
                // "Cyritra.acControls.Strings.groups.eng.xml".
                if(aClassification == EClassification.categories)
                {
                    lEmbeddedName = acTools.cPrefixForRoot + aClassification.ToString() + ".xml";
                }
                else
                {
                    lEmbeddedName = acTools.cPrefixForStrings + aClassification.ToString() + "." + cLanguage + ".xml";
                }
                reader = lAssemblyBase.GetManifestResourceStream(lEmbeddedName);
                System.Xml.XmlTextReader lXmlText = new System.Xml.XmlTextReader(reader);
                // A null resolver keeps the reader from fetching external resources such as DTDs
                // referenced by the XML.
                lXmlText.XmlResolver = null;
                // Serializing List<Tuple> expects a root ArrayOfTuple element holding Tuple
                // elements with Key and Value children.
                System.Xml.Serialization.XmlSerializer deserializer = new System.Xml.Serialization.XmlSerializer(typeof(List<Tuple>));
                lData = deserializer.Deserialize(lXmlText);
                if (lData != null)
                {
                    return (List<Tuple>)lData;
                }
                else
                {
                    return new List<Tuple>();
                }
            }
            finally
            {
                // The resource stream is closed whether deserialization succeeds or throws; an
                // exception still reaches the caller.
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        private static Dictionary<string, string> LoadDictionary(EClassification aClassification)
        {
            List<Tuple> lTuples = LoadList(aClassification);
            Dictionary<string, string> lDictionary = new Dictionary<string, string>();
            foreach (Tuple lTuple in lTuples)
            {
                // When a key repeats, the first entry in the file wins and later ones are ignored.
                if(!lDictionary.ContainsKey(lTuple.Key))
                    lDictionary.Add(lTuple.Key, lTuple.Value);
            }
            return lDictionary;
        }

        /// <summary>
        /// Unknown names pass through unchanged, so a category with no entry is returned as given.
        /// </summary>
        public static string GetCategoryName(string aCategoryName)
        {
            if (fCategories.ContainsKey(aCategoryName))
                return fCategories[aCategoryName];
            else return aCategoryName;
        }

        public static string GetGroupName(string aGroupName)
        {
            if (fGroups.ContainsKey(aGroupName))
                return fGroups[aGroupName];
            else return aGroupName;
        }

        public static string GetAttributeName(string  aPropertyName)
        {
            if (fProperties.ContainsKey(aPropertyName))
                return fProperties[aPropertyName];
            else return aPropertyName;
        }
    }
}
