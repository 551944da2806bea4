/*
 * Checks whether a trimmed string looks like a number in one pass over its characters, accepting
 * digits, at most one dot, at most one comma and '-' only when the string starts with '-'; it is
 * true only if a digit appears.
 */
using System;
using System.Windows.Forms;

namespace OBRALIX.Utils
{
    /// <summary>
    /// Description résumée de CheckFunc.
    /// </summary>
    public class CheckFunc
    {
        /// <summary>
        /// Fonction qui vérifie si une chaîne est numérique ou non
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public static bool IsNumeric(string strValue) 
        {
            int i;
            string strFromString;
            bool blnIsNumber = false;
            int intDotCount = 0;
            int intCommaCount = 0;
            // strValue must not be null, since Trim is called on it directly.
            strFromString = strValue.Trim();

            if(strFromString.Length == 0) 
            {
              return false;
            }
            for(i=0; i <= strFromString.Length - 1; i++) 
            {
                switch(strFromString[i]) 
                {
					case '0':
					case '1':
					case '2':
					case '3':
					case '4':
					case '5':
					case '6':
					case '7':
					case '8':
					case '9':
						// Marks that a digit was seen, so "." or "-" alone still returns false at
						// the end.
						blnIsNumber = true;
						break;
					case '.':
						intDotCount++;
						if(intDotCount > 1) 
						{
							return false;
						}
						break;
					case ',':
						intCommaCount++;
						if(intCommaCount > 1) 
						{
							return false;
						}
						break;
					case '-':
						// Tests the first character of the trimmed string, so "-12" passes and
						// "1-2" returns false here.
						if(strFromString.Substring(0,1) != "-") 
						{
							return false;
						} 
						break;
					default:
						return false;
                }
            }
            return blnIsNumber;
        }
    }
}
