/*
 * Holds one client line of the fixed-width listing text file. Parse cuts the line at fixed
 * character positions, trims each field and stores it. It then adds the client's turnover and VAT
 * amount to the SumRecord it is given. The totals are therefore built up one client at a time
 * while lines are parsed, rather than read from the file.
 */
using System;

namespace VatList
{
    class ClientRecord
    {
        private long sequence;
        private string name;
        private string streetAndNumber;
        private string zipcodeAndCity;
        private string countryISO2;
        private string companyNumber;
        private long turnover;
        private long amount;
        
        public ClientRecord()
        {
            sequence = 0;
            name = String.Empty;
            streetAndNumber = String.Empty;
            zipcodeAndCity = String.Empty;
            countryISO2 = String.Empty;
            companyNumber = String.Empty;
            turnover = 0;
            amount = 0;
        }

        /// <summary>
        /// Expects a line of at least 644 characters, because the last field ends there, and a
        /// shorter line makes Substring throw. The turnover is added to the shared total before the
        /// amount is read. So if the amount field fails, the turnover total already includes this
        /// client.
        /// </summary>
        public void Parse(string txtline, ref SumRecord sumRecord)
        {
            // client record
            string field;
            field = txtline.Substring(0, 6);
            Sequence = Int64.Parse(field.Trim());

            field = txtline.Substring(6, 200);
            Name = field.Trim();

            field = txtline.Substring(206, 200);
            StreetAndNumber = field.Trim();

            field = txtline.Substring(406, 200);
            ZipcodeAndCity = field.Trim();

            field = txtline.Substring(606, 2);
            CountryISO2 = field.Trim();

            field = txtline.Substring(608, 10);
            CompanyNumber = field.Trim();

            field = txtline.Substring(618, 13);
            // The trimmed text must hold only a whole number. No decimal separator is handled
            // here, and the converter later reads the value as euro cents.
            Turnover = ConvertToLong(field.Trim());
            sumRecord.TotalTurnover += turnover;

            field = txtline.Substring(631, 13);
            Amount = ConvertToLong(field.Trim());
            sumRecord.TotalVATAmount += Amount;
        }

        /// <summary>
        /// Drops leading '0' characters but stops one short of the end, so at least one character
        /// always remains. For example, "0000000012345" becomes "12345" and "0000000000000" becomes
        /// "0".
        /// </summary>
        private Int64 ConvertToLong(string numericString)
        {
            // strip leading zero's
            int count = 0;
            while (numericString.Substring(count, 1) == "0" && count < numericString.Length - 1)
            {
                count++;
            }
            string stripped = numericString.Substring(count);
            return Int64.Parse(stripped);
        }

        public long Sequence
        {
            get { return sequence; }
            set { sequence = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string StreetAndNumber
        {
            get { return streetAndNumber; }
            set { streetAndNumber = value; }
        }

        public string ZipcodeAndCity
        {
            get { return zipcodeAndCity; }
            set { zipcodeAndCity = value; }
        }

        public string CountryISO2
        {
            get { return countryISO2; }
            set { countryISO2 = value; }
        }

        public string CompanyNumber
        {
            get { return companyNumber; }
            set { companyNumber = value; }
        }

        public long Turnover
        {
            get { return turnover; }
            set { turnover = value; }
        }

        public long Amount
        {
            get { return amount; }
            set { amount = value; }
        }
    }
}
