/*
 * Reads the whole listing text file into one declarer record, a list of client records in file
 * order and one sum record. Each line is first cleaned of certain accented letters and '&', then
 * routed by its first six characters. The same SumRecord instance is passed to every client parse,
 * so the totals grow as the file is read.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

namespace VatList
{
    class TxtVatList
    {
        private DeclarerRecord declarer;
        private List<ClientRecord> clients;
        private SumRecord sumRecord;

        public TxtVatList()
        {
            declarer = new DeclarerRecord();
            clients = new List<ClientRecord>();
            sumRecord = new SumRecord();
        }

        public bool Parse(string fileName)
        {
            // Encoding.Default is the system's ANSI code page, and byte-order-mark detection is
            // off, so the file is always read in that code page.
            using (StreamReader sr = new StreamReader(fileName, Encoding.Default, false))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    // Each replacement swaps one character for exactly one other, so the line
                    // length and every fixed field offset stay the same. A line shorter than six
                    // characters makes the next Substring throw.
                    line = ReplaceInvalidChars(line);
                    string record = line.Substring(0, 6);
                    if (record == "000000")
                    {
                        // A second "000000" line would overwrite the fields of the first.
                        Declarer.Parse(line);
                    }
                    else
                    {
                        if (record == "999999")
                        {
                            this.SumRecord.Parse(line);
                        }
                        else
                        {
                            // Any line not marked as declarer or sum is taken as a client,
                            // including lines with other prefixes.
                            ClientRecord client = new ClientRecord();
                            client.Parse(line, ref sumRecord);
                            Clients.Add(client);
                        }
                    }
                }
            }
            // Returns true whenever it finishes, and any parse failure surfaces as an exception
            // instead.
            return true;
        }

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

        public DeclarerRecord Declarer
        {
            get { return declarer; }
            set { declarer = value; }
        }

        public List<ClientRecord> Clients
        {
            get { return clients; }
            set { clients = value; }
        }

        public SumRecord SumRecord
        {
            get { return sumRecord; }
            set { sumRecord = value; }
        }
    }
}
