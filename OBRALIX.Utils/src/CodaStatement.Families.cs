/*
 * Gives the descriptive term for a transaction code in CODA operation families 05 to 80. Each
 * family method only chooses its own resource string and hands it to TermOperationFamillyCommon,
 * so the codes and versions it accepts are decided in one place. The methods read no instance
 * state, so they can be called in any order. For example, TermOperationFamilly_30("01", "2") gives
 * Str227, TermOperationFamilly_30("49", "1") gives Str657, and TermOperationFamilly_30("01", "3")
 * gives an empty string.
 */
namespace OBRALIX.Utils
{
    public partial class CodaStatement : ICodaStatement
    {
        /// <summary>
        /// Family 05 and every method down to family 80 differ only in the resource string passed
        /// on, so adding a family means one more wrapper of the same form.
        /// </summary>
        private static string TermOperationFamilly_05(string strCodeTransaction, string strCodaVersion)
        {
            return TermOperationFamillyCommon(strCodeTransaction, strCodaVersion, OBRALIX.Resources.Strings.Str128);
        }
        private static string TermOperationFamilly_07(string strCodeTransaction, string strCodaVersion)
        {
            return TermOperationFamillyCommon(strCodeTransaction, strCodaVersion, OBRALIX.Resources.Strings.Str150);
        }
        private static string TermOperationFamilly_09(string strCodeTransaction, string strCodaVersion)
        {
            return TermOperationFamillyCommon(strCodeTransaction, strCodaVersion, OBRALIX.Resources.Strings.Str176);
        }
        private static string TermOperationFamilly_11(string strCodeTransaction, string strCodaVersion)
        {
            return TermOperationFamillyCommon(strCodeTransaction, strCodaVersion, OBRALIX.Resources.Strings.Str198);
        }
        private static string TermOperationFamilly_13(string strCodeTransaction, string strCodaVersion)
        {
            return TermOperationFamillyCommon(strCodeTransaction, strCodaVersion, OBRALIX.Resources.Strings.Str217);
        }
        private static string TermOperationFamilly_30(string strCodeTransaction, string strCodaVersion)
        {
            return TermOperationFamillyCommon(strCodeTransaction, strCodaVersion, OBRALIX.Resources.Strings.Str227);
        }
        private static string TermOperationFamilly_35(string strCodeTransaction, string strCodaVersion)
        {
            return TermOperationFamillyCommon(strCodeTransaction, strCodaVersion, OBRALIX.Resources.Strings.Str233);
        }
        private static string TermOperationFamilly_41(string strCodeTransaction, string strCodaVersion)
        {
            return TermOperationFamillyCommon(strCodeTransaction, strCodaVersion, OBRALIX.Resources.Strings.Str244);
        }
        private static string TermOperationFamilly_43(string strCodeTransaction, string strCodaVersion)
        {
            return TermOperationFamillyCommon(strCodeTransaction, strCodaVersion, OBRALIX.Resources.Strings.Str256);
        }
        private static string TermOperationFamilly_47(string strCodeTransaction, string strCodaVersion)
        {
            return TermOperationFamillyCommon(strCodeTransaction, strCodaVersion, OBRALIX.Resources.Strings.Str275);
        }
        private static string TermOperationFamilly_49(string strCodeTransaction, string strCodaVersion)
        {
            return TermOperationFamillyCommon(strCodeTransaction, strCodaVersion, OBRALIX.Resources.Strings.Str278);
        }
        private static string TermOperationFamilly_80(string strCodeTransaction, string strCodaVersion)
        {
            return TermOperationFamillyCommon(strCodeTransaction, strCodaVersion, OBRALIX.Resources.Strings.Str304);
        }

        /// <summary>
        /// The families from 05 on: in both versions a cancellation ("49", "99") gets Str657 as in
        /// families 01, 03 and 04, and every other code the family's own term. A version other
        /// than "1" or "2" gives string.Empty.
        /// </summary>
        private static string TermOperationFamillyCommon(string strCodeTransaction, string strCodaVersion, string strFamillyTerm)
        {
            // Starts empty so that the outer default branch can simply break and still return a
            // defined value.
            string strTerm = string.Empty;
            // The match is exact and ordinal: " 1", "01" or null all fall to the default branch.
            switch (strCodaVersion)
            {
                case "1":
                case "2":
                    // Both versions share the same table here, so a term that differs by version
                    // would need its own case split.
                    switch (strCodeTransaction)
                    {
                        // Codes "49" and "99" are matched before the family term, so they win in
                        // every family that routes through here.
                        case "49":
                        case "99":
                            strTerm = OBRALIX.Resources.Strings.Str657;
                            break;
                        // Any other code, including an empty one or one outside the family's list,
                        // gets the family term unchanged.
                        default:
                            strTerm = strFamillyTerm;
                            break;
                    }
                    break;
                // Leaves strTerm empty, and callers receive string.Empty rather than null.
                default:
                    break;
            }
            return strTerm;
        }
    }
}
