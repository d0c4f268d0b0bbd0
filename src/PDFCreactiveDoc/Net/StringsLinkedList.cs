/*
 * Turns a string of slash-led entries into a singly linked list, each node holding the trimmed
 * text and the decimal read from the digits and dots right after its slash. For "/1 Red/2 Blue"
 * the nodes read ("Red", 1), ("Blue", 2) and then a last node left blank, because each entry
 * appends a fresh node. An empty input returns null.
 */
using System;
namespace PDFCreactiveDoc.Net
{
	public class StringsLinkedList
	{
		public string	theString;
		public decimal		theEnumVal;
		public StringsLinkedList	next;

		public StringsLinkedList()
		{
		}

		public override string ToString()
		{
			return theString;
		}

		public static StringsLinkedList ParseEnumsStringIntoStringsLinkedList(string originalEnumsString)
		{
			if (originalEnumsString.Length == 0)
				return null;
			
			StringsLinkedList retVal= new StringsLinkedList();
			StringsLinkedList thisNode= retVal;
			string tmp, numberStr;
			int i= 0;
			char c;
			
			while (i < originalEnumsString.Length)
			{
				c= originalEnumsString[i];
				if (c == '/')
				{

					c= originalEnumsString[++i]; // skip '/'
					
					tmp= "";
					numberStr= "";
					
					// Only digits and dots go into the number; the first other character starts
					// the entry's text.
					while (i < originalEnumsString.Length &&
						(c == '.' || Char.IsDigit(c)))
					{
						numberStr+= c.ToString();
						c= originalEnumsString[++i];
					}
					
					while (i < originalEnumsString.Length)
					{
						c= originalEnumsString[i++];
						if (c == '/')
						{
							// Step back so the outer loop lands on this slash and starts the next
							// entry.
							--i;
							break;
						}
						
						tmp+= c.ToString();
					}
					
					thisNode.theString= tmp.Trim();
					// Parsed with the invariant culture, so "2.5" yields 2.5 whatever the machine
					// locale.
					thisNode.theEnumVal= Convert.ToDecimal(numberStr, System.Globalization.CultureInfo.InvariantCulture);
					thisNode.next= new StringsLinkedList();
					thisNode= thisNode.next;
				}
				else
				{
					c= originalEnumsString[++i];
				}
			}

			return retVal;
		}
	}
}
