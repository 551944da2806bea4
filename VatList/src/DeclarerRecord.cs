/*
 * Holds the declarer line of the listing text file, which is the line whose first six characters
 * are "000000". Parse cuts the fixed-width line into name, address, country, company number, year,
 * phone and email, trimming each one. The converter copies these values into both the
 * Representative and the Declarant parts of the XML.
 */
using System;

namespace VatList
{
    class DeclarerRecord
    {
        private long sequence;
        private string name;
        private string streetAndNumber;
        private string zipCode;
        private string city;
        private string countryISO2;
        private string companyNumber;
        private string year;
        private string phone;
        private string email;
    
        public DeclarerRecord()
        {
            sequence = 0;
            name = String.Empty;
            streetAndNumber = String.Empty;
            zipCode = String.Empty;
            city = String.Empty;
            countryISO2 = String.Empty;
            companyNumber = String.Empty;
            year = String.Empty;
            phone = String.Empty;
            email = String.Empty;
        }

        /// <summary>
        /// Needs at least 642 characters. The email is whatever follows position 642, so it has no
        /// fixed width and is empty when the line ends exactly there. A line longer than the email
        /// itself adds its trailing text to the email, apart from spaces removed by Trim.
        /// </summary>
        public void Parse(string txtline)
        {
            // declarer record
            string field;
            field = txtline.Substring(0, 6);
            Sequence = Int64.Parse(field.Trim());

            field = txtline.Substring(6, 200);
            Name = field.Trim();

            field = txtline.Substring(206, 200);
            StreetAndNumber = field.Trim();

            // The 4-character postcode and the 196-character city together fill the same
            // 200-character span that a client line reads as one combined zipcode-and-city field.
            field = txtline.Substring(406, 4);
            ZipCode = field.Trim();

            field = txtline.Substring(410, 196);
            City = field.Trim();

            field = txtline.Substring(606, 2);
            CountryISO2 = field.Trim();

            field = txtline.Substring(608, 10);
            CompanyNumber = field.Trim();

            // These four characters become the Period element of the XML.
            field = txtline.Substring(618, 4);
            Year = field.Trim();

            // Kept as written, with spaces and punctuation. The converter later removes everything
            // but digits and a leading plus sign.
            field = txtline.Substring(622, 20);
            Phone = field.Trim();

            field = txtline.Substring(642, txtline.Length - 642);
            Email = field.Trim();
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

        public string ZipCode
        {
            get { return zipCode; }
            set { zipCode = value; }
        }

        public string City
        {
            get { return city; }
            set { city = value; }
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

        public string Year
        {
            get { return year; }
            set { year = value; }
        }

        public string Phone
        {
            get { return phone; }
            set { phone = value; }
        }

        public string Email
        {
            get { return email; }
            set { email = value; }
        }
    }
}
