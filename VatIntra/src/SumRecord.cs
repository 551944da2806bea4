/*
 * Holds the totals line of a fixed-width text declaration. Parse cuts fixed column ranges out of
 * one line and stores the sequence, code prefix, company number, signed total amount and client
 * count through the properties. ConvertToLong turns the zero-padded amount field, whose sign
 * trails the digits, into a long.
 */
using System;

namespace VatIntra
{
  internal class SumRecord
  {
    #region Private fields
    private long sequence;
    private string codePrefix;
    private string companyNumber;
    private long totalAmount;
    private long nrOfClients;
    #endregion

    #region Constructor
    public SumRecord()
    {
      sequence = 0;
      codePrefix = string.Empty;
      companyNumber = string.Empty;
      totalAmount = 0;
      nrOfClients = 0;
    }
    #endregion

    #region Public methods
    /// <summary>
    /// The line must be at least 124 characters long, since the last field ends at index 123; a
    /// shorter line makes Substring throw. Columns 6 to 89 and 102 to 104 are not read.
    /// </summary>
    public void Parse(string txtline)
    {
      string data = txtline.Substring(0, 6);
      Sequence = long.Parse(data.Trim());

      data = txtline.Substring(90, 2);
      CodePrefix = data.Trim();

      data = txtline.Substring(92, 10);
      CompanyNumber = data.Trim();
      
      data = txtline.Substring(105, 13);
      TotalAmount = ConvertToLong(data.Trim());

      data = txtline.Substring(118, 6);
      NrOfClients = long.Parse(data.Trim());
    }

    /// <summary>
    /// Skips leading zeros but always keeps the last character, then moves a trailing minus to the
    /// front: "000000012345-" becomes "12345-", then "-12345"; an all-zero field becomes "0".
    /// </summary>
    private long ConvertToLong(string numericString)
    {
      int startIndex = 0;
      while (numericString.Substring(startIndex, 1) == "0" && startIndex < numericString.Length-1 ) // delete buffer zeros
      { startIndex++;}
      string strWithoutZeros = numericString.Substring(startIndex);
      if (strWithoutZeros.Substring(strWithoutZeros.Length - 1, 1) == "-") // Put the minus-sign in front of the value
      { strWithoutZeros = "-" + strWithoutZeros.Substring(0, strWithoutZeros.Length - 1); }
      return long.Parse(strWithoutZeros);
    }
    #endregion

    #region Public properties
    public long Sequence
    {
      get { return sequence; }
      set { sequence = value; }
    }

    public string CodePrefix
    {
      get { return codePrefix; }
      set { codePrefix = value; }
    }

    public string CompanyNumber
    {
      get { return companyNumber; }
      set { companyNumber = value; }
    }

    public long TotalAmount
    {
      get { return totalAmount; }
      set { totalAmount = value; }
    }

    public long NrOfClients
    {
      get { return nrOfClients; }
      set { nrOfClients = value; }
    }
    #endregion
  }
}
