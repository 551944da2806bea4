/*
 * Turns a CODA file into a list of financial statements. ParseCodaFile has the OBRALIX statement
 * translate the file named by CODAFileName using Language. ParseCodaStructure then walks the
 * translated records and builds one FinancialStatement per header record, each holding
 * FinancialDetail entries for the transactions it keeps. CODAFileName and Language must be set,
 * directly or through the two-argument overload, before the parameterless ParseCodaFile runs. The
 * CodaStatement created in the constructor is reused for every parse, and Statements is cleared
 * and refilled in place.
 */
using System;
using CodaWrapper;
using OBRALIX;
using OBRALIX.Utils;
using System.Collections.Generic;

namespace CodaWrapper
    {
    /// <summary>
    /// This class is a wrapper around the OBRALIX class.
    /// </summary>
    public class CODAEngine : ICODAEngine
        {
        private String codaFileName = null;
        private String language = null;
        /// <summary>
        /// Created once in the constructor and reused across parses; its records are read only
        /// after TranslateCoda has run on it.
        /// </summary>
        private ICodaStatement codaStatement = null;
        private List<IFinancialStatement> statements = null;

        /// <summary>
        /// <see cref="CODAEngine"/>
        /// </summary>
        public CODAEngine()
            {
            CODAStatement = new CodaStatement();
            Statements = new List<IFinancialStatement>();

            }
        /// <summary>
        /// <see cref="CODAEngine"/>
        /// </summary>
        /// <returns>True if parsing was succesfull.</returns>
        public bool ParseCodaFile()
            {
            // Both values must be non-null, since Equals is called on them, and non-empty; an
            // empty one raises InvalidOperationException before any file work is done.
            if (CODAFileName.Equals(String.Empty) || Language.Equals(String.Empty))
                {
                throw new InvalidOperationException("Either Language or Filename are empty.");
                }
            // Translation must come first, because ParseCodaStructure reads the records this call
            // leaves in CODAStatement.
            CODAStatement.TranslateCoda(CODAFileName, Language);
            this.ParseCodaStructure();


            // True whenever this line is reached; failures surface as exceptions from the checks,
            // the translation or the structure walk.
            return true;
            }

        /// <summary>
        /// <see cref="CODAEngine"/>
        /// </summary>
        /// <param name="fileName">Filename including path.</param>
        /// <param name="language">Validation language.</param>
        /// <returns>True if parsing was succesfull.</returns>
        public bool ParseCodaFile(String fileName, String language)
            {
            // Stored on the engine, so the values stay visible through the properties after the
            // call.
            CODAFileName = fileName;
            Language = language;

            return ParseCodaFile();
            }



        /// <summary>
        /// Records that are not header records are skipped, and each header yields one statement.
        /// For each transaction, b marks a main line (detail number 0 with globalisation code "1").
        /// bl marks such a main line that is type 1, family 01 and transaction 05 or 07. iglob
        /// holds the last main line that is not one of these. All three are reset for each header.
        /// </summary>
        private void ParseCodaStructure()
            {
            // Clearing first keeps a repeated parse from appending to earlier results in the same
            // list.
            this.Statements.Clear();
            for (int i = 0; i < CODAStatement.Count; i++)
                {

                IHeaderRecord ihead = CODAStatement.GetRecord(i) as IHeaderRecord;
                if (ihead != null)
                    {
                    FinancialStatement statement = new FinancialStatement(CODAStatement, ihead);
                    Boolean b = false;
                    Boolean bl = false;
                    ITransactionRecord iglob = null;

                    for (int j = 0; j < ihead.TransactionsCount; j++)
                        {
                        ITransactionRecord t = ihead.GetTransaction(j);
                        // A line belongs to a globalised group when its globalisation code is "1"
                        // or its detail number is non-zero; int.Parse throws FormatException if
                        // DetailNumber is not an integer.
                        if (t.GlobalisationCode == "1" || (int.Parse(t.DetailNumber)) != 0)
                            {
                            if (int.Parse(t.DetailNumber) == 0)
                                {
                                if ((t.Type == "1" && t.Familly == "01" && t.Transaction == "05") ||
                               (t.Type == "1" && t.Familly == "01" && t.Transaction == "07"))
                                    {
                                    bl = true;

                                    }
                                else
                                    {
                                    bl = false;
                                    }
                                b = true;


                                }
                            else
                                {
                                // bl keeps the value set by the group's main line, so detail lines
                                // inherit whether that main line was a 05/07 one.
                                b = false;
                                }
                            if (b && !bl)
                                {
                                // The globalised main line is kept for the detail lines that
                                // follow. Detail lines leave it as it is.
                                iglob = t;

                                }
                            else if (b)
                                {
                                iglob = null;
                                }

                            }
                        else
                            {
                            // A plain line has no globalised main line.
                            bl = false;
                            b = false;
                            iglob = null;
                            }

                        if ((b == false && bl == false) || (b == true && bl == true))
                            {
                            FinancialDetail fin = new FinancialDetail(t, iglob, ihead);
                            statement.Details.Add(fin);
                            }

                        }
                    // A header with no transactions still yields a statement, with an empty
                    // Details list.
                    Statements.Add(statement);
                    }

                }





            }

        #region ICODAEngineMembers

        /// <summary>
        /// <see cref="ICODAEngine"/>
        /// </summary>
        public String CODAFileName
            {
            get { return codaFileName; }
            set { codaFileName = value; }
            }

        /// <summary>
        /// Private, and assigned only in the constructor, so the parse always uses the same
        /// translator instance.
        /// </summary>
        private ICodaStatement CODAStatement
            {
            get { return codaStatement; }
            set { codaStatement = value; }
            }
        /// <summary>
        /// <see cref="ICODAEngine"/>
        /// </summary>
        public String Language
            {
            get { return language; }
            set { language = value; }
            }
        /// <summary>
        /// <see cref="ICODAEngine"/>
        /// </summary>
        public List<IFinancialStatement> Statements
            {
            get { return statements; }
            set { statements = value; }
            }

        #endregion
        }
    }
