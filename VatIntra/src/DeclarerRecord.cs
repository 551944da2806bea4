/*
 * Holds the header line of the text file, the one whose first six characters are "000000", which
 * describes the party filing the listing. Parse slices the line at the running sum of the LEN_
 * constants, trims each slice and stores it. A 16-character block after the company number is
 * skipped without being stored, and the email takes whatever remains after the phone. The
 * converter reads these properties twice, once for the Representative block and once for the
 * Declarant block of the XML, so every value here appears in both.
 */
using System;

namespace VatIntra
{
    class DeclarerRecord
    {
        private Int64 sequence;
        private string name;
        private string streetAndNumber;
        private string zipcode;
        private string city;
        private string countryISO2;
        private string companyNumber;
        private string period;
        private string currency;
        private string version;
        private string phone;
        private string email;

        /// <summary>
        /// Widths in the order they appear on the line. From sequence to phone they add up to 665
        /// characters, so a line shorter than that makes Parse throw, and a line of exactly 665
        /// gives an empty email.
        /// </summary>
        public const int LEN_SEQUENCE = 6;
        public const int LEN_NAME = 200;
        public const int LEN_STR_AND_NUMBER = 200;
        public const int LEN_ZIPCODE = 4;
        public const int LEN_CITY = 196;
        public const int LEN_COUNTRYISO2 = 2;
        public const int LEN_COMPANY_NUMBER = 10;
        /// <summary>
        /// Private because no field is read from it; Parse only adds it to the offsets of the
        /// fields that follow.
        /// </summary>
        private const int LEN_FILLER = 16;
        public const int LEN_PERIOD = 6;
        public const int LEN_CURRENCY = 1;
        public const int LEN_VERSION = 4;
        public const int LEN_PHONE = 20;

        public DeclarerRecord() 
        {
            sequence = 0;
            name = string.Empty;
            streetAndNumber = string.Empty;
            zipcode = string.Empty;
            city = string.Empty;
            countryISO2 = string.Empty;
            companyNumber = string.Empty;
            period = string.Empty;
            currency = string.Empty;
            version = string.Empty;

            phone = string.Empty;
            email = string.Empty;
        }

        public void Parse(string txtline)
        {
            string value = txtline.Substring(0, LEN_SEQUENCE);
            Sequence = Int64.Parse(value.Trim());

            value = txtline.Substring(LEN_SEQUENCE, LEN_NAME);
            Name = value.Trim();

            value = txtline.Substring(LEN_SEQUENCE + LEN_NAME, LEN_STR_AND_NUMBER);
            StreetAndNumber = value.Trim();

            value = txtline.Substring(LEN_SEQUENCE + LEN_NAME + LEN_STR_AND_NUMBER, LEN_ZIPCODE);
            Zipcode = value.Trim();

            // Zipcode and city are separate 4- and 196-character fields here, together as wide as
            // the single zip-and-city field of a client line.
            value = txtline.Substring(LEN_SEQUENCE + LEN_NAME + LEN_STR_AND_NUMBER + LEN_ZIPCODE, LEN_CITY);
            City = value.Trim();

            value = txtline.Substring(LEN_SEQUENCE + LEN_NAME + LEN_STR_AND_NUMBER + LEN_ZIPCODE + LEN_CITY, LEN_COUNTRYISO2);
            CountryISO2 = value.Trim();
            // A one-letter country code sits in its two-character slot padded with a space, so it
            // trims to "B". It is widened to "BE" because this value becomes the issuedBy
            // attribute and the CountryCode element in the XML.
            if (CountryISO2 == "B")
            {
                CountryISO2 = "BE";
            }          

            value = txtline.Substring(LEN_SEQUENCE + LEN_NAME + LEN_STR_AND_NUMBER + LEN_ZIPCODE + LEN_CITY + LEN_COUNTRYISO2, LEN_COMPANY_NUMBER);
            CompanyNumber = value.Trim();

            // The offset includes LEN_FILLER, so the period starts at 618+16 = 634 and the filler
            // block is passed over.
            value = txtline.Substring(LEN_SEQUENCE + LEN_NAME + LEN_STR_AND_NUMBER + LEN_ZIPCODE + LEN_CITY + LEN_COUNTRYISO2 + LEN_COMPANY_NUMBER + LEN_FILLER, LEN_PERIOD);
            Period = value.Trim();

            value = txtline.Substring(LEN_SEQUENCE + LEN_NAME + LEN_STR_AND_NUMBER + LEN_ZIPCODE + LEN_CITY + LEN_COUNTRYISO2 + LEN_COMPANY_NUMBER + LEN_FILLER + LEN_PERIOD, LEN_CURRENCY);
            Currency = value.Trim();

            value = txtline.Substring(LEN_SEQUENCE + LEN_NAME + LEN_STR_AND_NUMBER + LEN_ZIPCODE + LEN_CITY + LEN_COUNTRYISO2 + LEN_COMPANY_NUMBER + LEN_FILLER + LEN_PERIOD + LEN_CURRENCY, LEN_VERSION);
            Version = value.Trim();

            value = txtline.Substring(LEN_SEQUENCE + LEN_NAME + LEN_STR_AND_NUMBER + LEN_ZIPCODE + LEN_CITY + LEN_COUNTRYISO2 + LEN_COMPANY_NUMBER + LEN_FILLER + LEN_PERIOD + LEN_CURRENCY + LEN_VERSION, LEN_PHONE);
            Phone = value.Trim();

            // The length is the rest of the line past offset 665, so the email has no fixed width.
            // A longer line gives a longer email, and nothing after it is read as a separate
            // field.
            value = txtline.Substring(LEN_SEQUENCE + LEN_NAME + LEN_STR_AND_NUMBER + LEN_ZIPCODE + LEN_CITY + LEN_COUNTRYISO2 + LEN_COMPANY_NUMBER + LEN_FILLER + LEN_PERIOD + LEN_CURRENCY + LEN_VERSION + LEN_PHONE, txtline.Length - (LEN_SEQUENCE + LEN_NAME + LEN_STR_AND_NUMBER + LEN_ZIPCODE + LEN_CITY + LEN_COUNTRYISO2 + LEN_COMPANY_NUMBER + LEN_FILLER + LEN_PERIOD + LEN_CURRENCY + LEN_VERSION + LEN_PHONE));
            Email = value.Trim();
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

        public string Zipcode
        {
            set { zipcode = value; }
            get { return zipcode; }
        }

        public string City
        {
            set { city = value; }
            get { return city; }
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

        public string Period
        {
            set { period = value; }
            get { return period; }
        }

        public string Currency
        {
            set { currency = value; }
            get { return currency; }
        }

        public string Version
        {
            set { version = value; }
            get { return version; }
        }

        public string Phone
        {
            set { phone = value; }
            get { return phone; }
        }

        public string Email
        {
            set { email = value; }
            get { return email; }
        }
    }
}
