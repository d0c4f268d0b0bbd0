/*
 * Static helpers for the property dialog: they build embedded resource names from fixed prefixes,
 * load PNG images from the assembly, parse a slash-separated encoding of enum values and aliases,
 * and list an enum type's member names or values by reflection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Collections;
using System.Reflection;
using System.IO;

namespace Cyritra.acPropDlg
{
    public class acTools
    {
        public const string cPrefixForRoot = "Cyritra.acControls.";
        public const string cPrefixForImages = "Cyritra.acControls.Images.";
        public const string cPrefixForStrings = "Cyritra.acControls.Strings.";
        public const string cPrefixForTabImages = "Cyritra.acControls.TabImages.";

        protected static bool TryParse(string aStrNumber, out int aNumber)
        {
            return int.TryParse(aStrNumber, out aNumber);
        }

        public static System.Drawing.Image GetResourceImage(string aImageName)
        {
            try
            {
                // For "x" the name is "Cyritra.acControls.Images.x.png"; a missing resource or bad
                // data ends in the catch and yields null.
                Stream lImageStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(acTools.cPrefixForImages + aImageName + ".png");
                Bitmap lSource = new Bitmap(lImageStream);
                // The copy lets the source bitmap and stream be released, since a Bitmap built
                // from a stream needs that stream kept open.
                Bitmap lBitmap = new Bitmap(lSource);
                lSource.Dispose();
                lImageStream.Close();
                return lBitmap;
            }
            catch
            { return null; }
        }

        public static void ParseStrEnum(string aCodedEnum, out string[] aAliases, out int[] aIntValues)
        {
            try
            {
                string[] lPairs = aCodedEnum.Split('/');
                // The arrays have one slot fewer than the pieces, which fits input with one empty
                // piece from a leading slash: "/1Yes/-2No" gives aliases Yes and No with values 1
                // and -2.
                aAliases = new string[lPairs.Length - 1];
                aIntValues = new int[lPairs.Length - 1];
                int count = 0;
                foreach (string pair in lPairs)
                {
                    if (pair != "")
                    {
                        int lCursor = 0; int dummy = 0;
                        // The leading run of minus signs and digits is the value and the rest is
                        // the alias; "Auto" has no value and gets Int32.MinValue.
                        while (lCursor < pair.Length && ((pair[lCursor] == '-') || TryParse(pair[lCursor].ToString(), out dummy)))
                        {
                            lCursor++;
                        }
                        string lValue = pair.Substring(0, lCursor);
                        string lAlias = pair.Substring(lCursor);
                        if (lValue == "" || !TryParse(lValue, out aIntValues[count]))
                        {
                            // Use a Magic Number for unknown values
                            aIntValues[count] = Int32.MinValue;
                        }
                        aAliases[count] = lAlias;
                        count++;
                    }
                }
            }
            catch (Exception)
            {
                // Any exception, such as a null input or more non-empty pieces than slots, leaves
                // both outputs null.
                aAliases = null;
                aIntValues = null;
            }
        }


        public static List<string> GetEnumStrings(Type aEnumType)
        {
            List<string> list = new List<string>();
            foreach (FieldInfo fi in aEnumType.GetFields(BindingFlags.Static | BindingFlags.Public))
            {
                list.Add(fi.Name);
            }
            return list;
        }

        public static System.Array GetEnumValues( Type aEnumType)
        {
            ArrayList list = new ArrayList();
            foreach (FieldInfo fi in aEnumType.GetFields(BindingFlags.Static | BindingFlags.Public))
            {
                // Each public static field name is parsed back into its boxed enum value.
                list.Add(Enum.Parse(aEnumType, fi.Name, true));
            }
            return list.ToArray();
        }

    }
}
