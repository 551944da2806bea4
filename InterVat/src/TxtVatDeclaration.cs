/*
 * Reads a tab-separated text file line by line and removes the listed accented letters and
 * ampersands from each line. Every line is passed to the same VatDeclarationRecord, so a later
 * line overwrites the columns it fills and keeps values from earlier lines for the rest.
 */
using System;
using System.Text;

namespace InterVat
{
    public class TxtVatDeclaration
    {
        private VatDeclarationRecord vatDeclarationRecord;
        
        public TxtVatDeclaration()
        {
            vatDeclarationRecord = new VatDeclarationRecord();
        }

        /// <summary>
        /// Returns true once the whole file has been read; a bad number in a column surfaces as an
        /// exception from the record's Parse.
        /// </summary>
        public bool Parse(string fileName)
        {
            using (System.IO.StreamReader file = 
                new System.IO.StreamReader(fileName, Encoding.Default, false))
            {
                string line;  

                while ((line = file.ReadLine()) != null)
                {
                    line = ReplaceInvalidChars(line);
                    this.VatDeclarationRecord.Parse(line);
                }
            }

            return true;
        }

        /// <summary>
        /// Only the listed lowercase letters are mapped, so uppercase accented letters stay. For
        /// example "Liège &amp; Co" becomes "Liege   Co".
        /// </summary>
        private string ReplaceInvalidChars(string line)
        {
            line = line.Replace('à', 'a');
            line = line.Replace('ä', 'a');
            line = line.Replace('â', 'a');

            line = line.Replace('ç', 'c');

            line = line.Replace('é', 'e');
            line = line.Replace('è', 'e');
            line = line.Replace('ë', 'e');
            line = line.Replace('ê', 'e');

            line = line.Replace('ï', 'i');
            line = line.Replace('î', 'i');

            line = line.Replace('ù', 'u');

            line = line.Replace('&', ' ');

            return line;
        }

        public VatDeclarationRecord VatDeclarationRecord
        {
            get { return vatDeclarationRecord; }
            set { vatDeclarationRecord = value; }
        }
    }
}
