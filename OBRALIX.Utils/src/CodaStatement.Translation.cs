/*
 * Turns fixed-width message strings into multi-line, human-readable text for display, one method
 * per message type. Each method takes the raw message and a version string, slices fields at fixed
 * character offsets, puts a localized resource label before each one and ends every line with
 * Environment.NewLine. Amount, rate and date fields go through UnformattedValue with a
 * StatementTypes format; the other fields are copied as they are, padding included. Only versions
 * "1" and "2" are handled; any other version returns an empty string. The methods share no state,
 * so they can be called in any order.
 */
using System;
using System.Windows.Forms;

namespace OBRALIX.Utils
{
    public partial class CodaStatement
    {
        /// <summary>
        /// Builds the detail text for a long message whose layout differs between versions. Labels
        /// are joined straight to their values with no " : " added, unlike the shorter translators
        /// below, so any separator has to come from the resource text itself.
        /// </summary>
        private static string TranslateCommunication_011(string strMessage, string strCodaVersion)
        {
            string strDetail = string.Empty;

            // Versions other than "1" and "2" fall to default, and the method returns string.Empty
            // without reading the message.
            switch (strCodaVersion)
            {
                case "1":
                    // The first three characters are echoed after the Str409 label.
                    // String.Substring throws ArgumentOutOfRangeException if the message is
                    // shorter than a requested range, so a short or truncated message throws
                    // rather than giving partial text.
                    strDetail = OBRALIX.Resources.Strings.Str409 + " : " + strMessage.Substring(0, 3) + " " + OBRALIX.Resources.Strings.Str636 + System.Environment.NewLine;
                    strDetail += OBRALIX.Resources.Strings.Str637 + strMessage.Substring(3, 13) + System.Environment.NewLine;
                    strDetail += OBRALIX.Resources.Strings.Str638 + strMessage.Substring(16, 15) + System.Environment.NewLine;
                    strDetail += OBRALIX.Resources.Strings.Str639 + strMessage.Substring(31, 13) + System.Environment.NewLine;
                    strDetail += OBRALIX.Resources.Strings.Str640;
                    // The two-character code at offsets 44–45 is shown as "(code - text)". A code
                    // that matches no case adds nothing after the Str640 label, leaving that line
                    // with only the label.
                    switch (strMessage.Substring(44, 2))
                    {
                        case "01": strDetail += "(01 - " + OBRALIX.Resources.Strings.Str759 + ")"; break;
                        case "02": strDetail += "(02 - " + OBRALIX.Resources.Strings.Str760 + ")"; break;
                        // Codes 03 and 10 use literal text instead of resource strings, so they
                        // are not translated with the rest.
                        case "03": strDetail += "(03 - (Dafsa (France))"; break;
                        case "04": strDetail += "(04 - " + OBRALIX.Resources.Strings.Str761 + ")"; break;
                        case "05": strDetail += "(05 - " + OBRALIX.Resources.Strings.Str762 + ")"; break;
                        case "06": strDetail += "(06 - " + OBRALIX.Resources.Strings.Str763 + ")"; break;
                        case "07": strDetail += "(07 - " + OBRALIX.Resources.Strings.Str764 + ")"; break;
                        case "08": strDetail += "(08 - " + OBRALIX.Resources.Strings.Str765 + ")"; break;
                        case "09": strDetail += "(09 - " + OBRALIX.Resources.Strings.Str766 + ")"; break;
                        case "10": strDetail += "(10 - IDIS)"; break;
                        case "99": strDetail += "(99 - " + OBRALIX.Resources.Strings.Str767 + ")"; break;
                    }
                    // The newline is added after the switch so the line ends even when no case
                    // matched.
                    strDetail += System.Environment.NewLine;
                    strDetail += OBRALIX.Resources.Strings.Str641 + strMessage.Substring(46, 15) + System.Environment.NewLine;
                    // Version 1 reads a 15-character amount at 61–75 in the Amount12_3 format, so
                    // the next field starts at 76. Version 2 reads this value in 12 characters,
                    // which shifts its later offsets.
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str622 + UnformattedValue(strMessage.Substring(61, 15), CodaStatement.StatementTypes.Amount12_3) + System.Environment.NewLine;
                    strDetail += OBRALIX.Resources.Strings.Str643 + strMessage.Substring(76, 40) + System.Environment.NewLine;
                    strDetail += OBRALIX.Resources.Strings.Str644 + strMessage.Substring(116, 3) + System.Environment.NewLine;
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str645 + UnformattedValue(strMessage.Substring(119, 15), CodaStatement.StatementTypes.Amount12_3) + System.Environment.NewLine;
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str646 + UnformattedValue(strMessage.Substring(134, 15), CodaStatement.StatementTypes.Amount12_3) + System.Environment.NewLine;
                    strDetail += OBRALIX.Resources.Strings.Str647 + strMessage.Substring(149, 24) + System.Environment.NewLine;
                    strDetail += OBRALIX.Resources.Strings.Str648 + strMessage.Substring(173, 6) + System.Environment.NewLine;
                    // Six characters at 179–184 are formatted as a date. The six characters at 173
                    // just before are shown raw.
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str649 + UnformattedValue(strMessage.Substring(179, 6), CodaStatement.StatementTypes.Date) + System.Environment.NewLine;
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str650 + UnformattedValue(strMessage.Substring(185, 12), CodaStatement.StatementTypes.Rate) + System.Environment.NewLine;
                    strDetail += OBRALIX.Resources.Strings.Str651 + strMessage.Substring(197, 3) + System.Environment.NewLine;
                    // This last field covers 200–214, so a version 1 message needs at least 215
                    // characters for the method to return.
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str652 + UnformattedValue(strMessage.Substring(200, 15), CodaStatement.StatementTypes.Amount12_3) + System.Environment.NewLine;
                    break;

                // Same opening fields as version 1 up to offset 60. After that the layout is
                // re-sliced, and the text changes from "(code - text)" to "code (text)".
                case "2":
                    strDetail = OBRALIX.Resources.Strings.Str409 + " : " + strMessage.Substring(0, 3) + " " + OBRALIX.Resources.Strings.Str636 + System.Environment.NewLine;
                    strDetail += OBRALIX.Resources.Strings.Str637 + strMessage.Substring(3, 13) + System.Environment.NewLine;
                    strDetail += OBRALIX.Resources.Strings.Str638 + strMessage.Substring(16, 15) + System.Environment.NewLine;
                    strDetail += OBRALIX.Resources.Strings.Str639 + strMessage.Substring(31, 13) + System.Environment.NewLine;
                    strDetail += OBRALIX.Resources.Strings.Str640;
                    // This table has no entries for codes 03 and 10, which version 1 has. Under
                    // version 2 those codes give only the label.
                    switch (strMessage.Substring(44, 2))
                    {
                        case "01": strDetail += "01 (" + OBRALIX.Resources.Strings.Str759 + ")"; break;
                        case "02": strDetail += "02 (" + OBRALIX.Resources.Strings.Str760 + ")"; break;
                        case "04": strDetail += "04 (" + OBRALIX.Resources.Strings.Str761 + ")"; break;
                        case "05": strDetail += "05 (" + OBRALIX.Resources.Strings.Str762 + ")"; break;
                        case "06": strDetail += "06 (" + OBRALIX.Resources.Strings.Str763 + ")"; break;
                        case "07": strDetail += "07 (" + OBRALIX.Resources.Strings.Str764 + ")"; break;
                        case "08": strDetail += "08 (" + OBRALIX.Resources.Strings.Str765 + ")"; break;
                        case "09": strDetail += "09 (" + OBRALIX.Resources.Strings.Str766 + ")"; break;
                        case "99": strDetail += "99 (" + OBRALIX.Resources.Strings.Str767 + ")"; break;
                    }
                    strDetail += System.Environment.NewLine;
                    strDetail += OBRALIX.Resources.Strings.Str641 + strMessage.Substring(46, 15) + System.Environment.NewLine;
                    // The amount here is 12 characters (61–72) in the Amount8_4 format instead of
                    // 15. So each later field sits 3 characters earlier than in version 1: for
                    // example, the 40-character field moves from 76 to 73.
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str622 + UnformattedValue(strMessage.Substring(61, 12), CodaStatement.StatementTypes.Amount8_4) + System.Environment.NewLine;
                    strDetail += OBRALIX.Resources.Strings.Str643 + strMessage.Substring(73, 40) + System.Environment.NewLine;
                    strDetail += OBRALIX.Resources.Strings.Str644 + strMessage.Substring(113, 3) + System.Environment.NewLine;
                    // Version 2 reads a 12-character rate at 116–127. The 3-character code at 128
                    // then fills the same 15-character span that version 1 uses for its amount at
                    // 119–133.
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str645 + UnformattedValue(strMessage.Substring(116, 12), CodaStatement.StatementTypes.Rate) + System.Environment.NewLine;
                    strDetail += OBRALIX.Resources.Strings.Str777;
                    // A code of "001" or "002" adds its resource text after the Str777 label. Any
                    // other value leaves the label alone on its line.
                    switch ((strMessage.Substring(128, 3)))
                    {
                        case "001":
                            strDetail += OBRALIX.Resources.Strings.Str775;
                            break;
                        case "002":
                            strDetail += OBRALIX.Resources.Strings.Str776;
                            break;
                    }
                    strDetail += System.Environment.NewLine;
                    // From here on the fields match version 1 in order and width, still offset by
                    // 3: 131 here against 134 there.
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str646 + UnformattedValue(strMessage.Substring(131, 15), CodaStatement.StatementTypes.Amount12_3) + System.Environment.NewLine;
                    strDetail += OBRALIX.Resources.Strings.Str647 + strMessage.Substring(146, 24) + System.Environment.NewLine;
                    strDetail += OBRALIX.Resources.Strings.Str648 + strMessage.Substring(170, 6) + System.Environment.NewLine;
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str649 + UnformattedValue(strMessage.Substring(176, 6), CodaStatement.StatementTypes.Date) + System.Environment.NewLine;
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str650 + UnformattedValue(strMessage.Substring(182, 12), CodaStatement.StatementTypes.Rate) + System.Environment.NewLine;
                    strDetail += OBRALIX.Resources.Strings.Str651 + strMessage.Substring(194, 3) + System.Environment.NewLine;
                    // The last field covers 197–211, so a version 2 message needs at least 212
                    // characters.
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str652 + UnformattedValue(strMessage.Substring(197, 15), CodaStatement.StatementTypes.Amount12_3) + System.Environment.NewLine;
                    break;

                default:
                    break;
            }

            return strDetail;
        }


        /// <summary>
        /// Gives a two-line text: the three-character type code followed by the Str410 label, then
        /// a 12-character value. Both versions are built the same way.
        /// </summary>
        private static string TranslateCommunication_101(string strMessage, string strCodaVersion)
        {
            string strDetail = string.Empty;
            
            switch (strCodaVersion)
            {
                case "1":
                    strDetail = OBRALIX.Resources.Strings.Str409 + " : "
                       + strMessage.Substring(0, 3) + " " + OBRALIX.Resources.Strings.Str410 + System.Environment.NewLine;
                    // Reads offsets 3–14 raw, so the message must be at least 15 characters long.
                    // Anything after offset 14 is ignored.
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str411 + " : " + strMessage.Substring(3, 12) + System.Environment.NewLine;
                    break;

                case "2":
                    strDetail = OBRALIX.Resources.Strings.Str409 + " : "
                       + strMessage.Substring(0, 3) + " " + OBRALIX.Resources.Strings.Str410 + System.Environment.NewLine;
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str411 + " : " + strMessage.Substring(3, 12) + System.Environment.NewLine;
                    break;

                default:
                    break;
            }

            return strDetail;
        }

        /// <summary>
        /// Same shape as TranslateCommunication_101, with Str412 as the heading label. Both
        /// versions share the layout and need at least 15 characters.
        /// </summary>
        private static string TranslateCommunication_102(string strMessage, string strCodaVersion)
        {
            string strDetail = string.Empty;
            
            switch (strCodaVersion)
            {
                case "1":
                    strDetail = OBRALIX.Resources.Strings.Str409 + " : "
                        + strMessage.Substring(0, 3) + " " + OBRALIX.Resources.Strings.Str412 + System.Environment.NewLine;
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str411 + " : " + strMessage.Substring(3, 12) + System.Environment.NewLine;
                    break;

                case "2":
                    strDetail = OBRALIX.Resources.Strings.Str409 + " : "
                        + strMessage.Substring(0, 3) + " " + OBRALIX.Resources.Strings.Str412 + System.Environment.NewLine;
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str411 + " : " + strMessage.Substring(3, 12) + System.Environment.NewLine;
                    break;

                default:
                    break;
            }

            return strDetail;
        }

        /// <summary>
        /// Same shape again with Str413 as the heading. The second line is the raw 12 characters at
        /// offsets 3–14.
        /// </summary>
        private static string TranslateCommunication_103(string strMessage, string strCodaVersion)
        {
            string strDetail = string.Empty;

            switch (strCodaVersion)
            {
                case "1":
                    strDetail = OBRALIX.Resources.Strings.Str409 + " : "
                        + strMessage.Substring(0, 3) + " " + OBRALIX.Resources.Strings.Str413 + System.Environment.NewLine;
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str411 + " : " + strMessage.Substring(3, 12) + System.Environment.NewLine;
                    break;

                case "2":
                    strDetail = OBRALIX.Resources.Strings.Str409 + " : "
                        + strMessage.Substring(0, 3) + " " + OBRALIX.Resources.Strings.Str413 + System.Environment.NewLine;
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str411 + " : " + strMessage.Substring(3, 12) + System.Environment.NewLine;
                    break;

                default:
                    break;
            }

            return strDetail;
        }

        /// <summary>
        /// Only version 1 builds any text here. Version "2" breaks out right away, just like the
        /// default branch.
        /// </summary>
        private static string TranslateCommunication_104(string strMessage, string strCodaVersion)
        {
            string strDetail = string.Empty;
            
            switch (strCodaVersion)
            {
                case "1":
                    strDetail = OBRALIX.Resources.Strings.Str409 + " : "
                        + strMessage.Substring(0, 3) + " " + OBRALIX.Resources.Strings.Str414 + System.Environment.NewLine;
                    // The value at 3–17 is formatted as a 15-character Amount12_3, so a version 1
                    // message needs at least 18 characters.
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str411 + " : " + UnformattedValue(strMessage.Substring(3, 15), CodaStatement.StatementTypes.Amount12_3) + System.Environment.NewLine;
                    break;

                case "2":
                    break;

                default:
                    break;
            }

            return strDetail;
        }

        /// <summary>
        /// Gives the type heading and seven labeled fields. Amounts and the rate are passed through
        /// UnformattedValue, and the currency-like codes and counters are shown raw.
        /// </summary>
        private static string TranslateCommunication_105(string strMessage, string strCodaVersion)
        {
            string strDetail = string.Empty;
            
            switch (strCodaVersion)
            {
                case "1":
                    strDetail = OBRALIX.Resources.Strings.Str409 + " : "
                       + strMessage.Substring(0, 3) + " " + OBRALIX.Resources.Strings.Str415 + System.Environment.NewLine;
                    // Version 1 labels the two 15-character amounts at 3–17 and 18–32 with Str416
                    // and Str417, while version 2 uses Str720 and Str721. The offsets are the same
                    // in both versions.
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str416 + " : " + UnformattedValue(strMessage.Substring(3, 15), CodaStatement.StatementTypes.Amount12_3) + System.Environment.NewLine;
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str417 + " : " + UnformattedValue(strMessage.Substring(18, 15), CodaStatement.StatementTypes.Amount12_3) + System.Environment.NewLine;
                    // Twelve characters at 33–44 are formatted as a Rate, and then two raw
                    // 3-character fields follow at 45 and 48.
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str418 + " : " + UnformattedValue(strMessage.Substring(33, 12), CodaStatement.StatementTypes.Rate) + System.Environment.NewLine;
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str419 + " : " + strMessage.Substring(45, 3) + System.Environment.NewLine;
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str420 + " : " + strMessage.Substring(48, 3) + System.Environment.NewLine;
                    // In version 1 this two-character field spans offsets 60 to 61, and the
                    // amount on the next line begins at 62.
                    // Version 2 also reads two characters here.
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str421 + " : " + strMessage.Substring(60, 2) + System.Environment.NewLine;
                    // The final amount covers 62–76, so in either version the message must be at
                    // least 77 characters long.
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str422 + " : " + UnformattedValue(strMessage.Substring(62, 15), CodaStatement.StatementTypes.Amount12_3) + System.Environment.NewLine;
                    break;

                case "2":
                    // Version 2 differs from version 1 only in the labels of the first two amounts
                    // and the width of the Str420 field.
                    strDetail = OBRALIX.Resources.Strings.Str409 + " : "
                        + strMessage.Substring(0, 3) + " " + OBRALIX.Resources.Strings.Str415 + System.Environment.NewLine;
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str720 + " : " + UnformattedValue(strMessage.Substring(3, 15), CodaStatement.StatementTypes.Amount12_3) + System.Environment.NewLine;
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str721 + " : " + UnformattedValue(strMessage.Substring(18, 15), CodaStatement.StatementTypes.Amount12_3) + System.Environment.NewLine;
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str418 + " : " + UnformattedValue(strMessage.Substring(33, 12), CodaStatement.StatementTypes.Rate) + System.Environment.NewLine;
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str419 + " : " + strMessage.Substring(45, 3) + System.Environment.NewLine;
                    // In version 2 the Str420 field is 12 characters (48–59), so it runs right up
                    // to the two-character field at 60.
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str420 + " : " + strMessage.Substring(48, 12) + System.Environment.NewLine;
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str421 + " : " + strMessage.Substring(60, 2) + System.Environment.NewLine;
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str422 + " : " + UnformattedValue(strMessage.Substring(62, 15), CodaStatement.StatementTypes.Amount12_3) + System.Environment.NewLine;
                    break;

                default:
                    break;
            }

            return strDetail;
        }

        /// <summary>
        /// Gives the type heading, two amounts, a rate, a one-character indicator and one more
        /// amount. The version 1 and version 2 branches are identical.
        /// </summary>
        private static string TranslateCommunication_106(string strMessage, string strCodaVersion)
        {
            string strDetail = string.Empty;
            
            switch (strCodaVersion)
            {
                case "1":
                    strDetail = OBRALIX.Resources.Strings.Str409 + " : "
                        + strMessage.Substring(0, 3) + " " + OBRALIX.Resources.Strings.Str423 + System.Environment.NewLine;
                    // Two 15-character Amount12_3 values sit back to back at 3–17 and 18–32,
                    // followed by a 12-character Rate at 33–44.
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str424 + " : " + UnformattedValue(strMessage.Substring(3, 15), CodaStatement.StatementTypes.Amount12_3) + System.Environment.NewLine;
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str425 + " : " + UnformattedValue(strMessage.Substring(18, 15), CodaStatement.StatementTypes.Amount12_3) + System.Environment.NewLine;
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str426 + " : " + UnformattedValue(strMessage.Substring(33, 12), CodaStatement.StatementTypes.Rate) + System.Environment.NewLine;
                    strDetail += OBRALIX.Resources.Strings.Str427;
                    // The single character at offset 45 is shown as "1 (text)" or "2 (text)". Any
                    // other character adds nothing after the Str427 label, and the newline below
                    // still ends the line.
                    switch (strMessage.Substring(45, 1))
                    {
                        case "1":
                            strDetail += "1 (" + OBRALIX.Resources.Strings.Str428 + ")";
                            break;
                        case "2":
                            strDetail += "2 (" + OBRALIX.Resources.Strings.Str429 + ")";
                            break;
                    }
                    strDetail += System.Environment.NewLine;
                    // The closing amount covers 46–60, so the message must be at least 61
                    // characters long.
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str430 + " : " + UnformattedValue(strMessage.Substring(46, 15), CodaStatement.StatementTypes.Amount12_3) + System.Environment.NewLine;
                    break;

                // Same offsets, labels and indicator handling as version 1, so a change to one
                // branch has to be made in the other as well.
                case "2":
                    strDetail = OBRALIX.Resources.Strings.Str409 + " : "
                        + strMessage.Substring(0, 3) + " " + OBRALIX.Resources.Strings.Str423 + System.Environment.NewLine;
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str424 + " : " + UnformattedValue(strMessage.Substring(3, 15), CodaStatement.StatementTypes.Amount12_3) + System.Environment.NewLine;
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str425 + " : " + UnformattedValue(strMessage.Substring(18, 15), CodaStatement.StatementTypes.Amount12_3) + System.Environment.NewLine;
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str426 + " : " + UnformattedValue(strMessage.Substring(33, 12), CodaStatement.StatementTypes.Rate) + System.Environment.NewLine;
                    strDetail += OBRALIX.Resources.Strings.Str427;
                    switch (strMessage.Substring(45, 1))
                    {
                        case "1":
                            strDetail += "1 (" + OBRALIX.Resources.Strings.Str428 + ")";
                            break;
                        case "2":
                            strDetail += "2 (" + OBRALIX.Resources.Strings.Str429 + ")";
                            break;
                    }
                    strDetail += System.Environment.NewLine;
                    // As in version 1, this final read needs a message of at least 61 characters.
                    strDetail = strDetail + OBRALIX.Resources.Strings.Str430 + " : " + UnformattedValue(strMessage.Substring(46, 15), CodaStatement.StatementTypes.Amount12_3) + System.Environment.NewLine;
                    break;

                default:
                    break;
            }

            return strDetail;
        }
    }
}
