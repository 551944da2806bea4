using System;
using System.Collections.Generic;

namespace CodaWrapper
    {
    /// <summary>
    /// This interface represents the functions provided by the CODA parser wrapper.
    /// </summary>
    public interface ICODAEngine
        {
        /// <summary>
        /// The CODA fileName including path.
        /// </summary>
        String CODAFileName { get; set; }
        /// <summary>
        /// Access to the statements read from the CODA file.
        /// </summary>
        List<IFinancialStatement> Statements { get; set; }
        /// <summary>
        /// The language used in the CODA file.
        /// </summary>
        String Language { get; set; }
        /// <summary>
        /// Initiates the parsing of the CODA file.
        /// </summary>
        /// <returns>True if parsing was succesfull.</returns>
        bool ParseCodaFile();

        /// <summary>
        /// Sets Parameters and calls the parsing of the CODA file.
        /// </summary>
        /// <param name="fileName">Filename including path.</param>
        /// <param name="language">Validation language.</param>
        /// <returns>True if parsing was succesfull.</returns>
        bool ParseCodaFile(String fileName, String language);
        }
    }
