/*
 * Turns a fixed-width communication message of type 113 or 114 into readable multi-line text, with
 * one "label : value" line per field and a field layout chosen by the version string "1" or "2".
 * Each translator cuts the message at fixed character offsets with Substring. Date, hour, amount
 * and rate fields go through UnformattedValue with a StatementTypes kind, and one- or
 * two-character code fields are shown with a localized description from Strings. Both methods are
 * static and share no state; they only build and return a string. A version other than "1" or "2"
 * gives an empty string, and a message too short for the offsets read makes Substring throw
 * ArgumentOutOfRangeException.
 */
using System;
using System.Windows.Forms;
using System.Security.Permissions;
using OBRALIX.Resources;


namespace OBRALIX.Utils
{
	public partial class CodaStatement : ICodaStatement
    {

        /// <summary>
        /// Builds the text for a 113 message by appending one line per field in offset order, so
        /// the output lines follow the message layout. Version 1 reads up to the 16-character field
        /// at offset 99, so it needs at least 115 characters. Any Substring failure propagates to
        /// the caller, and no partial text is returned.
        /// </summary>
        static string TranslateCommunication_113(string strMessage, string strCodaVersion)
        {
            // Stays empty when the version matches neither case, so the caller gets an empty
            // string rather than an exception for an unknown version.
            string strTranslatedMessage = string.Empty;

            // The version is compared as an exact string, so "01" or " 1" matches no case and the
            // method returns an empty string.
            switch (strCodaVersion)
            {
                case "1":
                    #region Version 1
                    // The first three characters are echoed back before Str489, so the record code
                    // shown is whatever the message holds, not a fixed "113".
                    strTranslatedMessage = Strings.Str409 + " : " + strMessage.Substring(0, 3) + " " + Strings.Str489 + Environment.NewLine;
                    strTranslatedMessage = strTranslatedMessage + Strings.Str490 + " : " + strMessage.Substring(3, 16) + Environment.NewLine;
                    strTranslatedMessage += Strings.Str491;
                    // Only "1", "3" and "9" get a description. Any other character leaves the
                    // Str491 label with nothing after it, and the line still ends normally.
                    switch (strMessage.Substring(19, 1))
                    {
                        case "1":
                            strTranslatedMessage = strTranslatedMessage + "1 (" + Strings.Str492 + ")";
                            break;
                        case "3":
                            strTranslatedMessage = strTranslatedMessage + "3 (" + Strings.Str493 + ")";
                            break;
                        case "9":
                            strTranslatedMessage = strTranslatedMessage + "9 (" + Strings.Str494 + ")";
                            break;
                    }
                    // The newline is appended after the switch whether or not a case matched, so
                    // an unknown code never merges its line with the next field.
                    strTranslatedMessage += Environment.NewLine;
                    // Characters 20-25 and 26-31 are shown raw, with no conversion.
                    strTranslatedMessage = strTranslatedMessage + Strings.Str495 + " : " + strMessage.Substring(20, 6) + Environment.NewLine;
                    strTranslatedMessage = strTranslatedMessage + Strings.Str496 + " : " + strMessage.Substring(26, 6) + Environment.NewLine;
                    // Characters 32-37 are a six-character date and 38-41 a four-character hour.
                    // Both are converted by UnformattedValue according to the StatementTypes kind
                    // passed.
                    strTranslatedMessage = strTranslatedMessage + Strings.Str497 + " : " + UnformattedValue(strMessage.Substring(32, 6), StatementTypes.Date) + Environment.NewLine;
                    strTranslatedMessage = strTranslatedMessage + Strings.Str498 + " : " + UnformattedValue(strMessage.Substring(38, 4), StatementTypes.Hour) + Environment.NewLine;
                    strTranslatedMessage += Strings.Str499;
                    // The code at character 42 accepts "0", "1", "7", "8" and "9" in version 1.
                    // Other values leave the Str499 label without a code.
                    switch (strMessage.Substring(42, 1))
                    {
                        case "0":
                            strTranslatedMessage = strTranslatedMessage + "0 (" + Strings.Str500 + ")";
                            break;
                        case "1":
                            strTranslatedMessage = strTranslatedMessage + "1 (" + Strings.Str501 + ")";
                            break;
                        case "7":
                            strTranslatedMessage = strTranslatedMessage + "7 (" + Strings.Str502 + ")";
                            break;
                        case "8":
                            strTranslatedMessage = strTranslatedMessage + "8 (" + Strings.Str503 + ")";
                            break;
                        case "9":
                            strTranslatedMessage = strTranslatedMessage + "9 (" + Strings.Str504 + ")";
                            break;
                    }
                    strTranslatedMessage += Environment.NewLine;
                    // Two raw fields, characters 43-58 (16 long) and 59-68 (10 long), are joined
                    // on one line with " - ".
                    strTranslatedMessage = strTranslatedMessage + Strings.Str505 + " : " + strMessage.Substring(43, 16) + " - " + strMessage.Substring(59, 10) + Environment.NewLine;
                    // The 15 characters at 69-83 are read as Amount12_3 and the 12 characters at
                    // 84-95 as Rate, both through UnformattedValue.
                    strTranslatedMessage = strTranslatedMessage + Strings.Str506 + " : " + UnformattedValue(strMessage.Substring(69, 15), StatementTypes.Amount12_3) + Environment.NewLine;
                    strTranslatedMessage = strTranslatedMessage + Strings.Str507 + " : " + UnformattedValue(strMessage.Substring(84, 12), StatementTypes.Rate) + Environment.NewLine;
                    strTranslatedMessage = strTranslatedMessage + Strings.Str508 + " : " + strMessage.Substring(96, 3) + Environment.NewLine;
                    // This is the last field read in version 1, at characters 99-114. A
                    // 114-character message fails here after all the earlier fields were built.
                    strTranslatedMessage = strTranslatedMessage + Strings.Str528 + " : " + strMessage.Substring(99, 16) + Environment.NewLine;
                    break;
                    #endregion
                // Version 2 keeps the version 1 layout for characters 0-98 but uses different code
                // tables. Character 19 adds "2" and shows "1" as Str772 instead of Str492.
                // Character 42 no longer accepts "0" and adds "2", "3" and "4". From offset 99
                // onward it reads new fields in place of the version 1 16-character field.
                case "2":
                    #region Version 2
                    strTranslatedMessage = Strings.Str409 + " : " + strMessage.Substring(0, 3) + " " + Strings.Str489 + Environment.NewLine;
                    strTranslatedMessage = strTranslatedMessage + Strings.Str490 + " : " + strMessage.Substring(3, 16) + Environment.NewLine;
                    strTranslatedMessage += Strings.Str491;
                    switch (strMessage.Substring(19, 1))
                    {
                        case "1":
                            strTranslatedMessage = strTranslatedMessage + "1 (" + Strings.Str772 + ")";
                            break;
                        case "2":
                            strTranslatedMessage = strTranslatedMessage + "2 (" + Strings.Str770 + ")";
                            break;
                        case "3":
                            strTranslatedMessage = strTranslatedMessage + "3 (" + Strings.Str493 + ")";
                            break;
                        case "9":
                            strTranslatedMessage = strTranslatedMessage + "9 (" + Strings.Str494 + ")";
                            break;
                    }
                    strTranslatedMessage += Environment.NewLine;
                    strTranslatedMessage = strTranslatedMessage + Strings.Str495 + " : " + strMessage.Substring(20, 6) + Environment.NewLine;
                    strTranslatedMessage = strTranslatedMessage + Strings.Str496 + " : " + strMessage.Substring(26, 6) + Environment.NewLine;
                    strTranslatedMessage = strTranslatedMessage + Strings.Str497 + " : " + UnformattedValue(strMessage.Substring(32, 6), StatementTypes.Date) + Environment.NewLine;
                    strTranslatedMessage = strTranslatedMessage + Strings.Str498 + " : " + UnformattedValue(strMessage.Substring(38, 4), StatementTypes.Hour) + Environment.NewLine;
                    strTranslatedMessage += Strings.Str499;
                    // Held in a local only to switch on. Its position is the same as in version 1.
                    string strMessageStatement = strMessage.Substring(42, 1);
                    // A "0" here, accepted in version 1, matches no case in version 2, so the
                    // Str499 label is followed by nothing.
                    switch (strMessageStatement)
                    {
                        case "1":
                            strTranslatedMessage = strTranslatedMessage + "1 (" + Strings.Str501 + ")";
                            break;
                        case "2":
                            strTranslatedMessage = strTranslatedMessage + "2 (" + Strings.Str723 + ")";
                            break;
                        case "3":
                            strTranslatedMessage = strTranslatedMessage + "3 (" + Strings.Str724 + ")";
                            break;
                        case "4":
                            strTranslatedMessage = strTranslatedMessage + "4 (" + Strings.Str725 + ")";
                            break;
                        case "7":
                            strTranslatedMessage = strTranslatedMessage + "7 (" + Strings.Str502 + ")";
                            break;
                        case "8":
                            strTranslatedMessage = strTranslatedMessage + "8 (" + Strings.Str503 + ")";
                            break;
                        case "9":
                            strTranslatedMessage = strTranslatedMessage + "9 (" + Strings.Str504 + ")";
                            break;
                    }
                    strTranslatedMessage += Environment.NewLine;
                    strTranslatedMessage = strTranslatedMessage + Strings.Str505 + " : " + strMessage.Substring(43, 16) + " - " + strMessage.Substring(59, 10) + Environment.NewLine;
                    strTranslatedMessage = strTranslatedMessage + Strings.Str506 + " : " + UnformattedValue(strMessage.Substring(69, 15), StatementTypes.Amount12_3) + Environment.NewLine;
                    strTranslatedMessage = strTranslatedMessage + Strings.Str507 + " : " + UnformattedValue(strMessage.Substring(84, 12), StatementTypes.Rate) + Environment.NewLine;
                    strTranslatedMessage = strTranslatedMessage + Strings.Str508 + " : " + strMessage.Substring(96, 3) + Environment.NewLine;
                    // Characters 99-103 are a five-character Amount3_2 value. This replaces the
                    // 16-character raw field that version 1 reads from offset 99.
                    strTranslatedMessage = strTranslatedMessage + Strings.Str726 + " : " + UnformattedValue(strMessage.Substring(99, 5), StatementTypes.Amount3_2) + Environment.NewLine;
                    strTranslatedMessage += Strings.Str727;
                    // A two-character code at 104-105, compared as exact text. A value must keep
                    // its leading zero, so "1 " or " 1" does not match "01".
                    string strMessageStatement1 = strMessage.Substring(104, 2);
                    // The codes 05, 13, 14 and 15, and any code above 16, have no case. They leave
                    // the Str727 label with no text, and the newline below still ends the line.
                    switch (strMessageStatement1)
                    {
                        case "01":
                            strTranslatedMessage = strTranslatedMessage + "01 (" + Strings.Str728 + ")";
                            break;
                        case "02":
                            strTranslatedMessage = strTranslatedMessage + "02 (" + Strings.Str729 + ")";
                            break;
                        case "03":
                            strTranslatedMessage = strTranslatedMessage + "03 (" + Strings.Str730 + ")";
                            break;
                        case "04":
                            strTranslatedMessage = strTranslatedMessage + "04 (" + Strings.Str731 + ")";
                            break;
                        case "06":
                            strTranslatedMessage = strTranslatedMessage + "06 (" + Strings.Str732 + ")";
                            break;
                        case "07":
                            strTranslatedMessage = strTranslatedMessage + "07 (" + Strings.Str733 + ")";
                            break;
                        case "08":
                            strTranslatedMessage = strTranslatedMessage + "08 (" + Strings.Str734 + ")";
                            break;
                        case "09":
                            strTranslatedMessage = strTranslatedMessage + "09 (" + Strings.Str735 + ")";
                            break;
                        case "10":
                            strTranslatedMessage = strTranslatedMessage + "10 (" + Strings.Str736 + ")";
                            break;
                        case "11":
                            strTranslatedMessage = strTranslatedMessage + "11 (" + Strings.Str737 + ")";
                            break;
                        case "12":
                            strTranslatedMessage = strTranslatedMessage + "12 (" + Strings.Str738 + ")";
                            break;
                        case "16":
                            strTranslatedMessage = strTranslatedMessage + "16 (" + Strings.Str739 + ")";
                            break;
                    }
                    strTranslatedMessage += Environment.NewLine;
                    // The Amount2_3 value at offsets 106-110 ends the line. This is the last field
                    // read, so a version 2 record needs at least 111 characters.
                    strTranslatedMessage = strTranslatedMessage + Strings.Str740 + " : " + UnformattedValue(strMessage.Substring(106, 5), StatementTypes.Amount2_3) + Environment.NewLine;
                    break;
                    #endregion
            }

            // Returns the text built so far. Every line added by a known version ends with
            // Environment.NewLine.
            return strTranslatedMessage;
        }

        /// <summary>
        /// Builds the text for a 114 message in the same label-per-line way as the 113 translator,
        /// but with its own offsets and Str509-Str526 labels. Both versions end with the
        /// 16-character field at offset 56, so a message needs at least 72 characters.
        /// </summary>
        static string TranslateCommunication_114(string strMessage, string strCodaVersion)
        {
            // Stays empty for an unrecognised version, as in the 113 translator.
            string strTranslatedMessage = string.Empty;

            switch (strCodaVersion)
            {
                case "1":
                    #region Version 1
                    // The first three characters are echoed before Str509, the same way as the 113
                    // header line.
                    strTranslatedMessage = Strings.Str409 + " : " + strMessage.Substring(0, 3) + " " + Strings.Str509 + Environment.NewLine;
                    strTranslatedMessage += Strings.Str510;
                    // In version 1, the code at character 3 accepts "1", "3" and "9". Other values
                    // leave the Str510 label empty.
                    switch (strMessage.Substring(3, 1))
                    {
                        case "1":
                            strTranslatedMessage = strTranslatedMessage + "1 (" + Strings.Str511 + ")";
                            break;
                        case "3":
                            strTranslatedMessage = strTranslatedMessage + "3 (" + Strings.Str512 + ")";
                            break;
                        case "9":
                            strTranslatedMessage = strTranslatedMessage + "9 (" + Strings.Str513 + ")";
                            break;
                    }
                    strTranslatedMessage += Environment.NewLine;
                    // Characters 4-9, 10-12 and 13-15 are shown raw. Version 1 reads nothing from
                    // characters 16-18, and the date starts at 19.
                    strTranslatedMessage = strTranslatedMessage + Strings.Str514 + " : " + strMessage.Substring(4, 6) + Environment.NewLine;
                    strTranslatedMessage = strTranslatedMessage + Strings.Str515 + " : " + strMessage.Substring(10, 3) + Environment.NewLine;
                    strTranslatedMessage = strTranslatedMessage + Strings.Str516 + " : " + strMessage.Substring(13, 3) + Environment.NewLine;
                    // The six-character date at 19-24 and the four-character hour at 25-28 sit at
                    // the same offsets in both versions.
                    strTranslatedMessage = strTranslatedMessage + Strings.Str517 + " : " + UnformattedValue(strMessage.Substring(19, 6), StatementTypes.Date) + Environment.NewLine;
                    strTranslatedMessage = strTranslatedMessage + Strings.Str518 + " : " + UnformattedValue(strMessage.Substring(25, 4), StatementTypes.Hour) + Environment.NewLine;
                    strTranslatedMessage += Strings.Str519;
                    // The code at character 29 accepts "0", "1", "7", "8" and "9" in version 1.
                    switch (strMessage.Substring(29, 1))
                    {
                        case "0":
                            strTranslatedMessage = strTranslatedMessage + "0 (" + Strings.Str520 + ")";
                            break;
                        case "1":
                            strTranslatedMessage = strTranslatedMessage + "1 (" + Strings.Str521 + ")";
                            break;
                        case "7":
                            strTranslatedMessage = strTranslatedMessage + "7 (" + Strings.Str522 + ")";
                            break;
                        case "8":
                            strTranslatedMessage = strTranslatedMessage + "8 (" + Strings.Str523 + ")";
                            break;
                        case "9":
                            strTranslatedMessage = strTranslatedMessage + "9 (" + Strings.Str524 + ")";
                            break;
                    }
                    strTranslatedMessage += Environment.NewLine;
                    // Characters 30-45 and 46-55 are joined with " - ". Characters 56-71 close the
                    // version 1 text.
                    strTranslatedMessage = strTranslatedMessage + Strings.Str525 + " : " + strMessage.Substring(30, 16) + " - " + strMessage.Substring(46, 10) + Environment.NewLine;
                    strTranslatedMessage = strTranslatedMessage + Strings.Str526 + " : " + strMessage.Substring(56, 16) + Environment.NewLine;
                    break;
                    #endregion
                case "2":
                    #region Version 2
                    // Version 2 uses the same offsets as version 1, except that the field at
                    // offset 13 is six characters long (13-18). Its code tables at characters 3
                    // and 29 differ.
                    strTranslatedMessage = Strings.Str409 + " : " + strMessage.Substring(0, 3) + " " + Strings.Str509 + Environment.NewLine;
                    strTranslatedMessage += Strings.Str510;
                    string strMessageStatement = strMessage.Substring(3, 1);
                    // Version 2 adds codes "2" and "5" at character 3. It also shows "1" as Str772
                    // instead of Str511.
                    switch (strMessageStatement)
                    {
                        case "1":
                            strTranslatedMessage = strTranslatedMessage + "1 (" + Strings.Str772 + ")";
                            break;
                        case "2":
                            strTranslatedMessage = strTranslatedMessage + "2 (" + Strings.Str770 + ")";
                            break;
                        case "3":
                            strTranslatedMessage = strTranslatedMessage + "3 (" + Strings.Str512 + ")";
                            break;
                        case "5":
                            // Unlike the other cases, this description is a literal appended
                            // directly rather than taken from Strings, so it does not change with
                            // the resource language.
                            strTranslatedMessage += "5 (TINA)";
                            break;
                        case "9":
                            strTranslatedMessage = strTranslatedMessage + "9 (" + Strings.Str513 + ")";
                            break;
                    }
                    strTranslatedMessage += Environment.NewLine;
                    strTranslatedMessage = strTranslatedMessage + Strings.Str514 + " : " + strMessage.Substring(4, 6) + Environment.NewLine;
                    strTranslatedMessage = strTranslatedMessage + Strings.Str515 + " : " + strMessage.Substring(10, 3) + Environment.NewLine;
                    // Six characters here against three in version 1, which fills the gap up to
                    // the date at offset 19.
                    strTranslatedMessage = strTranslatedMessage + Strings.Str516 + " : " + strMessage.Substring(13, 6) + Environment.NewLine;
                    strTranslatedMessage = strTranslatedMessage + Strings.Str517 + " : " + UnformattedValue(strMessage.Substring(19, 6), StatementTypes.Date) + Environment.NewLine;
                    strTranslatedMessage = strTranslatedMessage + Strings.Str518 + " : " + UnformattedValue(strMessage.Substring(25, 4), StatementTypes.Hour) + Environment.NewLine;
                    strTranslatedMessage += Strings.Str519;
                    string strMessageStatement1;
                    // The code is assigned and switched on in one expression. The local is not
                    // read anywhere else.
                    switch (strMessageStatement1 = strMessage.Substring(29, 1))
                    {
                        case "1":
                            strTranslatedMessage = strTranslatedMessage + "1 (" + Strings.Str521 + ")";
                            break;
                        case "7":
                            strTranslatedMessage = strTranslatedMessage + "7 (" + Strings.Str522 + ")";
                            break;
                        case "8":
                            strTranslatedMessage = strTranslatedMessage + "8 (" + Strings.Str523 + ")";
                            break;
                        case "9":
                            strTranslatedMessage = strTranslatedMessage + "9 (" + Strings.Str524 + ")";
                            break;
                    }
                    strTranslatedMessage += Environment.NewLine;
                    strTranslatedMessage = strTranslatedMessage + Strings.Str525 + " : " + strMessage.Substring(30, 16) + " - " + strMessage.Substring(46, 10) + Environment.NewLine;
                    // This is the last field read in version 2, at characters 56-71, the same as
                    // version 1, so both versions need the same minimum length.
                    strTranslatedMessage = strTranslatedMessage + Strings.Str526 + " : " + strMessage.Substring(56, 16) + Environment.NewLine;
                    break;
                    #endregion
            }

            // Returns the built text, or an empty string for a version other than "1" or "2".
            return strTranslatedMessage;
        }
    }
}
