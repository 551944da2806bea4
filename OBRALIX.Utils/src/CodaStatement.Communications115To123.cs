/*
 * Turns fixed-width message lines into readable multi-line text. Each method cuts the message at
 * set character offsets and writes each piece after a localized resource label and " : ". Some
 * pieces are passed through UnformattedValue with a StatementTypes value (Date, Hour, Amount12_3
 * or Rate). strCodaVersion picks the layout: "1" and "2" are handled ("1" only, for the 120
 * method), and any other value yields an empty string. The methods keep no state of their own, so
 * they can be called in any order. A message shorter than the highest offset a layout reads makes
 * Substring throw ArgumentOutOfRangeException.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using OBRALIX.Resources;

namespace OBRALIX.Utils
{
	/// <summary>
	/// COM Wrapper class for Coda Statement parser. 
	/// </summary>
	public partial class CodaStatement : ICodaStatement
	{
		/// <summary>
		/// Builds the text for one message in two layouts that match through offset 53. Version 2
		/// adds code '2' at offset 19 and labels code '1' with Str772 instead of Str530. It also
		/// reads the amount from 54 rather than 55, so every later field sits one character
		/// earlier, and appends a twelve-character field at 96. Version 1 needs at least 97
		/// characters; version 2 needs 108.
		/// </summary>
		private static string TranslateCommunication_115(string strMessage, string strCodaVersion)
		{
			// Stays empty when strCodaVersion is neither "1" nor "2", so an unknown version
			// returns an empty string rather than throwing.
			string strOutput = string.Empty;
			switch (strCodaVersion)
			{
				case "1":
					// Header line: a message beginning "115..." gives Str409 + " : 115 " + Str527,
					// followed by a newline.
					strOutput = Resources.Strings.Str409 + " : " + strMessage.Substring(0, 3) + " "
						+ Resources.Strings.Str527 + Environment.NewLine;
					// The sixteen characters at offsets 3 to 18 are copied as they stand, with no
					// formatting.
					strOutput = strOutput + Resources.Strings.Str528 + " : " + strMessage.Substring(3, 16)
						+ Environment.NewLine;
					// Str529 is appended without the " : " separator that the other lines use, so
					// the code digit and its label follow it directly.
					strOutput = strOutput + Resources.Strings.Str529;
					// The single character at offset 19 selects a label; for example, '3' appends
					// "3 (" + Str531 + ")". Any other character appends nothing, leaving Str529
					// alone on its line once the newline below is added.
					switch (strMessage.Substring(19, 1))
					{
						case "1":
							strOutput = strOutput + "1 (" + Resources.Strings.Str530 + ")";
							break;
						case "3":
							strOutput = strOutput + "3 (" + Resources.Strings.Str531 + ")";
							break;
						case "9":
							strOutput = strOutput + "9 (" + Resources.Strings.Str532 + ")";
							break;
					}
					// Closes the code line whether or not a case matched.
					strOutput = strOutput + Environment.NewLine;
					// The six-character fields at 20 and 26 are copied raw, unlike the date pieces
					// that follow.
					strOutput = strOutput + Resources.Strings.Str533 + " : " + strMessage.Substring(20, 6)
						+ Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str534 + " : " + strMessage.Substring(26, 6)
						+ Environment.NewLine;
					// Offsets 32, 38 and 42 hold a six-character Date, a four-character Hour and
					// another six-character Date, each rendered by UnformattedValue.
					strOutput = strOutput + Resources.Strings.Str535 + " : " + UnformattedValue(
						strMessage.Substring(32, 6), StatementTypes.Date) + Environment.NewLine;
					// Version 1 formats this four-character field as an Hour, as version 2 does
					// with the same slice.
					strOutput = strOutput + Resources.Strings.Str536 + " : " + UnformattedValue(
						strMessage.Substring(38, 4), StatementTypes.Hour) + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str537 + " : " + UnformattedValue(
						strMessage.Substring(42, 6), StatementTypes.Date) + Environment.NewLine;
					// The six characters at 48 to 53 are copied raw. Offset 54 is not read in this
					// layout, so the amount begins at 55.
					strOutput = strOutput + Resources.Strings.Str538 + " : " + strMessage.Substring(48, 6) 
						+ Environment.NewLine;
					// The fifteen-character amount at 55 to 69 goes through UnformattedValue as
					// Amount12_3.
					strOutput = strOutput + Resources.Strings.Str539 + " : " + UnformattedValue(
						strMessage.Substring(55, 15), StatementTypes.Amount12_3) + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str540 + " : " + strMessage.Substring(70, 1) 
						+ Environment.NewLine;
					// Joins a sixteen-character field and a ten-character field with " - ". The
					// second field ends at offset 96, the highest this layout reads.
					strOutput = strOutput + Resources.Strings.Str541 + " : " + strMessage.Substring(71, 16) + " - " 
						+ strMessage.Substring(87, 10) + Environment.NewLine;
					break;
				case "2":
					strOutput = Resources.Strings.Str409 + " : " + strMessage.Substring(0, 3) + " " 
						+ Resources.Strings.Str527 + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str528 + " : " + strMessage.Substring(3, 16) 
						+ Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str529;
					// Same selection as version 1, plus code '2' (Str770), and with code '1'
					// labelled by Str772. Unmatched characters again add nothing.
					switch (strMessage.Substring(19, 1))
					{
						case "1":
							strOutput = strOutput + "1 (" + Resources.Strings.Str772 + ")";
							break;
						case "2":
							strOutput = strOutput + "2 (" + Resources.Strings.Str770 + ")";
							break;
						case "3":
							strOutput = strOutput + "3 (" + Resources.Strings.Str531 + ")";
							break;
						case "9":
							strOutput = strOutput + "9 (" + Resources.Strings.Str532 + ")";
							break;
					}
					strOutput = strOutput + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str533 + " : " + strMessage.Substring(20, 6) + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str534 + " : " + strMessage.Substring(26, 6) + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str535 + " : " + UnformattedValue(
						strMessage.Substring(32, 6), StatementTypes.Date) + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str536 + " : " + UnformattedValue(
						strMessage.Substring(38, 4), StatementTypes.Hour) + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str537 + " : " + UnformattedValue(
						strMessage.Substring(42, 6), StatementTypes.Date) + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str538 + " : " + strMessage.Substring(48, 6) 
						+ Environment.NewLine;
					// From here on, each field starts one character earlier than in version 1: the
					// amount at 54, the single character at 69, and the joined pair at 70 and 86.
					strOutput = strOutput + Resources.Strings.Str539 + " : " + UnformattedValue(strMessage.Substring(54, 15)
							, StatementTypes.Amount12_3) + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str540 + " : " + strMessage.Substring(69, 1) + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str541 + " : " + strMessage.Substring(70, 16) + " - " 
						+ strMessage.Substring(86, 10) + Environment.NewLine;
					// This twelve-character field appears only in version 2, and reading it needs
					// a message of at least 108 characters.
					strOutput = strOutput + Resources.Strings.Str758 + " : " + strMessage.Substring(96, 12)
						+ Environment.NewLine;
					break;
			}
			return strOutput;
		}

		/// <summary>
		/// Only version 1 has a layout, and it emits just the header with Str542, reading the first
		/// three characters. For version 2 or any other value the method returns an empty string.
		/// </summary>
		private static string TranslateCommunication_120(string strMessage, string strCodaVersion)
		{
			string strOutput = string.Empty;
			switch (strCodaVersion)
			{
				case "1":
					strOutput = Resources.Strings.Str409 + " : " + strMessage.Substring(0, 3) + " " 
						+ Resources.Strings.Str542 + Environment.NewLine;
					break;
			}
			return strOutput;
		}

		/// <summary>
		/// Both versions produce the same text from the same offsets. The message must be at least
		/// 78 characters long, because the last piece reads offsets 66 to 77.
		/// </summary>
		private static string TranslateCommunication_121(string strMessage, string strCodaVersion)
		{
			string strOutput = string.Empty;
			switch (strCodaVersion)
			{
				case "1":
					strOutput = Resources.Strings.Str409 + " : " + strMessage.Substring(0, 3) + " " 
						+ Resources.Strings.Str543 + Environment.NewLine;
					// An Amount12_3 from 3 to 17, then three six-character Dates at 18, 24 and 30,
					// all formatted through UnformattedValue.
					strOutput = strOutput + Resources.Strings.Str544 + " : " + UnformattedValue(strMessage.Substring(3, 15), 
						StatementTypes.Amount12_3) + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str545 + " : " + UnformattedValue(strMessage.Substring(18, 6),
						StatementTypes.Date) + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str546 + " : " + UnformattedValue(strMessage.Substring(24, 6), 
						StatementTypes.Date) + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str547 + " : " + UnformattedValue(strMessage.Substring(30, 6), 
						StatementTypes.Date) + Environment.NewLine;
					// Offsets 36 to 46 and 47 to 49 are copied raw. Characters 50 to 52 are not
					// read, and the next field starts at 53.
					strOutput = strOutput + Resources.Strings.Str548 + " : " + strMessage.Substring(36, 11) 
						+ Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str549 + " : " + strMessage.Substring(47, 3) 
						+ Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str550 + " : " + strMessage.Substring(53, 13) 
						+ Environment.NewLine;
					// The twelve-character value at 66 is formatted as Rate.
					strOutput = strOutput + Resources.Strings.Str551 + " : " + UnformattedValue(strMessage.Substring(66, 12), 
						StatementTypes.Rate) + Environment.NewLine;
					break;
				// Same pieces and labels as the version 1 branch above.
				case "2":
					strOutput = Resources.Strings.Str409 + " : " + strMessage.Substring(0, 3) + " " + Resources.Strings.Str543
					+ Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str544 + " : " + UnformattedValue(strMessage.Substring(3, 15), 
						StatementTypes.Amount12_3) + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str545 + " : " + UnformattedValue(strMessage.Substring(18, 6), 
						StatementTypes.Date) + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str546 + " : " + UnformattedValue(strMessage.Substring(24, 6), 
						StatementTypes.Date) + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str547 + " : " + UnformattedValue(strMessage.Substring(30, 6), 
						StatementTypes.Date) + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str548 + " : " + strMessage.Substring(36, 11) + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str549 + " : " + strMessage.Substring(47, 3) + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str550 + " : " + strMessage.Substring(53, 13) + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str551 + " : " + UnformattedValue(strMessage.Substring(66, 12)
							, StatementTypes.Rate) + Environment.NewLine;
					break;
			}
			return strOutput;
		}

		/// <summary>
		/// Both versions read identical offsets and give identical text. The message must hold at
		/// least 54 characters, because the last Date ends at offset 53.
		/// </summary>
		private static string TranslateCommunication_122(string strMessage, string strCodaVersion)
		{
			string strOutput = string.Empty;
			switch (strCodaVersion)
			{
				case "1":
					strOutput = Resources.Strings.Str409 + " : " + strMessage.Substring(0, 3) + " " 
						+ Resources.Strings.Str552 + Environment.NewLine;
					// Four raw characters at 3, then a twelve-character Rate at 7 and a
					// fifteen-character Amount12_3 at 19 that ends at offset 33.
					strOutput = strOutput + Resources.Strings.Str553 + " : " + strMessage.Substring(3, 4) 
						+ Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str554 + " : " + UnformattedValue(strMessage.Substring(7, 12), 
						StatementTypes.Rate) + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str555 + " : " + UnformattedValue(strMessage.Substring(19, 15), 
						StatementTypes.Amount12_3) + Environment.NewLine;
					// As in the other choice lines, no " : " follows this label. The character at
					// 34 picks '1' (Str557) or '2' (Str558), and any other character leaves the
					// line holding only Str556.
					strOutput = strOutput + Resources.Strings.Str556;
					switch (strMessage.Substring(34, 1))
					{
						case "1":
							strOutput = strOutput + "1 (" + Resources.Strings.Str557 + ")";
							break;
						case "2":
							strOutput = strOutput + "2 (" + Resources.Strings.Str558 + ")";
							break;
					}
					strOutput = strOutput + Environment.NewLine;
					// Thirteen raw characters at 35 to 47, followed by a Date at 48.
					strOutput = strOutput + Resources.Strings.Str559 + " : " + strMessage.Substring(35, 13) 
						+ Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str560 + " : " + UnformattedValue(strMessage.Substring(48, 6), 
						StatementTypes.Date) + Environment.NewLine;
					break;
				// Same pieces and labels as the version 1 branch above.
				case "2":
					strOutput = Resources.Strings.Str409 + " : " + strMessage.Substring(0, 3) + " " 
						+ Resources.Strings.Str552 + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str553 + " : " + strMessage.Substring(3, 4) + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str554 + " : " + UnformattedValue(strMessage.Substring(7, 12), 
						StatementTypes.Rate) + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str555 + " : " + UnformattedValue(strMessage.Substring(19, 15), 
						StatementTypes.Amount12_3) + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str556;
					switch (strMessage.Substring(34, 1))
					{
						case "1":
							strOutput = strOutput + "1 (" + Resources.Strings.Str557 + ")";
							break;
						case "2":
							strOutput = strOutput + "2 (" + Resources.Strings.Str558 + ")";
							break;
					}
					strOutput = strOutput + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str559 + " : " + strMessage.Substring(35, 13) + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str560 + " : " + UnformattedValue(strMessage.Substring(48, 6), 
						StatementTypes.Date) + Environment.NewLine;
					break;
			}
			return strOutput;
		}

		/// <summary>
		/// Both versions share one layout. The piece at offsets 9 to 14 has a sentinel: when it is
		/// exactly "999999" the line shows Str564 instead of a formatted date. The message needs at
		/// least 60 characters, since the last field reads 47 to 59.
		/// </summary>
		private static string TranslateCommunication_123(string strMessage, string strCodaVersion)
		{
			string strOutput = string.Empty;
			switch (strCodaVersion)
			{
				case "1":
					strOutput = Resources.Strings.Str409 + " : " + strMessage.Substring(0, 3) + " " 
						+ Resources.Strings.Str561 + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str562 + " : " + UnformattedValue(strMessage.Substring(3, 6), 
						StatementTypes.Date) + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str563 + " : ";
					// Compared as text, so only six literal nines match. For example, "999999"
					// prints Str564, while "991231" goes to UnformattedValue as a Date.
					if (strMessage.Substring(9, 6) == "999999")
					{
						strOutput = strOutput + Resources.Strings.Str564;
					}
					else {
						strOutput = strOutput + UnformattedValue(strMessage.Substring(9, 6), StatementTypes.Date);
					}
					strOutput = strOutput + Environment.NewLine;
					// An Amount12_3 from 15 to 29, a Rate from 30 to 41, and four raw characters
					// at 42.
					strOutput = strOutput + Resources.Strings.Str565 + " : " + UnformattedValue(strMessage.Substring(15, 15), 
						StatementTypes.Amount12_3) + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str566 + " : " + UnformattedValue(strMessage.Substring(30, 12), 
						StatementTypes.Rate) + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str567 + " : " + strMessage.Substring(42, 4) + Environment.NewLine;
					// Unlike Str529 and Str556, this label gets " : " before the code. Offset 46
					// picks '1' (Str569) or '2' (Str570), and other characters append nothing.
					strOutput = strOutput + Resources.Strings.Str568 + " : ";
					switch (strMessage.Substring(46, 1))
					{
						case "1":
							strOutput = strOutput + "1 (" + Resources.Strings.Str569 + ")";
							break;
						case "2":
							strOutput = strOutput + "2 (" + Resources.Strings.Str570 + ")";
							break;
					}
					strOutput = strOutput + Environment.NewLine;
					// Thirteen raw characters at 47 to 59 end the layout.
					strOutput = strOutput + Resources.Strings.Str571 + " : " + strMessage.Substring(47, 13) + Environment.NewLine;
					break;
				// Same pieces and labels as the version 1 branch above, including the "999999"
				// check.
				case "2":
					strOutput = Resources.Strings.Str409 + " : " + strMessage.Substring(0, 3) + " " + Resources.Strings.Str561
					+ Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str562 + " : " + UnformattedValue(strMessage.Substring(3, 6), 
						StatementTypes.Date) + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str563 + " : ";
					if (strMessage.Substring(9, 6) == "999999")
					{
						strOutput = strOutput + Resources.Strings.Str564;
					}
					else {
						strOutput = strOutput + UnformattedValue(strMessage.Substring(9, 6), StatementTypes.Date);
					}
					strOutput = strOutput + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str565 + " : " + UnformattedValue(strMessage.Substring(15, 15), 
						StatementTypes.Amount12_3) + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str566 + " : " + UnformattedValue(strMessage.Substring(30, 12), 
						StatementTypes.Rate) + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str567 + " : " + strMessage.Substring(42, 4) + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str568 + " : ";
					switch (strMessage.Substring(46, 1))
					{
						case "1":
							strOutput = strOutput + "1 (" + Resources.Strings.Str569 + ")";
							break;
						case "2":
							strOutput = strOutput + "2 (" + Resources.Strings.Str570 + ")";
							break;
					}
					strOutput = strOutput + Environment.NewLine;
					strOutput = strOutput + Resources.Strings.Str571 + " : " + strMessage.Substring(47, 13) + Environment.NewLine;
					break;
			}
			return strOutput;
		}
	}
}
