/*
 * Turns single fixed-width CODA communication records into multi-line readable text. Each static
 * translator takes the raw record and the CODA version string and returns an empty string for any
 * version it does not handle. Otherwise it slices fields at fixed character offsets and puts
 * resource-string labels in front of them. Amount, rate and date fields go through
 * UnformattedValue with a StatementTypes selector, and every emitted line ends with
 * Environment.NewLine. The translators share no state, and each one's first line joins Str409, the
 * record's first three characters and a resource string specific to that translator.
 */
using System;
using OBRALIX;
using OBRALIX.Resources;

namespace OBRALIX.Utils
{
	/// <summary>
	/// Handles the CODA statement (parsing, translation...)
	/// Access to methods via com (-> VBdotNET) - ComInterface ICodaStatement
	/// </summary>
	public partial class CodaStatement : ICodaStatement
	{
		#region Translation

		// generic function that translates a CODA row 1 (version 1 only)
		private static string TranslateCommunication_002(string strMessage, string strCodaVersion)
		{
			// An empty result is returned for any version other than "1", including null.
			string result = string.Empty;
			if (strCodaVersion == "1")
			{
				// This is the only translator that checks length before each slice, so short
				// records give partial output instead of an exception.
				if (strMessage.Length >= 3)
				{
					result = OBRALIX.Resources.Strings.Str409 + " : " + strMessage.Substring(0, 3) + " "
						+ OBRALIX.Resources.Strings.Str411 + System.Environment.NewLine;
				}
				// Each further 35-character block is added only if the record reaches its end. For
				// example, a 75-character record yields the header plus blocks 3..37 and 38..72,
				// and stops because 75 < 108.
				if (strMessage.Length >= 38)
				{
					result = result + strMessage.Substring(3, 35) + System.Environment.NewLine;
				}
				if (strMessage.Length >= 73)
				{
					result = result + strMessage.Substring(38, 35) + System.Environment.NewLine;
				}
				if (strMessage.Length >= 108)
				{
					result = result + strMessage.Substring(73, 35) + System.Environment.NewLine;
				}
				if (strMessage.Length >= 143)
				{
					result = result + strMessage.Substring(108, 35) + System.Environment.NewLine;
				}
			}
			// A record shorter than 3 characters with version "1" also returns an empty string.
			return result;
		}

		// generic function that translates a CODA row 2 version 1
		private static string TranslateCommunication_003(string strMessage, string strCodaVersion)
		{
			// Only version "1" produces output; version "2" returns empty here.
			string result = string.Empty;
			if (strCodaVersion == "1")
			{
				// Only the first three characters are read, but the record must have at least 3
				// characters or Substring throws.
				result = OBRALIX.Resources.Strings.Str409 + " : " + strMessage.Substring(0, 3) + " "
					+ OBRALIX.Resources.Strings.Str607 + System.Environment.NewLine;
			}
			return result;
		}

		// translates a CODA row 2 (version 1 or 2)
		private static string TranslateCommunication_004(string strMessage, string strCodaVersion)
		{
			// Unlike the 002 translator, this one has no length guard, so the record must be at
			// least 143 characters long (108 + 35).
			string result = string.Empty;
			if (strCodaVersion == "1" || strCodaVersion == "2")
			{
				result = OBRALIX.Resources.Strings.Str409 + " : " + strMessage.Substring(0, 3) + " "
					+ OBRALIX.Resources.Strings.Str608 + System.Environment.NewLine;
				// These are four consecutive 35-character blocks starting at offset 3, each
				// printed on its own line without a label.
				result = result + strMessage.Substring(3, 35) + System.Environment.NewLine;
				result = result + strMessage.Substring(38, 35) + System.Environment.NewLine;
				result = result + strMessage.Substring(73, 35) + System.Environment.NewLine;
				result = result + strMessage.Substring(108, 35) + System.Environment.NewLine;
			}
			return result;
		}

		// translates a CODA row 2 (version 1 or 2)
		private static string TranslateCommunication_005(string strMessage, string strCodaVersion)
		{
			// This has the same layout and length requirement (143 characters) as the 004
			// translator; only the header resource string Str609 differs.
			string result = string.Empty;
			if (strCodaVersion == "1" || strCodaVersion == "2")
			{
				result = OBRALIX.Resources.Strings.Str409 + " : " + strMessage.Substring(0, 3) + " "
					+ OBRALIX.Resources.Strings.Str609 + System.Environment.NewLine;
				result = result + strMessage.Substring(3, 35) + System.Environment.NewLine;
				result = result + strMessage.Substring(38, 35) + System.Environment.NewLine;
				result = result + strMessage.Substring(73, 35) + System.Environment.NewLine;
				result = result + strMessage.Substring(108, 35) + System.Environment.NewLine;
			}
			return result;
		}

		// translates a CODA row 3 version 1 or 2
		private static string TranslateCommunication_006(string strMessage, string strCodaVersion)
		{
			// Fields run contiguously: code 0..2, a 30-character field 3..32, a 3-character field
			// 33..35, a 15-character amount 36..50, a flag at 51 and a 3-character field 52..54,
			// so at least 55 characters are needed.
			string result = string.Empty;
			if (strCodaVersion == "1" || strCodaVersion == "2")
			{
				result = OBRALIX.Resources.Strings.Str409 + " : " + strMessage.Substring(0, 3) + " "
					+ OBRALIX.Resources.Strings.Str610 + System.Environment.NewLine;
				result += OBRALIX.Resources.Strings.Str611 + " : " + strMessage.Substring(3, 30) + System.Environment.NewLine;
				result += OBRALIX.Resources.Strings.Str612 + " : " + strMessage.Substring(33, 3) + System.Environment.NewLine;
				// The 15-character slice is handed to UnformattedValue as Amount12_3 instead of
				// being printed raw.
				result += OBRALIX.Resources.Strings.Str613 + " : "
					+ UnformattedValue(strMessage.Substring(36, 15), CodaStatement.StatementTypes.Amount12_3)
					+ System.Environment.NewLine;

				// The single flag character at offset 51 is read only for version "2"; version "1"
				// skips it but still reads offset 52 afterwards.
				if (strCodaVersion == "2")
				{
					// A flag other than "0" or "1" adds nothing, but the newline below is still
					// written, which leaves an empty line.
					switch (strMessage.Substring(51, 1))
					{
						case "0":
							result += OBRALIX.Resources.Strings.Str773;
							break;
						case "1":
							result += OBRALIX.Resources.Strings.Str774;
							break;
					}
					result += System.Environment.NewLine;
				}

				// This is the last field, and its 3 characters end at offset 55.
				result += OBRALIX.Resources.Strings.Str614 + " : " + strMessage.Substring(52, 3) + System.Environment.NewLine;
			}
			return result;
		}

		// translates a CODA row 4 (version 1 or 2)
		private static string TranslateCommunication_010(string strMessage, string strCodaVersion)
		{
			// An unrecognised version falls through the switch and returns the empty string.
			string result = string.Empty;
			switch (strCodaVersion)
			{
				case "1":
					// The version "1" layout reads up to offset 257 (the 15-character amount at
					// 242), so the record needs at least 257 characters.
					result = OBRALIX.Resources.Strings.Str409 + " : " + strMessage.Substring(0, 3) + " "
						+ OBRALIX.Resources.Strings.Str615 + System.Environment.NewLine;
					result += OBRALIX.Resources.Strings.Str616 + " : " + strMessage.Substring(3, 13) + System.Environment.NewLine;
					result += OBRALIX.Resources.Strings.Str617 + " : " + strMessage.Substring(16, 15) + System.Environment.NewLine;
					result += OBRALIX.Resources.Strings.Str618 + " : " + strMessage.Substring(31, 13) + System.Environment.NewLine;
					result += OBRALIX.Resources.Strings.Str619;
					// The two-character code at 44..45 is printed as "(NN - text)". Codes 03 and
					// 10 use literal text, and any unlisted code leaves Str619 with no value.
					switch (strMessage.Substring(44, 2))
					{
						case "01":
							result = result + "(01 - " + OBRALIX.Resources.Strings.Str759 + ")";
							break;
						case "02":
							result = result + "(02 - " + OBRALIX.Resources.Strings.Str760 + ")";
							break;
						case "03":
							result += "(03 - Dafsa (France))";
							break;
						case "04":
							result = result + "(04 - " + OBRALIX.Resources.Strings.Str761 + ")";
							break;
						case "05":
							result = result + "(05 - " + OBRALIX.Resources.Strings.Str762 + ")";
							break;
						case "06":
							result = result + "(06 - " + OBRALIX.Resources.Strings.Str763 + ")";
							break;
						case "07":
							result = result + "(07 - " + OBRALIX.Resources.Strings.Str764 + ")";
							break;
						case "08":
							result = result + "(08 - " + OBRALIX.Resources.Strings.Str765 + ")";
							break;
						case "09":
							result = result + "(09 - " + OBRALIX.Resources.Strings.Str766 + ")";
							break;
						case "10":
							result += "(10 - IDIS)";
							break;
						case "99":
							result = result + "(99 - " + OBRALIX.Resources.Strings.Str767 + ")";
							break;
					}
					// This newline is written whether or not the code matched, so every record
					// yields the same number of lines.
					result += System.Environment.NewLine;
					result = result + OBRALIX.Resources.Strings.Str620 + strMessage.Substring(46, 15) + System.Environment.NewLine;
					result += OBRALIX.Resources.Strings.Str621;
					// Only "N" and "P" add text at offset 61; any other character leaves the label
					// on its own.
					switch (strMessage.Substring(61, 1))
					{
						case "N":
							result += OBRALIX.Resources.Strings.Str768;
							break;
						case "P":
							result += OBRALIX.Resources.Strings.Str769;
							break;
					}
					result += System.Environment.NewLine;
					// In version "1" this field is 15 characters read as Amount12_3, so every
					// later offset is 3 higher than in version "2".
					result += OBRALIX.Resources.Strings.Str622
						+ UnformattedValue(strMessage.Substring(62, 15), CodaStatement.StatementTypes.Amount12_3)
						+ System.Environment.NewLine;
					result = result + OBRALIX.Resources.Strings.Str623 + strMessage.Substring(77, 3) + System.Environment.NewLine;
					result = result + OBRALIX.Resources.Strings.Str624 + strMessage.Substring(80, 4) + System.Environment.NewLine;
					result = result + OBRALIX.Resources.Strings.Str625 + strMessage.Substring(84, 3) + System.Environment.NewLine;
					result += OBRALIX.Resources.Strings.Str626
						+ UnformattedValue(strMessage.Substring(87, 12), CodaStatement.StatementTypes.Amount8_4)
						+ System.Environment.NewLine;
					// In version "1" this 12-character field is formatted as Rate; version "2"
					// formats the same-sized field as Amount8_4.
					result += OBRALIX.Resources.Strings.Str627
						+ UnformattedValue(strMessage.Substring(99, 12), CodaStatement.StatementTypes.Rate)
						+ System.Environment.NewLine;
					result = result + OBRALIX.Resources.Strings.Str628 + strMessage.Substring(111, 40) + System.Environment.NewLine;
					result = result + OBRALIX.Resources.Strings.Str629 + strMessage.Substring(151, 13) + System.Environment.NewLine;
					result = result + OBRALIX.Resources.Strings.Str630 + strMessage.Substring(164, 8) + System.Environment.NewLine;
					// In version "1" the field at 172..179 is formatted as a Date, while in
					// version "2" the matching field at 169..176 is printed raw.
					result += OBRALIX.Resources.Strings.Str631
						+ UnformattedValue(strMessage.Substring(172, 8), CodaStatement.StatementTypes.Date)
						+ System.Environment.NewLine;
					result = result + OBRALIX.Resources.Strings.Str632 + strMessage.Substring(180, 30) + System.Environment.NewLine;
					result += OBRALIX.Resources.Strings.Str633
						+ UnformattedValue(strMessage.Substring(210, 8), CodaStatement.StatementTypes.Date)
						+ System.Environment.NewLine;
					result = result + OBRALIX.Resources.Strings.Str634 + strMessage.Substring(218, 24) + System.Environment.NewLine;
					result += OBRALIX.Resources.Strings.Str635
						+ UnformattedValue(strMessage.Substring(242, 15), CodaStatement.StatementTypes.Amount12_3)
						+ System.Environment.NewLine;
					break;

				case "2":
					// In the version "2" layout the labels on the first three fields carry no " :
					// " separator, and the record must reach offset 254.
					result = OBRALIX.Resources.Strings.Str409 + " : " + strMessage.Substring(0, 3) + " "
						+ OBRALIX.Resources.Strings.Str615 + System.Environment.NewLine;
					result = result + OBRALIX.Resources.Strings.Str616 + strMessage.Substring(3, 13) + System.Environment.NewLine;
					result = result + OBRALIX.Resources.Strings.Str617 + strMessage.Substring(16, 15) + System.Environment.NewLine;
					result = result + OBRALIX.Resources.Strings.Str618 + strMessage.Substring(31, 13) + System.Environment.NewLine;
					result += OBRALIX.Resources.Strings.Str619;
					// Version "2" writes codes as "NN (text)" and has no case for 03 or 10, so
					// those codes print only the Str619 label.
					switch (strMessage.Substring(44, 2))
					{
						case "01":
							result = result + "01 (" + OBRALIX.Resources.Strings.Str759 + ")";
							break;
						case "02":
							result = result + "02 (" + OBRALIX.Resources.Strings.Str760 + ")";
							break;
						case "04":
							result = result + "04 (" + OBRALIX.Resources.Strings.Str761 + ")";
							break;
						case "05":
							result = result + "05 (" + OBRALIX.Resources.Strings.Str762 + ")";
							break;
						case "06":
							result = result + "06 (" + OBRALIX.Resources.Strings.Str763 + ")";
							break;
						case "07":
							result = result + "07 (" + OBRALIX.Resources.Strings.Str764 + ")";
							break;
						case "08":
							result = result + "08 (" + OBRALIX.Resources.Strings.Str765 + ")";
							break;
						case "09":
							result = result + "09 (" + OBRALIX.Resources.Strings.Str766 + ")";
							break;
						case "99":
							result = result + "99 (" + OBRALIX.Resources.Strings.Str767 + ")";
							break;
					}
					result += System.Environment.NewLine;
					// The fields at offsets 46 and 61 sit in the same positions as in version "1";
					// the layouts split apart only after offset 62.
					result = result + OBRALIX.Resources.Strings.Str620 + strMessage.Substring(46, 15) + System.Environment.NewLine;
					result += OBRALIX.Resources.Strings.Str621;
					switch (strMessage.Substring(61, 1))
					{
						case "N":
							result += OBRALIX.Resources.Strings.Str768;
							break;
						case "P":
							result += OBRALIX.Resources.Strings.Str769;
							break;
					}
					result += System.Environment.NewLine;
					// This field is 12 characters formatted as Amount8_4, compared with 15
					// characters in version "1". As a result, 74/77/81 below correspond to
					// 77/80/84 in version "1".
					result += OBRALIX.Resources.Strings.Str622
						+ UnformattedValue(strMessage.Substring(62, 12), CodaStatement.StatementTypes.Amount8_4)
						+ System.Environment.NewLine;
					result = result + OBRALIX.Resources.Strings.Str623 + strMessage.Substring(74, 3) + System.Environment.NewLine;
					result = result + OBRALIX.Resources.Strings.Str624 + strMessage.Substring(77, 4) + System.Environment.NewLine;
					result = result + OBRALIX.Resources.Strings.Str625 + strMessage.Substring(81, 3) + System.Environment.NewLine;
					result += OBRALIX.Resources.Strings.Str626
						+ UnformattedValue(strMessage.Substring(84, 12), CodaStatement.StatementTypes.Amount8_4)
						+ System.Environment.NewLine;
					result += OBRALIX.Resources.Strings.Str627
						+ UnformattedValue(strMessage.Substring(96, 12), CodaStatement.StatementTypes.Amount8_4)
						+ System.Environment.NewLine;
					result = result + OBRALIX.Resources.Strings.Str628 + strMessage.Substring(108, 40) + System.Environment.NewLine;
					result = result + OBRALIX.Resources.Strings.Str629 + strMessage.Substring(148, 13) + System.Environment.NewLine;
					result = result + OBRALIX.Resources.Strings.Str630 + strMessage.Substring(161, 8) + System.Environment.NewLine;
					// This 8-character field is appended raw, without passing through
					// UnformattedValue.
					result = result + OBRALIX.Resources.Strings.Str631 + strMessage.Substring(169, 8) + System.Environment.NewLine;
					result = result + OBRALIX.Resources.Strings.Str632 + strMessage.Substring(177, 30) + System.Environment.NewLine;
					result += OBRALIX.Resources.Strings.Str633
						+ UnformattedValue(strMessage.Substring(207, 8), CodaStatement.StatementTypes.Date)
						+ System.Environment.NewLine;
					result = result + OBRALIX.Resources.Strings.Str634 + strMessage.Substring(215, 24) + System.Environment.NewLine;
					// The final amount occupies 239..253, so a version "2" record shorter than 254
					// characters throws from Substring.
					result += OBRALIX.Resources.Strings.Str635
						+ UnformattedValue(strMessage.Substring(239, 15), CodaStatement.StatementTypes.Amount12_3)
						+ System.Environment.NewLine;
					break;
			}
			// The built text always ends with a newline whenever a version case matched.
			return result;
		}

		#endregion
	}
}
