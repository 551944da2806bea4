/*
 * Turns fixed-position communication text into readable, multi-line descriptions, with one private
 * static method for each communication type number: 107, 108, 111 and 112. Each method switches on
 * the version string and cuts fields out of strMessage at hard-coded offsets with Substring. It
 * appends each field as a label from OBRALIX.Resources.Strings, then " : ", then the value, and
 * ends lines with Environment.NewLine. Date, amount, rate and hour fields are passed through
 * UnformattedValue with a StatementTypes value, and other fields are copied as they stand.
 * One-character code fields are shown as the code followed by a resource text in parentheses; the
 * methods use only local variables, and a version they do not handle yields an empty string.
 */
using System;
using System.Resources;
using System.Windows.Forms;

namespace OBRALIX.Utils
{
    public partial class CodaStatement : ICodaStatement
    {

    /// <summary>
    /// Builds the text for a 107 communication from the type number at 0-2 and four or five fields,
    /// depending on the version. Version "1" reads up to index 63, so strMessage needs at least 64
    /// characters, and version "2" stops at index 62 and needs 63. A shorter string makes Substring
    /// throw ArgumentOutOfRangeException. Any version other than "1" or "2" returns the empty
    /// string unchanged.
    /// </summary>
    private static string TranslateCommunication_107(string strMessage, string strCodaVersion)
    {
        // Starts empty so that an unmatched version falls through the switch and the caller
        // receives "" rather than null.
        string TranslateCommunication = string.Empty;
        // String switch compares exactly, so values such as " 1" or "01" match neither case.
        switch (strCodaVersion)
        {
        case "1":

            // The header line is not a label and value pair: it shows offsets 0-2 (for example
            // "107"), a space, then a caption.
            TranslateCommunication = OBRALIX.Resources.Strings.Str409 + " : " + strMessage.Substring(0, 3) + " " + OBRALIX.Resources.Strings.Str431 + Environment.NewLine;
            // Offsets 3 to 14, twelve characters, are shown unchanged, including any padding
            // spaces.
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str432 + " : " + strMessage.Substring(3, 12) + Environment.NewLine;
            // Six characters from index 15 go through UnformattedValue as a Date. The fields lie
            // back to back: 3+12=15, 15+6=21, and 21+30=51 for the one-character code that
            // follows.
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str433 + " : " + UnformattedValue(strMessage.Substring(15, 6), CodaStatement.StatementTypes.Date) + Environment.NewLine;
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str434 + " : " + strMessage.Substring(21, 30) + Environment.NewLine;
            // The label is written first and the meaning is appended by the switch below. For a
            // character outside the listed cases nothing is appended, so the label and " : " run
            // straight into the line break.
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str435 + " : ";
            // In version "1" the accepted codes at index 51 are 1-5 and A-E. Codes 3, 4 and 5 use
            // Str443-Str445 while A-E use Str438-Str442, so the resource numbers do not follow the
            // code order.
            switch (strMessage.Substring(51, 1))
            {
            case "1":
                TranslateCommunication = TranslateCommunication + "1 (" + OBRALIX.Resources.Strings.Str436 + ")";
                break;
            case "2":
                TranslateCommunication = TranslateCommunication + "2 (" + OBRALIX.Resources.Strings.Str437 + ")";
                break;
            case "3":
                TranslateCommunication = TranslateCommunication + "3 (" + OBRALIX.Resources.Strings.Str443 + ")";
                break;
            case "4":
                TranslateCommunication = TranslateCommunication + "4 (" + OBRALIX.Resources.Strings.Str444 + ")";
                break;
            case "5":
                TranslateCommunication = TranslateCommunication + "5 (" + OBRALIX.Resources.Strings.Str445 + ")";
                break;
            case "A":
                TranslateCommunication = TranslateCommunication + "A (" + OBRALIX.Resources.Strings.Str438 + ")";
                break;
            case "B":
                TranslateCommunication = TranslateCommunication + "B (" + OBRALIX.Resources.Strings.Str439 + ")";
                break;
            case "C":
                TranslateCommunication = TranslateCommunication + "C (" + OBRALIX.Resources.Strings.Str440 + ")";
                break;
            case "D":
                TranslateCommunication = TranslateCommunication + "D (" + OBRALIX.Resources.Strings.Str441 + ")";
                break;
            case "E":
                TranslateCommunication = TranslateCommunication + "E (" + OBRALIX.Resources.Strings.Str442 + ")";
                break;
            }
            // Added after the switch so the line ends the same way whether or not the code
            // matched.
            TranslateCommunication = TranslateCommunication + Environment.NewLine;
            // Eleven characters, indices 52-62, shown unchanged.
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str446 + " : " + strMessage.Substring(52, 11) + Environment.NewLine;
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str447 + " : ";
            // Index 63 is the last position read in version "1". The case then breaks without
            // adding Environment.NewLine, so the text ends with the code and its meaning, or with
            // just the label when the code is neither 1 nor 2.
            switch (strMessage.Substring(63, 1))
            {
            case "1":
                TranslateCommunication = TranslateCommunication + "1 (" + OBRALIX.Resources.Strings.Str448 + ")";
                break;
            case "2":
                TranslateCommunication = TranslateCommunication + "2 (" + OBRALIX.Resources.Strings.Str449 + ")";
                break;
            }
            break;
        // Version "2" repeats the first four fields of version "1" at the same offsets. It accepts
        // a different set of codes at index 51 and has no field at index 63.
        case "2":
            TranslateCommunication = OBRALIX.Resources.Strings.Str409 + " : " + strMessage.Substring(0, 3) + " " + OBRALIX.Resources.Strings.Str431 + Environment.NewLine;
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str432 + " : " + strMessage.Substring(3, 12) + Environment.NewLine;
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str433 + " : " + UnformattedValue(strMessage.Substring(15, 6), CodaStatement.StatementTypes.Date) + Environment.NewLine;
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str434 + " : " + strMessage.Substring(21, 30) + Environment.NewLine;
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str435 + " : ";
            switch (strMessage.Substring(51, 1))
            {
            // Code "0" exists only in version "2" and uses Str722, while codes 3, 4, 5, A, B and C
            // from version "1" produce no text here.
            case "0":
                TranslateCommunication = TranslateCommunication + "0 (" + OBRALIX.Resources.Strings.Str722 + ")";
                break;
            case "1":
                TranslateCommunication = TranslateCommunication + "1 (" + OBRALIX.Resources.Strings.Str436 + ")";
                break;
            case "2":
                TranslateCommunication = TranslateCommunication + "2 (" + OBRALIX.Resources.Strings.Str437 + ")";
                break;
            case "D":
                TranslateCommunication = TranslateCommunication + "D (" + OBRALIX.Resources.Strings.Str441 + ")";
                break;
            case "E":
                TranslateCommunication = TranslateCommunication + "E (" + OBRALIX.Resources.Strings.Str442 + ")";
                break;
            }
            TranslateCommunication = TranslateCommunication + Environment.NewLine;
            // Unlike version "1", this version ends with a line break after its last field at
            // indices 52-62.
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str446 + " : " + strMessage.Substring(52, 11) + Environment.NewLine;
            break;
        }
        return TranslateCommunication;
    }

    /// <summary>
    /// Builds the text for a 108 communication from fields covering indices 0-56, so strMessage
    /// must hold at least 57 characters for either version. The amounts are 15 characters each
    /// (3-17 and 18-32), the rate is 12 characters (33-44), and the two dates are 6 characters each
    /// (45-50 and 51-56). Versions other than "1" and "2" give the empty string.
    /// </summary>
    private static string TranslateCommunication_108(string strMessage, string strCodaVersion)
    {
        string TranslateCommunication = string.Empty;
        switch (strCodaVersion)
        {
        case "1":

            // Caption Str450 sets this header apart from the 107 header, which uses Str431.
            TranslateCommunication = OBRALIX.Resources.Strings.Str409 + " : " + strMessage.Substring(0, 3) + " " + OBRALIX.Resources.Strings.Str450 + Environment.NewLine;
            // Each 15-character amount goes to UnformattedValue with StatementTypes.Amount12_3,
            // which decides how the digits are presented.
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str451 + " : " + UnformattedValue(strMessage.Substring(3, 15), CodaStatement.StatementTypes.Amount12_3) + Environment.NewLine;
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str452 + " : " + UnformattedValue(strMessage.Substring(18, 15), CodaStatement.StatementTypes.Amount12_3) + Environment.NewLine;
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str453 + " : " + UnformattedValue(strMessage.Substring(33, 12), CodaStatement.StatementTypes.Rate) + Environment.NewLine;
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str454 + " : " + UnformattedValue(strMessage.Substring(45, 6), CodaStatement.StatementTypes.Date) + Environment.NewLine;
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str455 + " : " + UnformattedValue(strMessage.Substring(51, 6), CodaStatement.StatementTypes.Date) + Environment.NewLine;
            break;
        // Version "2" matches version "1" except for the field at 18-32.
        case "2":
            TranslateCommunication = OBRALIX.Resources.Strings.Str409 + " : " + strMessage.Substring(0, 3) + " " + OBRALIX.Resources.Strings.Str450 + Environment.NewLine;
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str451 + " : " + UnformattedValue(strMessage.Substring(3, 15), CodaStatement.StatementTypes.Amount12_3) + Environment.NewLine;
            // In version "2" this 15-character field is shown raw rather than through
            // UnformattedValue, so its digits appear exactly as they stand in strMessage.
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str452 + " : " + strMessage.Substring(18, 15) + Environment.NewLine;
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str453 + " : " + UnformattedValue(strMessage.Substring(33, 12), CodaStatement.StatementTypes.Rate) + Environment.NewLine;
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str454 + " : " + UnformattedValue(strMessage.Substring(45, 6), CodaStatement.StatementTypes.Date) + Environment.NewLine;
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str455 + " : " + UnformattedValue(strMessage.Substring(51, 6), CodaStatement.StatementTypes.Date) + Environment.NewLine;
            break;
        }
        return TranslateCommunication;
    }

    /// <summary>
    /// Builds the text for a 111 communication. Both versions read the same offsets up to index 63,
    /// so strMessage needs at least 64 characters. They differ only in the codes recognised at
    /// indices 3 and 37 and in the resource texts used for codes 1 and 2 at index 3. Other versions
    /// return "".
    /// </summary>
    private static string TranslateCommunication_111(string strMessage, string strCodaVersion)
    {
        string TranslateCommunication = string.Empty;
        switch (strCodaVersion)
        {
        case "1":

            TranslateCommunication = OBRALIX.Resources.Strings.Str409 + " : " + strMessage.Substring(0, 3) + " " + OBRALIX.Resources.Strings.Str456 + Environment.NewLine;
            // Str457 is appended with no " : " separator, unlike most labels in this file, so the
            // code at index 3 follows it immediately.
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str457;
            switch (strMessage.Substring(3, 1))
            {
            case "1":
                TranslateCommunication = TranslateCommunication + "1 (" + OBRALIX.Resources.Strings.Str458 + ")";
                break;
            case "2":
                TranslateCommunication = TranslateCommunication + "2 (" + OBRALIX.Resources.Strings.Str459 + ")";
                break;
            case "5":
                // This case appends the literal text "5 (TINA)" rather than a resource string, so
                // it reads the same whatever the resources hold.
                TranslateCommunication = TranslateCommunication + "5 (TINA)";
                break;
            case "9":
                TranslateCommunication = TranslateCommunication + "9 (" + OBRALIX.Resources.Strings.Str460 + ")";
                break;
            }
            TranslateCommunication = TranslateCommunication + Environment.NewLine;
            // Fields from index 4 lie back to back: six characters at 4-9 and three at 10-12. Six
            // more at 13-18 follow, then a Date at 19-24, six characters at 25-30, and a Date at
            // 31-36.
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str461 + " : " + strMessage.Substring(4, 6) + Environment.NewLine;
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str462 + " : " + strMessage.Substring(10, 3) + Environment.NewLine;
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str463 + " : " + strMessage.Substring(13, 6) + Environment.NewLine;
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str464 + " : " + UnformattedValue(strMessage.Substring(19, 6), CodaStatement.StatementTypes.Date) + Environment.NewLine;
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str465 + " : " + strMessage.Substring(25, 6) + Environment.NewLine;
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str466 + " : " + UnformattedValue(strMessage.Substring(31, 6), CodaStatement.StatementTypes.Date) + Environment.NewLine;
            // Like Str457, this label is followed directly by the code at index 37 with no
            // separator. An unlisted code leaves only the label before the line break.
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str467;
            switch (strMessage.Substring(37, 1))
            {
            case "0":
                TranslateCommunication = TranslateCommunication + "0 (" + OBRALIX.Resources.Strings.Str468 + ")";
                break;
            case "1":
                TranslateCommunication = TranslateCommunication + "1 (" + OBRALIX.Resources.Strings.Str469 + ")";
                break;
            case "7":
                TranslateCommunication = TranslateCommunication + "7 (" + OBRALIX.Resources.Strings.Str470 + ")";
                break;
            case "8":
                TranslateCommunication = TranslateCommunication + "8 (" + OBRALIX.Resources.Strings.Str471 + ")";
                break;
            case "9":
                TranslateCommunication = TranslateCommunication + "9 (" + OBRALIX.Resources.Strings.Str472 + ")";
                break;
            }
            TranslateCommunication = TranslateCommunication + Environment.NewLine;
            // Two raw pieces are joined with " - ": sixteen characters at 38-53 and ten at 54-63,
            // which together fill out the 64-character layout.
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str473 + " : " + strMessage.Substring(38, 16) + " - " + strMessage.Substring(54, 10) + Environment.NewLine;
            break;
        case "2":
            TranslateCommunication = OBRALIX.Resources.Strings.Str409 + " : " + strMessage.Substring(0, 3) + " " + OBRALIX.Resources.Strings.Str456 + Environment.NewLine;
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str457;
            // For version "2", code 1 maps to Str772 and code 2 to Str770. Str459, used for code 2
            // in version "1", moves to the new code 3.
            switch (strMessage.Substring(3, 1))
            {
            case "1":
                TranslateCommunication = TranslateCommunication + "1 (" + OBRALIX.Resources.Strings.Str772 + ")";
                break;
            case "2":
                TranslateCommunication = TranslateCommunication + "2 (" + OBRALIX.Resources.Strings.Str770 + ")";
                break;
            case "3":
                TranslateCommunication = TranslateCommunication + "3 (" + OBRALIX.Resources.Strings.Str459 + ")";
                break;
            case "5":
                TranslateCommunication = TranslateCommunication + "5 (TINA)";
                break;
            case "9":
                TranslateCommunication = TranslateCommunication + "9 (" + OBRALIX.Resources.Strings.Str460 + ")";
                break;
            }
            TranslateCommunication = TranslateCommunication + Environment.NewLine;
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str461 + " : " + strMessage.Substring(4, 6) + Environment.NewLine;
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str462 + " : " + strMessage.Substring(10, 3) + Environment.NewLine;
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str463 + " : " + strMessage.Substring(13, 6) + Environment.NewLine;
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str464 + " : " + UnformattedValue(strMessage.Substring(19, 6), CodaStatement.StatementTypes.Date) + Environment.NewLine;
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str465 + " : " + strMessage.Substring(25, 6) + Environment.NewLine;
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str466 + " : " + UnformattedValue(strMessage.Substring(31, 6), CodaStatement.StatementTypes.Date) + Environment.NewLine;
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str467;
            switch (strMessage.Substring(37, 1))
            {
            case "0":
                TranslateCommunication = TranslateCommunication + "0 (" + OBRALIX.Resources.Strings.Str468 + ")";
                break;
            case "1":
                TranslateCommunication = TranslateCommunication + "1 (" + OBRALIX.Resources.Strings.Str469 + ")";
                break;
            // Code "2" at index 37 is recognised only in version "2" and uses Str771.
            case "2":
                TranslateCommunication = TranslateCommunication + "2 (" + OBRALIX.Resources.Strings.Str771 + ")";
                break;
            case "7":
                TranslateCommunication = TranslateCommunication + "7 (" + OBRALIX.Resources.Strings.Str470 + ")";
                break;
            case "8":
                TranslateCommunication = TranslateCommunication + "8 (" + OBRALIX.Resources.Strings.Str471 + ")";
                break;
            case "9":
                TranslateCommunication = TranslateCommunication + "9 (" + OBRALIX.Resources.Strings.Str472 + ")";
                break;
            }
            TranslateCommunication = TranslateCommunication + Environment.NewLine;
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str473 + " : " + strMessage.Substring(38, 16) + " - " + strMessage.Substring(54, 10) + Environment.NewLine;
            break;
        }
        return TranslateCommunication;
    }

    /// <summary>
    /// Builds the text for a 112 communication and handles version "1" only, so version "2" or any
    /// other value returns the empty string. The last read reaches index 93, so strMessage needs at
    /// least 94 characters.
    /// </summary>
    private static string TranslateCommunication_112(string strMessage, string strCodaVersion)
    {
        string TranslateCommunication = string.Empty;
        switch (strCodaVersion)
        {
        case "1":

            TranslateCommunication = OBRALIX.Resources.Strings.Str409 + " : " + strMessage.Substring(0, 3) + " " + OBRALIX.Resources.Strings.Str474 + Environment.NewLine;
            // Sixteen characters at 3-18 are shown unchanged, and the one-character code read next
            // sits at index 19.
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str475 + " : " + strMessage.Substring(3, 16) + Environment.NewLine;
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str476;
            // Only codes 1, 3 and 9 are recognised, with Str476 written without a separator as in
            // the 111 method. Any other character leaves the label on its own before the line
            // break.
            switch (strMessage.Substring(19, 1))
            {
            case "1":
                TranslateCommunication = TranslateCommunication + "1 (" + OBRALIX.Resources.Strings.Str477 + ")";
                break;
            case "3":
                TranslateCommunication = TranslateCommunication + "3 (" + OBRALIX.Resources.Strings.Str478 + ")";
                break;
            case "9":
                TranslateCommunication = TranslateCommunication + "9 (" + OBRALIX.Resources.Strings.Str479 + ")";
                break;
            }
            TranslateCommunication = TranslateCommunication + Environment.NewLine;
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str480 + " : " + strMessage.Substring(20, 16) + Environment.NewLine;
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str481 + " : " + strMessage.Substring(26, 16) + Environment.NewLine;
            // Six characters from index 32 are handed to UnformattedValue as a Rate, a shorter
            // field than the twelve-character rate in the 108 method.
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str482 + " : " + UnformattedValue(strMessage.Substring(32, 6), CodaStatement.StatementTypes.Rate) + Environment.NewLine;
            // The four characters at offset 38 are formatted as Hour.
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str483 + " : " + UnformattedValue(strMessage.Substring(38, 4), CodaStatement.StatementTypes.Hour) + Environment.NewLine;
            // A Date at 42-47 is followed by six characters at 48-53 that are shown raw.
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str484 + " : " + UnformattedValue(strMessage.Substring(42, 6), CodaStatement.StatementTypes.Date) + Environment.NewLine;
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str485 + " : " + strMessage.Substring(48, 6) + Environment.NewLine;
            // Twelve characters at 55-66 are shown unchanged. The single character at 67 on the
            // next line is displayed as it stands rather than decoded through a switch like the
            // other one-character codes.
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str486 + " : " + strMessage.Substring(55, 12) + Environment.NewLine;
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str487 + " : " + strMessage.Substring(67, 1) + Environment.NewLine;
            // Uses the same " - " join as the 111 method, here sixteen characters at 68-83 and ten
            // at 84-93, the furthest position read in this file.
            TranslateCommunication = TranslateCommunication + OBRALIX.Resources.Strings.Str473 + " : " + strMessage.Substring(68, 16) + " - " + strMessage.Substring(84, 10) + Environment.NewLine;
            break;
        }
        // Still "" when the version was anything but "1".
        return TranslateCommunication;
    }
    }
}
