/*
 * Holds the closing line of the listing file, marked by "999999", together with the turnover and
 * VAT totals that client parsing adds up.
 */
using System;

namespace VatList
{
    class SumRecord
    {
        private long sequence;
        private long totalTurnover;
        private long totalVATAmount;
        private string comment;
        
        public SumRecord()
        {
            sequence = 0;
            totalTurnover = 0;
            totalVATAmount = 0;
            comment = String.Empty;
        }

        /// <summary>
        /// Reads only the sequence and the comment. The comment starts at position 38, so the line
        /// needs at least 2038 characters, and characters 6 to 37 are skipped. The totals are not
        /// touched here because ClientRecord.Parse adds to them, so the sum line may come before or
        /// after the client lines.
        /// </summary>
        public void Parse(string txtline)
        {
            // sum record
            string field;
            field = txtline.Substring(0, 6);
            Sequence = Int64.Parse(field.Trim());

            field = txtline.Substring(38, 2000);
            Comment = field.Trim();
        }

        public long Sequence
        {
            get { return sequence; }
            set { sequence = value; }
        }

        public long TotalTurnover
        {
            get { return totalTurnover; }
            set { totalTurnover = value; }
        }

        public long TotalVATAmount
        {
            get { return totalVATAmount; }
            set { totalVATAmount = value; }
        }

        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }
    }
}
