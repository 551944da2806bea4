/*
 * Turns fixed-width message strings into multi-line readable text, and maps a one-character type
 * code to a label. Each TranslateCommunication_ method takes a message and a version string, cuts
 * the message at fixed offsets, and puts a label from OBRALIX.Resources.Strings before each piece.
 * Dates, amounts and rates go through UnformattedValue with a StatementTypes kind, while codes and
 * text are copied as they are; every line ends with Environment.NewLine. All methods are static
 * and share no state, so they can be called in any order, and a version string no branch
 * recognizes gives back an empty string.
 */
using System;
using System.Windows.Forms;

namespace OBRALIX.Utils
{
	public partial class CodaStatement : ICodaStatement
	{

        #region "Methods"



        #region "Fonctions de traduction"

        /// <summary>
        /// Returns the resource label for a one-character type code: "0" to "3" and "5" to "9" each
        /// have their own string, and anything else, including "4", an empty string, a longer
        /// string or null, falls to the default label Str57. In C# a null string in a switch goes
        /// to the default case, so this method does not throw on null.
        /// </summary>
        private static string TermType(string strType)
        {
            string strResult = string.Empty;
            // Matching is exact and case-sensitive on the whole string, so " 1" or "01" take the
            // default branch and not the "1" case.
            switch (strType)
            {
                case "0":
                    strResult = OBRALIX.Resources.Strings.Str48;
                    break;
                case "1":
                    strResult = OBRALIX.Resources.Strings.Str49;
                    break;
                case "2":
                    strResult = OBRALIX.Resources.Strings.Str50;
                    break;
                case "3":
                    strResult = OBRALIX.Resources.Strings.Str51;
                    break;
                case "5":
                    strResult = OBRALIX.Resources.Strings.Str52;
                    break;
                case "6":
                    strResult = OBRALIX.Resources.Strings.Str53;
                    break;
                case "7":
                    strResult = OBRALIX.Resources.Strings.Str54;
                    break;
                case "8":
                    strResult = OBRALIX.Resources.Strings.Str55;
                    break;
                case "9":
                    strResult = OBRALIX.Resources.Strings.Str56;
                    break;
                default:
                    strResult = OBRALIX.Resources.Strings.Str57;
                    break;
            }

            return strResult;
        } // TermType

        /// <summary>
        /// Formats one message for the version given. The message must be at least 57 characters
        /// long, because the last field is read at offset 51 with length 6. A shorter message makes
        /// Substring throw ArgumentOutOfRangeException, and a null message throws
        /// NullReferenceException. Both version branches read the same offsets.
        /// </summary>
        private static string TranslateCommunication_124(string strMessage, string strCodaVersion)
        {
            string strResult = string.Empty;
            // Only "1" and "2" are handled; any other version skips the switch and the method
            // returns the empty string set above.
            switch (strCodaVersion)
            {
                case "1":
                    // The first three characters of the message are written after the Str409 label
                    // and before the Str572 text, so the first line reads the code and then its
                    // label.
                    strResult = OBRALIX.Resources.Strings.Str409 + " : " + strMessage.Substring(0, 3) + " " + OBRALIX.Resources.Strings.Str572 + System.Environment.NewLine;
                    strResult += OBRALIX.Resources.Strings.Str573 + " : " + strMessage.Substring(3, 20) + System.Environment.NewLine;
                    // Str573 is appended with no separator, so the code digit and its label in
                    // parentheses follow it directly, for example Str573 + "2 (" + Str576 + ")".
                    strResult += OBRALIX.Resources.Strings.Str573;
                    // The one-character code sits at offset 23. Version 1 knows 1, 2, 3, 4 and 6.
                    // Any other character appends nothing after the label, but the line still ends
                    // with the newline below.
                    switch (strMessage.Substring(23, 1))
                    {
                        case "1":
                            strResult += "1 (" + OBRALIX.Resources.Strings.Str575 + ")";
                            break;
                        case "2":
                            strResult += "2 (" + OBRALIX.Resources.Strings.Str576 + ")";
                            break;
                        case "3":
                            strResult += "3 (" + OBRALIX.Resources.Strings.Str577 + ")";
                            break;
                        case "4":
                            strResult += "4 (" + OBRALIX.Resources.Strings.Str578 + ")";
                            break;
                        case "6":
                            strResult += "6 (" + OBRALIX.Resources.Strings.Str580 + ")";
                            break;
                        default:
                            break;
                    }
                    strResult += System.Environment.NewLine;
                    // The remaining fields follow each other: 12 characters at 24 to 35, 15 at 36
                    // to 50, then a six-character date at 51 to 56 that goes to UnformattedValue
                    // as a Date. The two text fields keep any padding from the message.
                    strResult = strResult + OBRALIX.Resources.Strings.Str581 + " : " + strMessage.Substring(24, 12) + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str582 + " : " + strMessage.Substring(36, 15) + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str583 + " : " + UnformattedValue(strMessage.Substring(51, 6), StatementTypes.Date) + System.Environment.NewLine;
                    break;
                // Same layout as version 1. Only the code table at offset 23 differs: "1" maps to
                // Str579 instead of Str575, and Str580 is reached with "9" instead of "6".
                case "2":
                    strResult = OBRALIX.Resources.Strings.Str409 + " : " + strMessage.Substring(0, 3) + " " + OBRALIX.Resources.Strings.Str572 + System.Environment.NewLine;
                    strResult += OBRALIX.Resources.Strings.Str573 + " : " + strMessage.Substring(3, 20) + System.Environment.NewLine;
                    strResult += OBRALIX.Resources.Strings.Str573;
                    switch (strMessage.Substring(23, 1))
                    {
                        case "1":
                            strResult += "1 (" + OBRALIX.Resources.Strings.Str579 + ")";
                            break;
                        case "2":
                            strResult += "2 (" + OBRALIX.Resources.Strings.Str576 + ")";
                            break;
                        case "3":
                            strResult += "3 (" + OBRALIX.Resources.Strings.Str577 + ")";
                            break;
                        case "4":
                            strResult += "4 (" + OBRALIX.Resources.Strings.Str578 + ")";
                            break;
                        case "9":
                            strResult += "9 (" + OBRALIX.Resources.Strings.Str580 + ")";
                            break;
                        default:
                            break;
                    }
                    strResult += System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str581 + " : " + strMessage.Substring(24, 12) + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str582 + " : " + strMessage.Substring(36, 15) + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str583 + " : " + UnformattedValue(strMessage.Substring(51, 6), StatementTypes.Date) + System.Environment.NewLine;
                    break;
            }
            return strResult;
        } // TranslateCommunication_124

        /// <summary>
        /// Both version branches read the same layout. The fields are placed back to back: a
        /// 12-character field at 3 to 14, a 15-character field at 15 to 29, three 15-character
        /// amounts at 30, 45 and 60, a 3-character field at 75, dates at 78 and 84, a 12-character
        /// rate at 90, and 13 characters at 102 to 114. The message therefore needs at least 115
        /// characters, or Substring throws.
        /// </summary>
        private static string TranslateCommunication_125(string strMessage, string strCodaVersion)
        {
            string strResult = string.Empty;
            switch (strCodaVersion)
            {
                case "1":
                    strResult = OBRALIX.Resources.Strings.Str409 + " : " + strMessage.Substring(0, 3) + " " + OBRALIX.Resources.Strings.Str584 + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str585 + " : " + strMessage.Substring(3, 12) + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str586 + " : " + strMessage.Substring(15, 15) + System.Environment.NewLine;
                    // Each amount slice is exactly 15 characters and is passed to UnformattedValue
                    // as Amount12_3; what comes back is put into the text unchanged.
                    strResult = strResult + OBRALIX.Resources.Strings.Str587 + " : " + UnformattedValue(strMessage.Substring(30, 15), StatementTypes.Amount12_3) + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str588 + " : " + UnformattedValue(strMessage.Substring(45, 15), StatementTypes.Amount12_3) + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str589 + " : " + UnformattedValue(strMessage.Substring(60, 15), StatementTypes.Amount12_3) + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str590 + " : " + strMessage.Substring(75, 3) + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str591 + " : " + UnformattedValue(strMessage.Substring(78, 6), StatementTypes.Date) + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str592 + " : " + UnformattedValue(strMessage.Substring(84, 6), StatementTypes.Date) + System.Environment.NewLine;
                    // The rate field runs from 90 to 101. It ends right where the last plain field
                    // starts at 102, so moving one offset means checking its neighbours too.
                    strResult = strResult + OBRALIX.Resources.Strings.Str593 + " : " + UnformattedValue(strMessage.Substring(90, 12), StatementTypes.Rate) + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str594 + " : " + strMessage.Substring(102, 13) + System.Environment.NewLine;
                    break;
                // Identical to the version 1 branch line for line, so a change to one layout must
                // be copied here to keep the two versions the same.
                case "2":
                    strResult = OBRALIX.Resources.Strings.Str409 + " : " + strMessage.Substring(0, 3) + " " + OBRALIX.Resources.Strings.Str584 + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str585 + " : " + strMessage.Substring(3, 12) + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str586 + " : " + strMessage.Substring(15, 15) + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str587 + " : " + UnformattedValue(strMessage.Substring(30, 15), StatementTypes.Amount12_3) + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str588 + " : " + UnformattedValue(strMessage.Substring(45, 15), StatementTypes.Amount12_3) + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str589 + " : " + UnformattedValue(strMessage.Substring(60, 15), StatementTypes.Amount12_3) + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str590 + " : " + strMessage.Substring(75, 3) + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str591 + " : " + UnformattedValue(strMessage.Substring(78, 6), StatementTypes.Date) + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str592 + " : " + UnformattedValue(strMessage.Substring(84, 6), StatementTypes.Date) + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str593 + " : " + UnformattedValue(strMessage.Substring(90, 12), StatementTypes.Rate) + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str594 + " : " + strMessage.Substring(102, 13) + System.Environment.NewLine;
                    break;
            }
            return strResult;
        } // TranslateCommunication_125

        /// <summary>
        /// Reads a 15-character field at 3, amounts at 18 and 33, dates at 48 and 54, a rate at 60
        /// to 71, an amount at 72 to 86, a 3-character field at 87 and a second rate at 90 to 101.
        /// The message therefore needs at least 102 characters. Versions other than "1" and "2"
        /// return an empty string.
        /// </summary>
        private static string TranslateCommunication_126(string strMessage, string strCodaVersion)
        {
            string strResult = string.Empty;
            switch (strCodaVersion)
            {
                case "1":
                    strResult = OBRALIX.Resources.Strings.Str409 + " : " + strMessage.Substring(0, 3) + " " + OBRALIX.Resources.Strings.Str595 + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str596 + " : " + strMessage.Substring(3, 15) + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str597 + " : " + UnformattedValue(strMessage.Substring(18, 15), StatementTypes.Amount12_3) + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str598 + " : " + UnformattedValue(strMessage.Substring(33, 15), StatementTypes.Amount12_3) + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str599 + " : " + UnformattedValue(strMessage.Substring(48, 6), StatementTypes.Date) + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str600 + " : " + UnformattedValue(strMessage.Substring(54, 6), StatementTypes.Date) + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str601 + " : " + UnformattedValue(strMessage.Substring(60, 12), StatementTypes.Rate) + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str602 + " : " + UnformattedValue(strMessage.Substring(72, 15), StatementTypes.Amount12_3) + System.Environment.NewLine;
                    // The three characters at 87 to 89 are copied raw, not passed through
                    // UnformattedValue, unlike the amount before them and the rate after them.
                    strResult = strResult + OBRALIX.Resources.Strings.Str603 + " : " + strMessage.Substring(87, 3) + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str604 + " : " + UnformattedValue(strMessage.Substring(90, 12), StatementTypes.Rate) + System.Environment.NewLine;
                    break;
                // Same offsets and labels as version 1; the two branches differ in nothing.
                case "2":
                    strResult = OBRALIX.Resources.Strings.Str409 + " : " + strMessage.Substring(0, 3) + " " + OBRALIX.Resources.Strings.Str595 + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str596 + " : " + strMessage.Substring(3, 15) + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str597 + " : " + UnformattedValue(strMessage.Substring(18, 15), StatementTypes.Amount12_3) + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str598 + " : " + UnformattedValue(strMessage.Substring(33, 15), StatementTypes.Amount12_3) + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str599 + " : " + UnformattedValue(strMessage.Substring(48, 6), StatementTypes.Date) + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str600 + " : " + UnformattedValue(strMessage.Substring(54, 6), StatementTypes.Date) + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str601 + " : " + UnformattedValue(strMessage.Substring(60, 12), StatementTypes.Rate) + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str602 + " : " + UnformattedValue(strMessage.Substring(72, 15), StatementTypes.Amount12_3) + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str603 + " : " + strMessage.Substring(87, 3) + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str604 + " : " + UnformattedValue(strMessage.Substring(90, 12), StatementTypes.Rate) + System.Environment.NewLine;
                    break;
            }
            return strResult;
        } // TranslateCommunication_126

        /// <summary>
        /// Handles version "2" only. Version "1", or any other value, returns an empty string
        /// without reading the message. The last field ends at offset 146 (82 + 64), so the message
        /// must be at least that long when the version is "2".
        /// </summary>
        private static string TranslateCommunication_127(string strMessage, string strCodaVersion)
        {
            string strResult = string.Empty;

            switch (strCodaVersion)
            {
                case "2":
                    strResult = OBRALIX.Resources.Strings.Str409 + " : " + strMessage.Substring(0, 3) + " " + OBRALIX.Resources.Strings.Str741 + System.Environment.NewLine;
                    // The six-character date right after the three-character code, at offsets 3 to
                    // 8, goes through UnformattedValue as a Date.
                    strResult = strResult + OBRALIX.Resources.Strings.Str742 + " : " + UnformattedValue(strMessage.Substring(3, 6), StatementTypes.Date) + System.Environment.NewLine;
                    strResult = strResult + OBRALIX.Resources.Strings.Str743;
                    // The code at offset 9 recognizes 0 to 4, written as "n (label)". There is no
                    // default, so another character leaves only the Str743 label on the line.
                    switch (strMessage.Substring(9, 1))
                    {
                        case "0":
                            strResult = strResult + "0 (" + OBRALIX.Resources.Strings.Str744 + ")";
                            break;
                        case "1":
                            strResult = strResult + "1 (" + OBRALIX.Resources.Strings.Str745 + ")";
                            break;
                        case "2":
                            strResult = strResult + "2 (" + OBRALIX.Resources.Strings.Str746 + ")";
                            break;
                        case "3":
                            strResult = strResult + "3 (" + OBRALIX.Resources.Strings.Str747 + ")";
                            break;
                        case "4":
                            strResult = strResult + "4 (" + OBRALIX.Resources.Strings.Str748 + ")";
                            break;
                    }
                    strResult += System.Environment.NewLine;

                    strResult += OBRALIX.Resources.Strings.Str749;
                    // The code at offset 10 accepts only "0" and "1", written in the form "n -
                    // label)". Any other character leaves just the Str749 label before the
                    // newline.
                    switch (strMessage.Substring(10, 1))
                    {
                        case "0":
                            strResult = strResult + "0 - " + OBRALIX.Resources.Strings.Str744 + ")";
                            break;
                        case "1":
                            strResult = strResult + "1 - " + OBRALIX.Resources.Strings.Str750 + ")";
                            break;
                    }
                    strResult += System.Environment.NewLine;

                    // The label for the offset 11 line depends on the code itself: Str722 when it
                    // is "0", Str751 otherwise. The switch that follows appends the code text, so
                    // for "0" the line holds Str722, then "0 - ", Str722 again and ")".
                    if (strMessage.Substring(11, 1) == "0")
                        strResult += OBRALIX.Resources.Strings.Str722;
                    else
                        strResult += OBRALIX.Resources.Strings.Str751;
                    // Codes 0 to 4 at offset 11 each append their own resource string. Other
                    // characters append nothing, and only the Str751 label stays on the line.
                    switch (strMessage.Substring(11, 1))
                    {
                        case "0":
                            strResult = strResult + "0 - " + OBRALIX.Resources.Strings.Str722 + ")";
                            break;
                        case "1":
                            strResult = strResult + "1 - " + OBRALIX.Resources.Strings.Str752 + ")";
                            break;
                        case "2":
                            strResult = strResult + "2 - " + OBRALIX.Resources.Strings.Str753 + ")";
                            break;
                        case "3":
                            strResult = strResult + "3 - " + OBRALIX.Resources.Strings.Str754 + ")";
                            break;
                        case "4":
                            strResult = strResult + "4 - " + OBRALIX.Resources.Strings.Str755 + ")";
                            break;
                    }
                    strResult += System.Environment.NewLine;

                    // Three free-text fields are copied as they are, padding included: 35
                    // characters at 12 to 46, 35 at 47 to 81 and 64 at 82 to 145.
                    strResult += OBRALIX.Resources.Strings.Str756 + " : " + strMessage.Substring(12, 35) + System.Environment.NewLine;
                    strResult += OBRALIX.Resources.Strings.Str757 + " : " + strMessage.Substring(47, 35) + System.Environment.NewLine;
                    strResult += OBRALIX.Resources.Strings.Str758 + " : " + strMessage.Substring(82, 64) + System.Environment.NewLine;
                    break;
            }
            // For version "2" the text holds six lines, each ending with a newline; for any other
            // version it is still the empty string set at the start.
            return strResult;
        } // TranslateCommunication_127

        #endregion



        #endregion

    }
}
