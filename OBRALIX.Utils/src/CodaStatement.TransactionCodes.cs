/*
 * Turns the codes found in statement records into display text read from the
 * OBRALIX.Resources.Strings resource class, choosing the lookup table by a format version string,
 * "1" or "2". TermHeading maps a three-character record-type code to its text. TermTransactionCode
 * translates a two-character family code itself and hands the transaction code, with the same
 * version, to a per-family method named TermOperationFamilly_ plus the family code, returning both
 * texts through out parameters. The methods are static, keep no state and need no call order, and
 * they match codes by exact string equality with no trimming or padding. In TermHeading and the
 * family 00 to 04 methods, an unknown code under a version that has a table gets a catch-all
 * resource, while a version with no table gives string.Empty, so an empty result there means "no
 * table for this version" rather than "unknown code".
 */
using System.Windows.Forms;
using OBRALIX.Resources;

namespace OBRALIX.Utils
{
    public partial class CodaStatement : ICodaStatement
    {
        /// <summary>
        /// Description du type d'enregisrement
        /// </summary>
        /// <param name="strHeading">Identifiant du type d'enregistrement</param>
        /// <returns>Descripton du type d'enregisrement</returns>
        private static string TermHeading(string strHeading, string strCodaVersion)
        {
            // The result starts as string.Empty and keeps that value on every path that assigns
            // nothing: version "1", any version other than "1" or "2", and a null version, since a
            // null string matches no case label and reaches the default.
            string strTerm = string.Empty;
            // The version is only read, never changed. The switch below compares it by exact,
            // case-sensitive string equality, so "2" matches but "02", " 2" or "2.0" reach the
            // default branch and give empty text.
            string strNoFormatVersion = strCodaVersion;
            // Switching on the version first means a heading is looked up only when that format
            // has a table. The same nesting, version outside and code inside, recurs in each
            // TermOperationFamilly method below.
            switch (strNoFormatVersion)
            {
                // Version "1" has no record-type table, so every heading, known or not, comes back
                // as string.Empty. A caller cannot tell an unknown heading from a version-1
                // heading by the result alone.
                case "1":
                    break;
                case "2":
                    // Headings are matched as exact three-character strings and nothing here pads
                    // or trims them, so the caller must pass the zero-padded form. For example,
                    // "5" or "05" would not match "005" and would get the default text Str405.
                    switch (strHeading)
                    {
                        // For 000 to 015 the resource number is 306 plus the code, so "005" gives
                        // Str311 and "015" gives Str321. The same offset holds again for 017 to
                        // 020, where "017" gives Str323 and "020" gives Str326.
                        case "000":
                            strTerm = OBRALIX.Resources.Strings.Str306;
                            break;
                        case "001":
                            strTerm = OBRALIX.Resources.Strings.Str307;
                            break;
                        case "002":
                            strTerm = OBRALIX.Resources.Strings.Str308;
                            break;
                        case "003":
                            strTerm = OBRALIX.Resources.Strings.Str309;
                            break;
                        case "004":
                            strTerm = OBRALIX.Resources.Strings.Str310;
                            break;
                        case "005":
                            strTerm = OBRALIX.Resources.Strings.Str311;
                            break;
                        case "006":
                            strTerm = OBRALIX.Resources.Strings.Str312;
                            break;
                        case "007":
                            strTerm = OBRALIX.Resources.Strings.Str313;
                            break;
                        case "008":
                            strTerm = OBRALIX.Resources.Strings.Str314;
                            break;
                        case "009":
                            strTerm = OBRALIX.Resources.Strings.Str315;
                            break;
                        case "010":
                            strTerm = OBRALIX.Resources.Strings.Str316;
                            break;
                        case "011":
                            strTerm = OBRALIX.Resources.Strings.Str317;
                            break;
                        case "012":
                            strTerm = OBRALIX.Resources.Strings.Str318;
                            break;
                        case "013":
                            strTerm = OBRALIX.Resources.Strings.Str319;
                            break;
                        case "014":
                            strTerm = OBRALIX.Resources.Strings.Str320;
                            break;
                        case "015":
                            strTerm = OBRALIX.Resources.Strings.Str321;
                            break;
                        // There is no case for "016", so under version 2 that heading reaches the
                        // default and gets Str405.
                        case "017":
                            strTerm = OBRALIX.Resources.Strings.Str323;
                            break;
                        case "018":
                            strTerm = OBRALIX.Resources.Strings.Str324;
                            break;
                        case "019":
                            strTerm = OBRALIX.Resources.Strings.Str325;
                            break;
                        case "020":
                            strTerm = OBRALIX.Resources.Strings.Str326;
                            break;
                        // From here the resource number stops following the code. 021 to 024 take
                        // Str705 to Str708, 025 returns to Str327, and later codes alternate
                        // between the two blocks: 028 gives Str709 and 029 gives Str330. A
                        // resource for a new code must therefore be picked by name, not computed.
                        case "021":
                            strTerm = OBRALIX.Resources.Strings.Str705;
                            break;
                        case "022":
                            strTerm = OBRALIX.Resources.Strings.Str706;
                            break;
                        case "023":
                            strTerm = OBRALIX.Resources.Strings.Str707;
                            break;
                        case "024":
                            strTerm = OBRALIX.Resources.Strings.Str708;
                            break;
                        case "025":
                            strTerm = OBRALIX.Resources.Strings.Str327;
                            break;
                        case "026":
                            strTerm = OBRALIX.Resources.Strings.Str328;
                            break;
                        case "027":
                            strTerm = OBRALIX.Resources.Strings.Str329;
                            break;
                        case "028":
                            strTerm = OBRALIX.Resources.Strings.Str709;
                            break;
                        case "029":
                            strTerm = OBRALIX.Resources.Strings.Str330;
                            break;
                        case "030":
                            strTerm = OBRALIX.Resources.Strings.Str710;
                            break;
                        case "031":
                            strTerm = OBRALIX.Resources.Strings.Str331;
                            break;
                        case "032":
                            strTerm = OBRALIX.Resources.Strings.Str711;
                            break;
                        case "033":
                            strTerm = OBRALIX.Resources.Strings.Str332;
                            break;
                        case "034":
                            strTerm = OBRALIX.Resources.Strings.Str712;
                            break;
                        case "035":
                            strTerm = OBRALIX.Resources.Strings.Str333;
                            break;
                        case "036":
                            strTerm = OBRALIX.Resources.Strings.Str713;
                            break;
                        case "037":
                            strTerm = OBRALIX.Resources.Strings.Str334;
                            break;
                        // Codes between 037 and 074 are not contiguous. 038, 040, 044, 046, 048,
                        // 054, 056, 060, 062 and 064 have no case, and all of them return the
                        // default Str405.
                        case "039":
                            strTerm = OBRALIX.Resources.Strings.Str714;
                            break;
                        case "041":
                            strTerm = OBRALIX.Resources.Strings.Str715;
                            break;
                        case "042":
                            strTerm = OBRALIX.Resources.Strings.Str716;
                            break;
                        case "043":
                            strTerm = OBRALIX.Resources.Strings.Str337;
                            break;
                        case "045":
                            strTerm = OBRALIX.Resources.Strings.Str338;
                            break;
                        case "047":
                            strTerm = OBRALIX.Resources.Strings.Str339;
                            break;
                        case "049":
                            strTerm = OBRALIX.Resources.Strings.Str340;
                            break;
                        case "050":
                            strTerm = OBRALIX.Resources.Strings.Str341;
                            break;
                        case "051":
                            strTerm = OBRALIX.Resources.Strings.Str342;
                            break;
                        case "052":
                            strTerm = OBRALIX.Resources.Strings.Str717;
                            break;
                        case "053":
                            strTerm = OBRALIX.Resources.Strings.Str343;
                            break;
                        case "055":
                            strTerm = OBRALIX.Resources.Strings.Str344;
                            break;
                        case "057":
                            strTerm = OBRALIX.Resources.Strings.Str345;
                            break;
                        case "058":
                            strTerm = OBRALIX.Resources.Strings.Str346;
                            break;
                        case "059":
                            strTerm = OBRALIX.Resources.Strings.Str347;
                            break;
                        case "061":
                            strTerm = OBRALIX.Resources.Strings.Str348;
                            break;
                        case "063":
                            strTerm = OBRALIX.Resources.Strings.Str349;
                            break;
                        case "065":
                            strTerm = OBRALIX.Resources.Strings.Str350;
                            break;
                        case "066":
                            strTerm = OBRALIX.Resources.Strings.Str351;
                            break;
                        case "067":
                            strTerm = OBRALIX.Resources.Strings.Str352;
                            break;
                        case "068":
                            strTerm = OBRALIX.Resources.Strings.Str353;
                            break;
                        case "069":
                            strTerm = OBRALIX.Resources.Strings.Str354;
                            break;
                        case "070":
                            strTerm = OBRALIX.Resources.Strings.Str355;
                            break;
                        case "071":
                            strTerm = OBRALIX.Resources.Strings.Str356;
                            break;
                        case "072":
                            strTerm = OBRALIX.Resources.Strings.Str357;
                            break;
                        case "073":
                            strTerm = OBRALIX.Resources.Strings.Str358;
                            break;
                        case "074":
                            strTerm = OBRALIX.Resources.Strings.Str359;
                            break;
                        // After 074 the table jumps to 100 and then to the 200 and 400 ranges.
                        // Anything from 075 to 099, from 101 to 199, from 215 to 399, or above 431
                        // gets the default text.
                        case "100":
                            strTerm = OBRALIX.Resources.Strings.Str360;
                            break;
                        case "200":
                            strTerm = OBRALIX.Resources.Strings.Str361;
                            break;
                        case "201":
                            strTerm = OBRALIX.Resources.Strings.Str362;
                            break;
                        case "202":
                            strTerm = OBRALIX.Resources.Strings.Str363;
                            break;
                        case "203":
                            strTerm = OBRALIX.Resources.Strings.Str364;
                            break;
                        case "204":
                            strTerm = OBRALIX.Resources.Strings.Str365;
                            break;
                        case "205":
                            strTerm = OBRALIX.Resources.Strings.Str366;
                            break;
                        case "206":
                            strTerm = OBRALIX.Resources.Strings.Str367;
                            break;
                        case "207":
                            strTerm = OBRALIX.Resources.Strings.Str368;
                            break;
                        case "208":
                            strTerm = OBRALIX.Resources.Strings.Str369;
                            break;
                        case "209":
                            strTerm = OBRALIX.Resources.Strings.Str370;
                            break;
                        case "210":
                            strTerm = OBRALIX.Resources.Strings.Str371;
                            break;
                        case "211":
                            strTerm = OBRALIX.Resources.Strings.Str372;
                            break;
                        case "212":
                            strTerm = OBRALIX.Resources.Strings.Str373;
                            break;
                        case "213":
                            strTerm = OBRALIX.Resources.Strings.Str374;
                            break;
                        case "214":
                            strTerm = OBRALIX.Resources.Strings.Str375;
                            break;
                        // In the 400 range the resource number is the code minus 24 from 400 to
                        // 420; for example, "410" gives Str386, and 417 has no case. From 425 to
                        // 431 it is the code minus 28, except for 429. Codes 421 to 424 have no
                        // case and get Str405.
                        case "400":
                            strTerm = OBRALIX.Resources.Strings.Str376;
                            break;
                        case "401":
                            strTerm = OBRALIX.Resources.Strings.Str377;
                            break;
                        case "402":
                            strTerm = OBRALIX.Resources.Strings.Str378;
                            break;
                        case "403":
                            strTerm = OBRALIX.Resources.Strings.Str379;
                            break;
                        case "404":
                            strTerm = OBRALIX.Resources.Strings.Str380;
                            break;
                        case "405":
                            strTerm = OBRALIX.Resources.Strings.Str381;
                            break;
                        case "406":
                            strTerm = OBRALIX.Resources.Strings.Str382;
                            break;
                        case "407":
                            strTerm = OBRALIX.Resources.Strings.Str383;
                            break;
                        case "408":
                            strTerm = OBRALIX.Resources.Strings.Str384;
                            break;
                        case "409":
                            strTerm = OBRALIX.Resources.Strings.Str385;
                            break;
                        case "410":
                            strTerm = OBRALIX.Resources.Strings.Str386;
                            break;
                        case "411":
                            strTerm = OBRALIX.Resources.Strings.Str387;
                            break;
                        case "412":
                            strTerm = OBRALIX.Resources.Strings.Str388;
                            break;
                        case "413":
                            strTerm = OBRALIX.Resources.Strings.Str389;
                            break;
                        case "414":
                            strTerm = OBRALIX.Resources.Strings.Str390;
                            break;
                        case "415":
                            strTerm = OBRALIX.Resources.Strings.Str391;
                            break;
                        case "416":
                            strTerm = OBRALIX.Resources.Strings.Str392;
                            break;
                        case "418":
                            strTerm = OBRALIX.Resources.Strings.Str394;
                            break;
                        case "419":
                            strTerm = OBRALIX.Resources.Strings.Str395;
                            break;
                        case "420":
                            strTerm = OBRALIX.Resources.Strings.Str396;
                            break;
                        case "425":
                            strTerm = OBRALIX.Resources.Strings.Str397;
                            break;
                        case "426":
                            strTerm = OBRALIX.Resources.Strings.Str398;
                            break;
                        case "427":
                            strTerm = OBRALIX.Resources.Strings.Str399;
                            break;
                        case "428":
                            strTerm = OBRALIX.Resources.Strings.Str400;
                            break;
                        // Code 429 breaks the minus-28 run and takes Str718 from the later block,
                        // while its neighbours 428 and 430 take Str400 and Str402.
                        case "429":
                            strTerm = OBRALIX.Resources.Strings.Str718;
                            break;
                        case "430":
                            strTerm = OBRALIX.Resources.Strings.Str402;
                            break;
                        case "431":
                            strTerm = OBRALIX.Resources.Strings.Str403;
                            break;
                        // Any other string under version 2, including null and the empty string,
                        // gets the catch-all Str405 rather than string.Empty. Under version 2 this
                        // method therefore always assigns a resource value.
                        default:
                            strTerm = OBRALIX.Resources.Strings.Str405;
                            break;
                    }
                    break;
                // Any version value not handled above, null included, leaves the result as
                // string.Empty.
                default:
                    break;
            }
            // Single exit point: the value is whatever the matched branch set, or the initial
            // string.Empty.
            return strTerm;
        }

        /// <summary>
        /// Description du code famille communication et du code opération 
        /// </summary>
        /// <param name="strFamily">Code famille</param>
        /// <param name="strTransaction">Code transaction</param>
        /// <param name="strTranslatedFamily">Code famille traduit</param>
        /// <param name="strTranslatedTransaction">Code transaction traduit</param>
        private static void TermTransactionCode(string strFamily, string strTransaction, out string strTranslatedFamily, out string strTranslatedTransaction, string strCodaVersion)
        {
            // The family code is matched as an exact two-character string, so "1" or " 1" does not
            // reach the "01" case. Every branch, including the default, assigns both out
            // parameters, which C# requires before the method can return.
            switch (strFamily)
            {
                // The family text never depends on the version; only the transaction text does.
                // Family "00" with version "2" gives Str58 with empty transaction text, because
                // TermOperationFamilly_00 has a table only for version "1".
                case "00":
                    strTranslatedFamily = OBRALIX.Resources.Strings.Str58;
                    strTranslatedTransaction = TermOperationFamilly_00(strTransaction, strCodaVersion);
                    break;
                // Worked example: family "01", transaction "11" and version "2" give Str69 and
                // then Str89, because the version-2 table in TermOperationFamilly_01 has no "11"
                // case and returns its default. With version "1", the same codes give Str69 and
                // Str75.
                case "01":
                    strTranslatedFamily = OBRALIX.Resources.Strings.Str69;
                    strTranslatedTransaction = TermOperationFamilly_01(strTransaction, strCodaVersion);
                    break;
                // Family "03" here and family "04" below share the transaction default Str116, so
                // an unknown transaction code in either family yields the same text.
                case "03":
                    strTranslatedFamily = OBRALIX.Resources.Strings.Str90;
                    strTranslatedTransaction = TermOperationFamilly_03(strTransaction, strCodaVersion);
                    break;
                // With version "1" this family yields Str660 as the family text but string.Empty
                // as the transaction text, because TermOperationFamilly_04 fills in text only for
                // version "2".
                case "04":
                    strTranslatedFamily = OBRALIX.Resources.Strings.Str660;
                    strTranslatedTransaction = TermOperationFamilly_04(strTransaction, strCodaVersion);
                    break;
                case "05":
                    strTranslatedFamily = OBRALIX.Resources.Strings.Str117;
                    strTranslatedTransaction = TermOperationFamilly_05(strTransaction, strCodaVersion);
                    break;
                case "07":
                    strTranslatedFamily = OBRALIX.Resources.Strings.Str129;
                    strTranslatedTransaction = TermOperationFamilly_07(strTransaction, strCodaVersion);
                    break;
                case "09":
                    strTranslatedFamily = OBRALIX.Resources.Strings.Str151;
                    strTranslatedTransaction = TermOperationFamilly_09(strTransaction, strCodaVersion);
                    break;

                case "11":
                    strTranslatedFamily = OBRALIX.Resources.Strings.Str177;
                    strTranslatedTransaction = TermOperationFamilly_11(strTransaction, strCodaVersion);
                    break;
                case "13":
                    strTranslatedFamily = OBRALIX.Resources.Strings.Str199;
                    strTranslatedTransaction = TermOperationFamilly_13(strTransaction, strCodaVersion);
                    break;

                case "30":
                    strTranslatedFamily = OBRALIX.Resources.Strings.Str218;
                    strTranslatedTransaction = TermOperationFamilly_30(strTransaction, strCodaVersion);
                    break;
                case "35":
                    strTranslatedFamily = OBRALIX.Resources.Strings.Str228;
                    strTranslatedTransaction = TermOperationFamilly_35(strTransaction, strCodaVersion);
                    break;
                case "41":
                    strTranslatedFamily = OBRALIX.Resources.Strings.Str234;
                    strTranslatedTransaction = TermOperationFamilly_41(strTransaction, strCodaVersion);
                    break;

                case "43":
                    strTranslatedFamily = OBRALIX.Resources.Strings.Str245;
                    strTranslatedTransaction = TermOperationFamilly_43(strTransaction, strCodaVersion);
                    break;

                case "47":
                    strTranslatedFamily = OBRALIX.Resources.Strings.Str257;
                    strTranslatedTransaction = TermOperationFamilly_47(strTransaction, strCodaVersion);
                    break;

                case "49":
                    strTranslatedFamily = OBRALIX.Resources.Strings.Str276;
                    strTranslatedTransaction = TermOperationFamilly_49(strTransaction, strCodaVersion);
                    break;

                case "80":
                    strTranslatedFamily = OBRALIX.Resources.Strings.Str279;
                    strTranslatedTransaction = TermOperationFamilly_80(strTransaction, strCodaVersion);
                    break;
                // A family with no case here, such as "02", "06" or "12", or a null family, gets
                // Str305 and an empty transaction text. In that case the transaction code and
                // version are not looked at at all.
                default:
                    strTranslatedFamily = OBRALIX.Resources.Strings.Str305;
                    strTranslatedTransaction = string.Empty;
                    break;
            }
        }
        /// <summary>
        /// Translates a family "00" transaction code. Only version "1" has a table, so every other
        /// version returns string.Empty.
        /// </summary>
        private static string TermOperationFamilly_00(string strCodeTransaction, string strCodaVersion)
        {
            // string.Empty is the result for version "2" and for any unknown version, since only
            // the version-1 branch assigns a value.
            string strTerm = string.Empty;
            string strCodaformatVersion = strCodaVersion;
            switch (strCodaformatVersion)
            {
                case "1":
                    switch (strCodeTransaction)
                    {
                        // The version-1 codes are "00" plus two runs of odd codes, 33 to 39 and 83
                        // to 89, mapped in listing order to Str59 through Str67. For example, "37"
                        // gives Str62 and "83" gives Str64.
                        case "00":
                            strTerm = OBRALIX.Resources.Strings.Str59;
                            break;
                        case "33":
                            strTerm = OBRALIX.Resources.Strings.Str60;
                            break;
                        case "35":
                            strTerm = OBRALIX.Resources.Strings.Str61;
                            break;
                        case "37":
                            strTerm = OBRALIX.Resources.Strings.Str62;
                            break;
                        case "39":
                            strTerm = OBRALIX.Resources.Strings.Str63;
                            break;
                        case "83":
                            strTerm = OBRALIX.Resources.Strings.Str64;
                            break;
                        case "85":
                            strTerm = OBRALIX.Resources.Strings.Str65;
                            break;
                        case "87":
                            strTerm = OBRALIX.Resources.Strings.Str66;
                            break;
                        case "89":
                            strTerm = OBRALIX.Resources.Strings.Str67;
                            break;
                        // Any other code under version 1, such as "34" or null, gets the catch-all
                        // Str68, so version 1 never returns empty here.
                        default:
                            strTerm = OBRALIX.Resources.Strings.Str68;
                            break;
                    }
                    break;
                // Version "2" has no family-00 table, so every transaction code, even "00",
                // returns string.Empty.
                case "2":
                    break;
                default:
                    break;
            }
            return strTerm;
        }
        /// <summary>
        /// Translates a family "01" transaction code. Versions "1" and "2" each have a table, and
        /// both tables use the same resources for the codes they share; any other version gets
        /// string.Empty.
        /// </summary>
        private static string TermOperationFamilly_01(string strCodeTransaction, string strCodaVersion)
        {
            string strTerm = string.Empty;
            string strCodaformatVersion = strCodaVersion;
            switch (strCodaformatVersion)
            {
                // Under version 1 the resources run from Str70 to Str88 in listing order. The odd
                // codes 01 to 17 give Str70 to Str78, and then 37 gives Str79 up to 87, which
                // gives Str88; for example, "11" gives Str75.
                case "1":
                    switch (strCodeTransaction)
                    {
                        case "01":
                            strTerm = OBRALIX.Resources.Strings.Str70;
                            break;
                        case "03":
                            strTerm = OBRALIX.Resources.Strings.Str71;
                            break;
                        case "05":
                            strTerm = OBRALIX.Resources.Strings.Str72;
                            break;
                        case "07":
                            strTerm = OBRALIX.Resources.Strings.Str73;
                            break;
                        case "09":
                            strTerm = OBRALIX.Resources.Strings.Str74;
                            break;
                        case "11":
                            strTerm = OBRALIX.Resources.Strings.Str75;
                            break;
                        case "13":
                            strTerm = OBRALIX.Resources.Strings.Str76;
                            break;
                        case "15":
                            strTerm = OBRALIX.Resources.Strings.Str77;
                            break;
                        case "17":
                            strTerm = OBRALIX.Resources.Strings.Str78;
                            break;

                        case "37":
                            strTerm = OBRALIX.Resources.Strings.Str79;
                            break;
                        case "39":
                            strTerm = OBRALIX.Resources.Strings.Str80;
                            break;
                        case "50":
                            strTerm = OBRALIX.Resources.Strings.Str81;
                            break;
                        case "52":
                            strTerm = OBRALIX.Resources.Strings.Str82;
                            break;
                        case "54":
                            strTerm = OBRALIX.Resources.Strings.Str83;
                            break;
                        case "60":
                            strTerm = OBRALIX.Resources.Strings.Str84;
                            break;
                        case "62":
                            strTerm = OBRALIX.Resources.Strings.Str85;
                            break;
                        case "64":
                            strTerm = OBRALIX.Resources.Strings.Str86;
                            break;
                        case "66":
                            strTerm = OBRALIX.Resources.Strings.Str87;
                            break;
                        case "87":
                            strTerm = OBRALIX.Resources.Strings.Str88;
                            break;
                        // Unknown codes under version 1, null included, get Str89, the same
                        // catch-all that the version-2 table uses.
                        default:
                            strTerm = OBRALIX.Resources.Strings.Str89;
                            break;
                    }
                    break;
                // The version-2 table drops 09, 11 and 15, which therefore fall to Str89 under
                // version 2, and adds 02, 49, 51 and 99. The codes it keeps map to the same
                // resources as under version 1.
                case "2":
                    switch (strCodeTransaction)
                    {
                        case "01":
                            strTerm = OBRALIX.Resources.Strings.Str70;
                            break;
                        // Codes "02" and "51" both map to Str658, so the resulting text alone does
                        // not tell them apart.
                        case "02":
                            strTerm = OBRALIX.Resources.Strings.Str658;
                            break;
                        case "03":
                            strTerm = OBRALIX.Resources.Strings.Str71;
                            break;
                        case "05":
                            strTerm = OBRALIX.Resources.Strings.Str72;
                            break;
                        case "07":
                            strTerm = OBRALIX.Resources.Strings.Str73;
                            break;
                        case "13":
                            strTerm = OBRALIX.Resources.Strings.Str76;
                            break;
                        case "17":
                            strTerm = OBRALIX.Resources.Strings.Str78;
                            break;

                        case "37":
                            strTerm = OBRALIX.Resources.Strings.Str79;
                            break;
                        case "39":
                            strTerm = OBRALIX.Resources.Strings.Str80;
                            break;
                        // Annulation d’un encasissement en banque ou d’un transfert
                        case "49":
                            strTerm = OBRALIX.Resources.Strings.Str657;
                            break;
                        case "50":
                            strTerm = OBRALIX.Resources.Strings.Str81;
                            break;
                        case "51":
                            strTerm = OBRALIX.Resources.Strings.Str658;
                            break;
                        case "52":
                            strTerm = OBRALIX.Resources.Strings.Str82;
                            break;
                        case "54":
                            strTerm = OBRALIX.Resources.Strings.Str83;
                            break;
                        case "60":
                            strTerm = OBRALIX.Resources.Strings.Str84;
                            break;
                        case "62":
                            strTerm = OBRALIX.Resources.Strings.Str85;
                            break;
                        case "64":
                            strTerm = OBRALIX.Resources.Strings.Str86;
                            break;
                        case "66":
                            strTerm = OBRALIX.Resources.Strings.Str87;
                            break;
                        case "87":
                            strTerm = OBRALIX.Resources.Strings.Str88;
                            break;
                        // Code "99" returns the same Str657 as "49" above. The same pair also maps
                        // to Str657 in families 03 and 04.
                        case "99":
                            strTerm = OBRALIX.Resources.Strings.Str657;
                            break;
                        default:
                            strTerm = OBRALIX.Resources.Strings.Str89;
                            break;
                    }
                    break;
                default:
                    break;
            }
            return strTerm;
        }
        /// <summary>
        /// Translates a family "03" transaction code, with separate tables for versions "1" and
        /// "2"; any other version yields string.Empty.
        /// </summary>
        private static string TermOperationFamilly_03(string strCodeTransaction, string strCodaVersion)
        {
            string strTerm = string.Empty;
            string strCodaformatVersion = strCodaVersion;
            switch (strCodaformatVersion)
            {
                // Version-1 codes map upward from Str91 in listing order, so "09" gives Str95 and
                // "35" gives Str101.
                case "1":
                    switch (strCodeTransaction)
                    {
                        case "01":
                            strTerm = OBRALIX.Resources.Strings.Str91;
                            break;
                        case "03":
                            strTerm = OBRALIX.Resources.Strings.Str92;
                            break;
                        case "05":
                            strTerm = OBRALIX.Resources.Strings.Str93;
                            break;
                        case "07":
                            strTerm = OBRALIX.Resources.Strings.Str94;
                            break;
                        case "09":
                            strTerm = OBRALIX.Resources.Strings.Str95;
                            break;
                        case "11":
                            strTerm = OBRALIX.Resources.Strings.Str96;
                            break;
                        case "13":
                            strTerm = OBRALIX.Resources.Strings.Str97;
                            break;
                        case "15":
                            strTerm = OBRALIX.Resources.Strings.Str98;
                            break;
                        case "17":
                            strTerm = OBRALIX.Resources.Strings.Str99;
                            break;
                        case "19":
                            strTerm = OBRALIX.Resources.Strings.Str100;
                            break;

                        case "35":
                            strTerm = OBRALIX.Resources.Strings.Str101;
                            break;
                        case "37":
                            strTerm = OBRALIX.Resources.Strings.Str102;
                            break;
                        case "38":
                            strTerm = OBRALIX.Resources.Strings.Str103;
                            break;
                        case "39":
                            strTerm = OBRALIX.Resources.Strings.Str104;
                            break;
                        case "50":
                            strTerm = OBRALIX.Resources.Strings.Str105;
                            break;
                        case "52":
                            strTerm = OBRALIX.Resources.Strings.Str106;
                            break;
                        case "56":
                            strTerm = OBRALIX.Resources.Strings.Str107;
                            break;
                        case "58":
                            strTerm = OBRALIX.Resources.Strings.Str108;
                            break;
                        case "60":
                            strTerm = OBRALIX.Resources.Strings.Str109;
                            break;
                        case "62":
                            strTerm = OBRALIX.Resources.Strings.Str110;
                            break;
                        case "63":
                            strTerm = OBRALIX.Resources.Strings.Str111;
                            break;
                        case "64":
                            strTerm = OBRALIX.Resources.Strings.Str112;
                            break;
                        case "66":
                            strTerm = OBRALIX.Resources.Strings.Str113;
                            break;
                        // The cases "68" and "67" are listed out of numeric order. A string switch
                        // matches exact values, so the order has no effect and they give Str114
                        // and Str115.
                        case "68":
                            strTerm = OBRALIX.Resources.Strings.Str114;
                            break;
                        case "67":
                            strTerm = OBRALIX.Resources.Strings.Str115;
                            break;
                        // Unknown version-1 codes get Str116, the catch-all shared with the
                        // version-2 table and with family 04.
                        default:
                            strTerm = OBRALIX.Resources.Strings.Str116;
                            break;

                    }
                    break;
                // Version 2 keeps 01, 05, 09, 11, 15, 17, 37, 38, 52, 58, 60, 62, 63 and 66 with
                // their version-1 resources. It drops 03, 07, 13, 19, 35, 39, 50, 56, 64, 67 and
                // 68, which fall to the default Str116, and it adds 49, 87 and 99.
                case "2":
                    switch (strCodeTransaction)
                    {
                        case "01":
                            strTerm = OBRALIX.Resources.Strings.Str91;
                            break;
                        case "05":
                            strTerm = OBRALIX.Resources.Strings.Str93;
                            break;
                        case "09":
                            strTerm = OBRALIX.Resources.Strings.Str95;
                            break;
                        case "11":
                            strTerm = OBRALIX.Resources.Strings.Str96;
                            break;
                        case "15":
                            strTerm = OBRALIX.Resources.Strings.Str98;
                            break;
                        case "17":
                            strTerm = OBRALIX.Resources.Strings.Str99;
                            break;
                        case "37":
                            strTerm = OBRALIX.Resources.Strings.Str102;
                            break;
                        case "38":
                            strTerm = OBRALIX.Resources.Strings.Str103;
                            break;
                        case "49":
                            strTerm = OBRALIX.Resources.Strings.Str657;
                            break;
                        case "52":
                            strTerm = OBRALIX.Resources.Strings.Str106;
                            break;
                        case "58":
                            strTerm = OBRALIX.Resources.Strings.Str108;
                            break;
                        case "60":
                            strTerm = OBRALIX.Resources.Strings.Str109;
                            break;
                        case "62":
                            strTerm = OBRALIX.Resources.Strings.Str110;
                            break;
                        case "63":
                            strTerm = OBRALIX.Resources.Strings.Str111;
                            break;
                        case "66":
                            strTerm = OBRALIX.Resources.Strings.Str113;
                            break;
                        // Under version 2, "87" returns Str115, the resource that version 1 gives
                        // to "67". Under version 1, "87" has no case and gets Str116.
                        case "87":
                            strTerm = OBRALIX.Resources.Strings.Str115;
                            break;
                        // As in family 01, "99" shares Str657 with "49".
                        case "99":
                            strTerm = OBRALIX.Resources.Strings.Str657;
                            break;
                        default:
                            strTerm = OBRALIX.Resources.Strings.Str116;
                            break;

                    }
                    break;
                default:
                    break;
            }
            return strTerm;
        }
        /// <summary>
        /// Translates a family "04" transaction code. Only version "2" has a table, so version "1"
        /// and any other version return string.Empty.
        /// </summary>
        private static string TermOperationFamilly_04(string strCodeTransaction, string strCodaVersion)
        {
            string strTerm = string.Empty;
            string strNoFormatVersion = strCodaVersion;
            switch (strNoFormatVersion)
            {
                // Version "1" assigns nothing, so a family-04 record under version 1 gets its
                // family text from the caller but no transaction text.
                case "1":
                    break;
                case "2":
                    // The version-2 codes use their own resources, Str661 to Str676 in listing
                    // order. The exceptions are 49 and 99, which reuse Str657 as in families 01
                    // and 03.
                    switch (strCodeTransaction)
                    {
                        // Ouverture d'une ligne de crédit
                        case "01":
                            strTerm = OBRALIX.Resources.Strings.Str661;
                            break;
                        // Fermeture d'une ligne de crédit
                        case "02":
                            strTerm = OBRALIX.Resources.Strings.Str662;
                            break;
                        // Ouverture d'un crédit à terme
                        case "03":
                            strTerm = OBRALIX.Resources.Strings.Str663;
                            break;
                        // Amortissement sans changement des conditions
                        case "04":
                            strTerm = OBRALIX.Resources.Strings.Str664;
                            break;
                        // Amortissement avec modification des conditions sans changement du taux d'intéret
                        case "05":
                            strTerm = OBRALIX.Resources.Strings.Str665;
                            break;
                        // Changement du taux d'intérêt sans amortissement
                        case "06":
                            strTerm = OBRALIX.Resources.Strings.Str666;
                            break;
                        // Arrêt anticipé
                        case "07":
                            strTerm = OBRALIX.Resources.Strings.Str667;
                            break;
                        // Prolongation de la durée du crédit
                        case "08":
                            strTerm = OBRALIX.Resources.Strings.Str668;
                            break;
                        // Redevances
                        case "37":
                            strTerm = OBRALIX.Resources.Strings.Str669;
                            break;
                        // Annulation
                        case "49":
                            strTerm = OBRALIX.Resources.Strings.Str657;
                            break;
                        // Intérêts payés à l'avance
                        case "50":
                            strTerm = OBRALIX.Resources.Strings.Str670;
                            break;
                        // Intérêts dus à l'avance
                        case "51":
                            strTerm = OBRALIX.Resources.Strings.Str671;
                            break;
                        // Intérêts payés à postériori
                        case "52":
                            strTerm = OBRALIX.Resources.Strings.Str672;
                            break;
                        // Intérêts dus à postériori
                        case "53":
                            strTerm = OBRALIX.Resources.Strings.Str673;
                            break;
                        // Commission de raccordement
                        case "55":
                            strTerm = OBRALIX.Resources.Strings.Str674;
                            break;
                        // Fonds recus d'un tiers par litigé
                        case "68":
                            strTerm = OBRALIX.Resources.Strings.Str675;
                            break;
                        // Fonds versés au tiers par litigé
                        case "87":
                            strTerm = OBRALIX.Resources.Strings.Str676;
                            break;
                        // Annulation
                        case "99":
                            strTerm = OBRALIX.Resources.Strings.Str657;
                            break;
                        // Unknown version-2 codes, null included, get Str116, the same catch-all
                        // family 03 uses, so they read the same as an unknown family-03 code.
                        default:
                            strTerm = OBRALIX.Resources.Strings.Str116;
                            break;
                    }
                    break;
                // Any version other than "1" or "2" also returns string.Empty.
                default:
                    break;
            }
            return strTerm;
        }


    }
}
