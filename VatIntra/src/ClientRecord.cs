/*
 * Holds one client line of the fixed-width intracommunity text file and splits it into typed
 * fields. Parse cuts the line at offsets built by adding up the LEN_ constants in field order. It
 * trims each slice and stores it through the properties, and the amount slice goes through
 * ConvertToLong so that a trailing minus sign is accepted. A new instance starts with zero numbers
 * and empty strings. TxtVatIntra creates one instance per client line, and the converter reads its
 * properties when building the XML.
 */
using System;


namespace VatIntra
{
    class ClientRecord
    {
        private Int64 sequence;
        private string name;
        private string streetAndNumber;
        private string zipcodeAndCity;
        private string countryISO2;
        private string companyNumber;
        private string code;
        private Int64 amount;
        private string period;

        /// <summary>
        /// Field widths in characters, in the order they appear on the line. The nine widths add up
        /// to 640, so a shorter line makes Parse throw from Substring.
        /// </summary>
        public const int LEN_SEQUENCE = 6;
        public const int LEN_NAME = 200;
        public const int LEN_STR_AND_NUMBER = 200;
        public const int LEN_ZIPCODE_AND_CITY = 200;
        public const int LEN_COUNTRYISO2 = 2;
        public const int LEN_COMPANY_NUMBER = 12;
        public const int LEN_CODE = 1;
        public const int LEN_AMOUNT = 13;
        public const int LEN_PERIOD = 6;

        public ClientRecord() 
        {
            sequence = 0;
            name = string.Empty;
            streetAndNumber = string.Empty;
            zipcodeAndCity = string.Empty;
            countryISO2 = string.Empty;
            companyNumber = string.Empty;
            code = string.Empty;
            amount = 0;
            period = string.Empty;
        }

        public void Parse(string txtline)
        {
            // Each start offset is the sum of the widths of all earlier fields; for example, the
            // country code starts at 6+200+200+200 = 606. Int64.Parse throws if the sequence slice
            // is not numeric.
            string value = txtline.Substring(0, LEN_SEQUENCE);
             Sequence = Int64.Parse(value.Trim());

            value = txtline.Substring(LEN_SEQUENCE, LEN_NAME);
             Name = value.Trim();

            value = txtline.Substring(LEN_SEQUENCE+LEN_NAME, LEN_STR_AND_NUMBER);
             StreetAndNumber = value.Trim();

            value = txtline.Substring(LEN_SEQUENCE + LEN_NAME + LEN_STR_AND_NUMBER, LEN_ZIPCODE_AND_CITY);
             ZipcodeAndCity = value.Trim();

            value = txtline.Substring(LEN_SEQUENCE + LEN_NAME + LEN_STR_AND_NUMBER + LEN_ZIPCODE_AND_CITY, LEN_COUNTRYISO2);
             CountryISO2 = value.Trim();

            value = txtline.Substring(LEN_SEQUENCE + LEN_NAME + LEN_STR_AND_NUMBER + LEN_ZIPCODE_AND_CITY + LEN_COUNTRYISO2, LEN_COMPANY_NUMBER);
             CompanyNumber = value.Trim();

            value = txtline.Substring(LEN_SEQUENCE + LEN_NAME + LEN_STR_AND_NUMBER + LEN_ZIPCODE_AND_CITY + LEN_COUNTRYISO2 + LEN_COMPANY_NUMBER, LEN_CODE);
             Code = value.Trim();

            value = txtline.Substring(LEN_SEQUENCE + LEN_NAME + LEN_STR_AND_NUMBER + LEN_ZIPCODE_AND_CITY + LEN_COUNTRYISO2 + LEN_COMPANY_NUMBER + LEN_CODE, LEN_AMOUNT);
             // The trimmed 13-character slice may end in '-' instead of starting with it, so it
             // goes through ConvertToLong and not straight to Int64.Parse.
             Amount = ConvertToLong(value.Trim());

            value = txtline.Substring(LEN_SEQUENCE + LEN_NAME + LEN_STR_AND_NUMBER + LEN_ZIPCODE_AND_CITY + LEN_COUNTRYISO2 + LEN_COMPANY_NUMBER + LEN_CODE + LEN_AMOUNT, LEN_PERIOD);
             Period = value.Trim();

        }

        /// <summary>
        /// Skips leading zeros while always keeping the last character, then moves a trailing '-'
        /// to the front before parsing. Example: "000000001250-" stops at index 8, leaving "1250-",
        /// which becomes "-1250" and returns -1250. "0000000000000" keeps its final "0" and returns
        /// 0.
        /// </summary>
        private Int64 ConvertToLong(string numericString)
        {
            int pos = 0;

            // The pos bound stops one short of the end, so an all-zero string still leaves one
            // digit to parse.
            while (numericString.Substring(pos,1) == "0" && pos < numericString.Length -1)
            {
                pos++;
            }

            string result = numericString.Substring(pos);

            if (result.Substring(result.Length - 1, 1) == "-")
            {
                result = "-" + result.Substring(0, result.Length - 1);
            }
   
           return Int64.Parse(result);
        }

        public Int64 Sequence
        {
            set { sequence = value; }
            get { return sequence; }
        }

        public string Name
        {
            set { name = value; }
            get { return name; }
        }

        public string StreetAndNumber
        {
            set { streetAndNumber = value; }
            get { return streetAndNumber; }
        }

        public string ZipcodeAndCity
        {
            set { zipcodeAndCity = value; }
            get { return zipcodeAndCity; }
        }

        public string CountryISO2
        {
            set { countryISO2 = value; }
            get { return countryISO2; }
        }

        public string CompanyNumber
        {
            set { companyNumber = value; }
            get { return companyNumber; }
        }

        public string Code
        {
            set { code = value; }
            get { return code; }
        }

        public Int64 Amount
        {
            set { amount = value; }
            get { return amount; }
        }

        public string Period
        {
            set { period = value; }
            get { return period; }
        }

    }
}
