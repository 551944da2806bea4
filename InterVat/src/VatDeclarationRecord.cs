/*
 * Holds one VAT declaration as typed fields and fills them from tab-separated text lines. The
 * constructor sets defaults: empty strings, zeros, record number 1, and -1 for the comparison and
 * global-result values. Parse maps column positions 0 to 63 onto the properties and trims each
 * value. It skips empty numeric columns but stores empty text columns as empty strings. Because
 * Parse writes only what a line supplies, repeated calls on one instance merge several lines. All
 * state sits in private fields behind plain get/set properties, so callers can also set values
 * directly.
 */
using System;

namespace InterVat
{
    public class VatDeclarationRecord
    {
        #region fields
        /// <summary>
        /// Declarer fields come from columns 0 to 6, except phone and email, which come from
        /// columns 53 and 54.
        /// </summary>
        private string declarerVatNumber;
        private string declarerName;
        private string declarerAddress;
        private string declarerPostcode;
        private string declarerCity;
        private string declarerCountry;
        private string declarerEmail;
        private string declarerPhone;
        /// <summary>
        /// Stored as a long, so any value up to Int64.MaxValue fits; a longer digit string makes
        /// Int64.Parse throw OverflowException.
        /// </summary>
        private long declarerSendingReference;
        /// <summary>
        /// Starts at 1 and keeps that value when column 9 is empty or absent.
        /// </summary>
        private int recordnumber;
        /// <summary>
        /// Filled from columns 10 to 15, a separate block from the declarer columns 0 to 5; both
        /// blocks hold trimmed text with no format check.
        /// </summary>
        private string vatNumber;
        private string name;
        private string address;
        private string postcode;
        private string city;
        private string country;
        /// <summary>
        /// Filled from columns 16 to 18 as integers with no range check, so a month of 13 or a
        /// negative year is stored as given.
        /// </summary>
        private int periodQuarterNumber;
        private int periodMonthNumber;
        private int periodYear;
        /// <summary>
        /// In Parse these three flags can only change from false to true: a column value of "1"
        /// sets one, and any other value, including "0", leaves it unchanged.
        /// </summary>
        private bool requestRestitution;
        private bool requestPaymentForms;
        private bool clientListingNihil;
        private string comment;
        /// <summary>
        /// Box amounts come from columns 23 to 52 in the order declared here. Column positions
        /// cannot be read off the box numbers: Box44 is column 27 and Box91 is column 52.
        /// </summary>
        private decimal box00;
        private decimal box01;
        private decimal box02;
        private decimal box03;
        private decimal box44;
        private decimal box45;
        private decimal box46;
        private decimal box47;
        private decimal box48;
        private decimal box49;
        private decimal box54;
        private decimal box55;
        private decimal box56;
        private decimal box57;
        private decimal box59;
        private decimal box61;
        private decimal box62;
        private decimal box63;
        private decimal box64;
        private decimal box71;
        private decimal box72;
        private decimal box81;
        private decimal box82;
        private decimal box83;
        private decimal box84;
        private decimal box85;
        private decimal box86;
        private decimal box87;
        private decimal box88;
        private decimal box91;
        /// <summary>
        /// Integer from column 55; it defaults to 0, while the fields after it default to -1.
        /// </summary>
        private int comparisonNbrYN;
        /// <summary>
        /// This field and the -1 defaults below it stay in place when their columns are empty or
        /// missing. An explicit 0 in the file can therefore be told apart from no value.
        /// </summary>
        private int typeComparisonNbr;
        private decimal generalComparisonNbr;
        private decimal specialComparisonNbr1;
        private decimal specialComparisonNbr2;
        private decimal specialComparisonNbr3;
        private decimal specialComparisonNbr4;
        private decimal specialComparisonNbr5;
        /// <summary>
        /// Read from column 63, the last column Parse looks at.
        /// </summary>
        private decimal globalResult;
        /// <summary>
        /// Set from column 7; the text from column 8 goes into replacedVATDeclaration.
        /// </summary>
        private bool replacedVATDeclarationYN;
        private string replacedVATDeclaration;
        #endregion

        /// <summary>
        /// Gives every field a defined starting value, so no string property is null. These values
        /// remain for any column Parse never sees: a one-column line leaves Recordnumber at 1 and
        /// GlobalResult at -1.
        /// </summary>
        public VatDeclarationRecord()
        {
            // Empty strings rather than null, so callers can read text properties without null
            // checks even before any line is parsed.
            declarerVatNumber = string.Empty;
            declarerName = string.Empty;
            declarerAddress = string.Empty;
            declarerPostcode = string.Empty;
            declarerCity = string.Empty;
            declarerCountry = string.Empty;
            declarerEmail = string.Empty;
            declarerPhone = string.Empty;
            declarerSendingReference = 0;
            recordnumber = 1;
            vatNumber = string.Empty;
            name = string.Empty;
            address = string.Empty;
            postcode = string.Empty;
            city = string.Empty;
            country = string.Empty;
            periodQuarterNumber = 0;
            periodMonthNumber = 0;
            periodYear = 0;
            requestRestitution = false;
            requestPaymentForms = false;
            clientListingNihil = false;
            comment = string.Empty;
            // Amounts start at zero, so a box whose column is empty or missing reads as 0.
            box00 = 0;
            box01 = 0;
            box02 = 0;
            box03 = 0;
            box44 = 0;
            box45 = 0;
            box46 = 0;
            box47 = 0;
            box48 = 0;
            box49 = 0;
            box54 = 0;
            box55 = 0;
            box56 = 0;
            box57 = 0;
            box59 = 0;
            box61 = 0;
            box62 = 0;
            box63 = 0;
            box64 = 0;
            box71 = 0;
            box72 = 0;
            box81 = 0;
            box82 = 0;
            box83 = 0;
            box84 = 0;
            box85 = 0;
            box86 = 0;
            box87 = 0;
            box88 = 0;
            box91 = 0;
            comparisonNbrYN = 0;
            // These start at -1 rather than 0, unlike comparisonNbrYN above, which starts at 0.
            typeComparisonNbr = -1;
            generalComparisonNbr = -1;
            specialComparisonNbr1 = -1;
            specialComparisonNbr2 = -1;
            specialComparisonNbr3 = -1;
            specialComparisonNbr4 = -1;
            specialComparisonNbr5 = -1;
            globalResult = -1;
            replacedVATDeclarationYN = false;
            replacedVATDeclaration = string.Empty;
        }

        /// <summary>
        /// Matches each column by its position after splitting on tabs. The switch ignores columns
        /// past 63, and a short line leaves the fields for its missing trailing columns unchanged.
        /// Example: "BE1\tAcme\t Main St " sets DeclarerVatNumber to "BE1", DeclarerName to "Acme"
        /// and DeclarerAddress to "Main St", and changes nothing else.
        /// </summary>
        public void Parse(string line)
        {
            // Split keeps empty entries, so two adjacent tabs still count as a column and later
            // columns keep their positions.
            string[] values = line.Split('\t');
            string tmpStr = string.Empty;

            for (int i = 0; i < values.Length; i++)
            {
                // Trim removes surrounding whitespace, so a column holding only spaces counts as
                // empty for the numeric checks below.
                tmpStr = values[i].Trim();

                switch (i)
                {
                    case 0:
                        // Text columns are assigned even when empty, so an empty column here
                        // clears a value set by an earlier line.
                        this.DeclarerVatNumber = tmpStr;
                        break;
                    case 1:
                        this.DeclarerName = tmpStr;
                        break;
                    case 2:
                        this.DeclarerAddress = tmpStr;
                        break;
                    case 3:
                        this.DeclarerPostcode = tmpStr;
                        break;
                    case 4:
                        this.DeclarerCity = tmpStr;
                        break;
                    case 5:
                        this.DeclarerCountry = tmpStr;
                        break;
                    case 6:
                        // An empty column keeps the previous value. Non-numeric text throws
                        // FormatException out of this method, and columns already assigned from
                        // this line stay set.
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            this.DeclarerSendingReference = Int64.Parse(tmpStr);
                        }
                        break;
                    case 7:
                        // Only exactly "0" or "1" changes the flag; any other text, such as "yes",
                        // leaves it as it was.
                        if (tmpStr == "0")
                        {
                            this.ReplacedVATDeclarationYN = false;
                        }
                        else if (tmpStr == "1")
                        {
                            this.ReplacedVATDeclarationYN = true;
                        }
                        break;
                    case 8:
                        // Stored as given whatever column 7 says; the two columns are not checked
                        // against each other.
                        this.ReplacedVATDeclaration = tmpStr;
                        break;
                    case 9:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            // Replaces the default of 1 only when the column has a value; "0" is
                            // accepted and stored.
                            this.Recordnumber = Int32.Parse(tmpStr);
                        }
                        break;
                    case 10:
                        // Columns 10 to 15 are stored as trimmed text; as with the declarer
                        // columns, an empty column overwrites an earlier value with an empty
                        // string.
                        this.VatNumber = tmpStr;
                        break;
                    case 11:
                        this.Name = tmpStr;
                        break;
                    case 12:
                        this.Address = tmpStr;
                        break;
                    case 13:
                        this.Postcode = tmpStr;
                        break;
                    case 14:
                        this.City = tmpStr;
                        break;
                    case 15:
                        this.Country = tmpStr;
                        break;
                    case 16:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            // Int32.Parse uses the current culture and accepts leading zeros, so
                            // "03" becomes 3; no check limits the result to a quarter range.
                            this.PeriodQuarterNumber = Int32.Parse(tmpStr);
                        }
                        break;
                    case 17:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            this.PeriodMonthNumber = Int32.Parse(tmpStr);
                        }
                        break;
                    case 18:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            this.PeriodYear = Int32.Parse(tmpStr);
                        }
                        break;
                    case 19:
                        // Any value other than "1", including "0" or "true", leaves the flag as
                        // the constructor or an earlier line set it.
                        if (tmpStr == "1")
                        {
                            this.RequestRestitution = true;
                        }
                        break;
                    case 20:
                        if (tmpStr == "1")
                        {
                            this.RequestPaymentForms = true;
                        }
                        break;
                    case 21:
                        if (tmpStr == "1")
                        {
                            this.ClientListingNihil = true;
                        }
                        break;
                    case 22:
                        // Free text that cannot contain a tab, because a tab ends the column.
                        this.Comment = tmpStr;
                        break;
                    case 23:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            // Decimal.Parse uses the current thread culture, so the meaning of '.'
                            // and ',' in an amount depends on that culture. An empty column keeps
                            // the previous amount.
                            this.Box00 = Decimal.Parse(tmpStr);
                        }
                        break;
                    case 24:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            this.Box01 = Decimal.Parse(tmpStr);
                        }
                        break;
                    case 25:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            this.Box02 = Decimal.Parse(tmpStr);
                        }
                        break;                       
                    case 26:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            this.Box03 = Decimal.Parse(tmpStr);
                        }
                        break;
                    case 27:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            // Box44 comes straight after Box03 in column 27, with no columns for
                            // the box numbers between them.
                            this.Box44 = Decimal.Parse(tmpStr);
                        }
                        break;                       
                    case 28:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            this.Box45 = Decimal.Parse(tmpStr);
                        }
                        break;
                    case 29:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            this.Box46 = Decimal.Parse(tmpStr);
                        }
                        break;
                    case 30:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            this.Box47 = Decimal.Parse(tmpStr);
                        }
                        break;
                    case 31:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            this.Box48 = Decimal.Parse(tmpStr);
                        }
                        break;
                    case 32:
                        if (!string. IsNullOrEmpty(tmpStr))
                        {
                            this.Box49 = Decimal.Parse(tmpStr);
                        }
                        break;
                    case 33:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            // Columns 33 to 41 carry Box54 through Box64, skipping Box58 and
                            // Box60, which have no field.
                            this.Box54 = Decimal.Parse(tmpStr);
                        }
                        break;
                    case 34:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            this.Box55 = Decimal.Parse(tmpStr);
                        }
                        break;
                    case 35:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            this.Box56 = Decimal.Parse(tmpStr);
                        }
                        break;
                    case 36:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            this.Box57 = Decimal.Parse(tmpStr);
                        }
                        break;
                    case 37:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            this.Box59 = Decimal.Parse(tmpStr);
                        }
                        break;
                    case 38:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            this.Box61 = Decimal.Parse(tmpStr);
                        }
                        break;
                    case 39:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            this.Box62 = Decimal.Parse(tmpStr);
                        }
                        break;
                    case 40:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            this.Box63 = Decimal.Parse(tmpStr);
                        }
                        break;
                    case 41:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            this.Box64 = Decimal.Parse(tmpStr);
                        }
                        break;
                    case 42:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            // Columns 42 and 43 carry Box71 and Box72.
                            this.Box71 = Decimal.Parse(tmpStr);
                        }
                        break;
                    case 43:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            this.Box72 = Decimal.Parse(tmpStr);
                        }
                        break;
                    case 44:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            // Columns 44 to 51 fill Box81 through Box88, one per column, and
                            // column 52 fills Box91.
                            this.Box81 = Decimal.Parse(tmpStr);
                        }
                        break;
                    case 45:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            this.Box82 = Decimal.Parse(tmpStr);
                        }
                        break;
                    case 46:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            this.Box83 = Decimal.Parse(tmpStr);
                        }
                        break;
                    case 47:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            this.Box84 = Decimal.Parse(tmpStr);
                        }
                        break;
                    case 48:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            this.Box85 = Decimal.Parse(tmpStr);
                        }
                        break;
                    case 49:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            this.Box86 = Decimal.Parse(tmpStr);
                        }
                        break;
                    case 50:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            this.Box87 = Decimal.Parse(tmpStr);
                        }
                        break;
                    case 51:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            this.Box88 = Decimal.Parse(tmpStr);
                        }
                        break;
                    case 52:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            this.Box91 = Decimal.Parse(tmpStr);
                        }
                        break;
                    case 53:
                        // Phone and email come after the boxes, in columns 53 and 54. A line that
                        // ends after column 52 still fills every box and leaves these two
                        // unchanged.
                        this.DeclarerPhone = tmpStr;
                        break;
                    case 54:
                        this.DeclarerEmail = tmpStr;
                        break;
                    case 55:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            // Any integer is accepted; no check ties it to TypeComparisonNbr or
                            // the values that follow.
                            this.ComparisonNbrYN = Int32.Parse(tmpStr);
                        }
                        break;
                    case 56:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            this.TypeComparisonNbr = Int32.Parse(tmpStr);
                        }
                        break;
                    case 57:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            // Columns 57 to 63 replace their -1 defaults only when not empty. A -1
                            // read back means the column was empty, absent, or literally "-1".
                            this.GeneralComparisonNbr = Decimal.Parse(tmpStr);
                        }
                        break;
                    case 58:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            this.SpecialComparisonNbr1 = Decimal.Parse(tmpStr);
                        }
                        break;
                    case 59:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            this.SpecialComparisonNbr2 = Decimal.Parse(tmpStr);
                        }
                        break;
                    case 60:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            this.SpecialComparisonNbr3 = Decimal.Parse(tmpStr);
                        }
                        break;
                    case 61:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            this.SpecialComparisonNbr4 = Decimal.Parse(tmpStr);
                        }
                        break;
                    case 62:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            this.SpecialComparisonNbr5 = Decimal.Parse(tmpStr);
                        }
                        break;
                    case 63:
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            // Column 63 is the last position handled; anything after it on the
                            // line is ignored.
                            this.GlobalResult = Decimal.Parse(tmpStr);
                        }
                        break;
                }
            }
            
        }

        #region properties
        /// <summary>
        /// Plain get/set properties over the fields with no validation in the setters. Callers can
        /// store null strings or any number, neither of which Parse itself produces.
        /// </summary>
        public string DeclarerVatNumber
        {
            get { return declarerVatNumber; }
            set { declarerVatNumber = value; }
        }

        public string DeclarerName
        {
            get { return declarerName; }
            set { declarerName = value; }
        }

        public string DeclarerAddress
        {
            get { return declarerAddress; }
            set { declarerAddress = value; }
        }

        public string DeclarerPostcode
        {
            get { return declarerPostcode; }
            set { declarerPostcode = value; }
        }

        public string DeclarerCity
        {
            get { return declarerCity; }
            set { declarerCity = value; }
        }

        public string DeclarerCountry
        {
            get { return declarerCountry; }
            set { declarerCountry = value; }
        }

        public string DeclarerEmail
        {
            get { return declarerEmail; }
            set { declarerEmail = value; }
        }

        public string DeclarerPhone
        {
            get { return declarerPhone; }
            set { declarerPhone = value; }
        }

        /// <summary>
        /// Parse sets this only from a non-empty column 6.
        /// </summary>
        public long DeclarerSendingReference
        {
            get { return declarerSendingReference; }
            set { declarerSendingReference = value; }
        }

        public int Recordnumber
        {
            get { return recordnumber; }
            set { recordnumber = value; }
        }

        public string VatNumber
        {
            get { return vatNumber; }
            set { vatNumber = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Address
        {
            get { return address; }
            set { address = value; }
        }

        public string Postcode
        {
            get { return postcode; }
            set { postcode = value; }
        }

        public string City
        {
            get { return city; }
            set { city = value; }
        }

        public string Country
        {
            get { return country; }
            set { country = value; }
        }

        /// <summary>
        /// PeriodQuarterNumber, PeriodMonthNumber and PeriodYear are all 0 until their columns
        /// supply a value.
        /// </summary>
        public int PeriodQuarterNumber
        {
            get { return periodQuarterNumber; }
            set { periodQuarterNumber = value; }
        }

        public int PeriodMonthNumber
        {
            get { return periodMonthNumber; }
            set { periodMonthNumber = value; }
        }

        public int PeriodYear
        {
            get { return periodYear; }
            set { periodYear = value; }
        }

        /// <summary>
        /// Parse can set these three flags to true but never back to false; only a direct set can
        /// clear them.
        /// </summary>
        public bool RequestRestitution
        {
            get { return requestRestitution; }
            set { requestRestitution = value; }
        }

        public bool RequestPaymentForms
        {
            get { return requestPaymentForms; }
            set { requestPaymentForms = value; }
        }

        public bool ClientListingNihil
        {
            get { return clientListingNihil; }
            set { clientListingNihil = value; }
        }

        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }

        /// <summary>
        /// Box properties map one to one onto the box fields. A value set here before Parse
        /// survives unless the matching column is non-empty.
        /// </summary>
        public decimal Box00
        {
            get { return box00; }
            set { box00 = value; }
        }

        public decimal Box01
        {
            get { return box01; }
            set { box01 = value; }
        }

        public decimal Box02
        {
            get { return box02; }
            set { box02 = value; }
        }

        public decimal Box03
        {
            get { return box03; }
            set { box03 = value; }
        }

        public decimal Box44
        {
            get { return box44; }
            set { box44 = value; }
        }

        public decimal Box45
        {
            get { return box45; }
            set { box45 = value; }
        }

        public decimal Box46
        {
            get { return box46; }
            set { box46 = value; }
        }

        public decimal Box47
        {
            get { return box47; }
            set { box47 = value; }
        }

        public decimal Box48
        {
            get { return box48; }
            set { box48 = value; }
        }

        public decimal Box49
        {
            get { return box49; }
            set { box49 = value; }
        }

        public decimal Box54
        {
            get { return box54; }
            set { box54 = value; }
        }

        public decimal Box55
        {
            get { return box55; }
            set { box55 = value; }
        }

        public decimal Box56
        {
            get { return box56; }
            set { box56 = value; }
        }

        public decimal Box57
        {
            get { return box57; }
            set { box57 = value; }
        }

        public decimal Box59
        {
            get { return box59; }
            set { box59 = value; }
        }

        public decimal Box61
        {
            get { return box61; }
            set { box61 = value; }
        }

        public decimal Box62
        {
            get { return box62; }
            set { box62 = value; }
        }

        public decimal Box63
        {
            get { return box63; }
            set { box63 = value; }
        }

        public decimal Box64
        {
            get { return box64; }
            set { box64 = value; }
        }

        public decimal Box71
        {
            get { return box71; }
            set { box71 = value; }
        }

        public decimal Box72
        {
            get { return box72; }
            set { box72 = value; }
        }

        public decimal Box81
        {
            get { return box81; }
            set { box81 = value; }
        }

        public decimal Box82
        {
            get { return box82; }
            set { box82 = value; }
        }

        public decimal Box83
        {
            get { return box83; }
            set { box83 = value; }
        }

        public decimal Box84
        {
            get { return box84; }
            set { box84 = value; }
        }

        public decimal Box85
        {
            get { return box85; }
            set { box85 = value; }
        }

        public decimal Box86
        {
            get { return box86; }
            set { box86 = value; }
        }

        public decimal Box87
        {
            get { return box87; }
            set { box87 = value; }
        }

        public decimal Box88
        {
            get { return box88; }
            set { box88 = value; }
        }

        public decimal Box91
        {
            get { return box91; }
            set { box91 = value; }
        }

        /// <summary>
        /// Parse fills this from column 55; it stays 0 when that column is empty.
        /// </summary>
        public int ComparisonNbrYN
        {
            get { return comparisonNbrYN; }
            set { comparisonNbrYN = value; }
        }

        public int TypeComparisonNbr
        {
            get { return typeComparisonNbr; }
            set { typeComparisonNbr = value; }
        }

        /// <summary>
        /// Starts at -1, as do the five SpecialComparisonNbr values and GlobalResult.
        /// </summary>
        public decimal GeneralComparisonNbr
        {
            get { return generalComparisonNbr; }
            set { generalComparisonNbr = value; }
        }

        public decimal SpecialComparisonNbr1
        {
            get { return specialComparisonNbr1; }
            set { specialComparisonNbr1 = value; }
        }

        public decimal SpecialComparisonNbr2
        {
            get { return specialComparisonNbr2; }
            set { specialComparisonNbr2 = value; }
        }

        public decimal SpecialComparisonNbr3
        {
            get { return specialComparisonNbr3; }
            set { specialComparisonNbr3 = value; }
        }

        public decimal SpecialComparisonNbr4
        {
            get { return specialComparisonNbr4; }
            set { specialComparisonNbr4 = value; }
        }

        public decimal SpecialComparisonNbr5
        {
            get { return specialComparisonNbr5; }
            set { specialComparisonNbr5 = value; }
        }

        public decimal GlobalResult
        {
            get { return globalResult; }
            set { globalResult = value; }
        }

        /// <summary>
        /// Parse changes this only for a column 7 value of exactly "0" or "1".
        /// </summary>
        public bool ReplacedVATDeclarationYN
        {
            get { return replacedVATDeclarationYN; }
            set { replacedVATDeclarationYN = value; }
        }

        /// <summary>
        /// Text from column 8, trimmed; an empty column stores an empty string.
        /// </summary>
        public string ReplacedVATDeclaration
        {
            get { return replacedVATDeclaration; }
            set { replacedVATDeclaration = value; }
        }
        #endregion 
    }
}
