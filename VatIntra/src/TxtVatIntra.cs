/*
 * Reads a whole intracommunity text file line by line and sorts each line into a declarer, a sum
 * or a client record by its first six characters. The declarer and sum records are single objects
 * created up front and filled in place. Each client line adds a new ClientRecord to the list, in
 * file order. The converter calls Parse once and then reads the three properties.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace VatIntra
{
    class TxtVatIntra
    {
        private DeclarerRecord declarer;
        private List<ClientRecord> clients;
        private SumRecord sumRecord;

        public TxtVatIntra() 
        {
            declarer = new DeclarerRecord();
            clients = new List<ClientRecord>();
            sumRecord = new SumRecord();
        }

        /// <summary>
        /// Parses a vatintra intracommunity text file
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns>True if no error occurred</returns>
        public bool Parse(string fileName)
        {
            System.IO.StreamReader reader = null;

            using (reader = new StreamReader(fileName,Encoding.Default))
            {                            
                ClientRecord record;
                string line;
                while ((line  = reader.ReadLine()) != null)
                {
                    // Accent replacement runs before any slicing. Every replacement swaps one
                    // character for one, so the fixed-width offsets used by the record parsers
                    // stay valid.
                    line = ReplaceInvalidChars(line);
                    string indicator = line.Substring(0, DeclarerRecord.LEN_SEQUENCE);
                    // A second "000000" or "999999" line parses into the same object again, so its
                    // values overwrite the earlier ones.
                    if (indicator == "000000")  // declarer record
                    {
                        Declarer.Parse(line);
                    }
                    else if (indicator == "999999") // final record
                    {
                        this.SumRecord.Parse(line);
                    }
                    else  // customer record
                    {
                        record = new ClientRecord();
                        record.Parse(line);
                        Clients.Add(record);
                    }
                }
            }

            // Returns true whenever the loop finishes. A short or malformed line throws from
            // Substring or Int64.Parse, and that exception reaches the caller.
            return true;
        }
        // replace characters with accents by the non-accent variant
        // characters with accent are not accepted in the xml document
        // must remove it
        private string ReplaceInvalidChars(string line)  
        {
            // Only these lowercase characters are mapped, and '&' becomes a space instead of being
            // escaped.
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


        public DeclarerRecord Declarer
        {
            set { declarer = value; }
            get { return declarer; }
        }

        public List<ClientRecord> Clients
        {
            set { clients = value; }
            get { return clients; }
        }

        public SumRecord SumRecord
        {
            set { sumRecord = value; }
            get { return sumRecord; }
        }



    }
}
