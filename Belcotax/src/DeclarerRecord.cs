/*
 * Holds one declarer's identification and contact data as strings, filled from a single
 * tab-separated text line. Parse splits the line on tabs and copies fields 1 to 13, in a fixed
 * order, into the matching properties.
 */
using System;
namespace Belcotax
{
	public class DeclarerRecord
	{
		private string year,
		dateOfCreation,
		name,
		streetAndNumber,
		zipcode,
		city,
		phone,
		fax,
		contactPerson,
		languageCode,
		email,
		nationalNumber,
		companyNumber;
		/// <summary>
		/// Starting every field as an empty string means getters return "" rather than null on a
		/// record that was never parsed.
		/// </summary>
		public DeclarerRecord()
		{
			this.year = string.Empty;
			this.dateOfCreation = string.Empty;
			this.name = string.Empty;
			this.streetAndNumber = string.Empty;
			this.zipcode = string.Empty;
			this.city = string.Empty;
			this.phone = string.Empty;
			this.fax = string.Empty;
			this.contactPerson = string.Empty;
			this.languageCode = string.Empty;
			this.email = string.Empty;
			this.nationalNumber = string.Empty;
			this.companyNumber = string.Empty;
		}
		
		/// <summary>
		/// The line needs at least 14 tab-separated fields, or the indexing throws
		/// IndexOutOfRangeException. Fields beyond index 13 are ignored, and values are stored
		/// exactly as split, with no trimming.
		/// </summary>
		public void Parse(string txtline) {
			string[] txtline2 = txtline.Split(new char[]{'\t'});
			// Field 0 is skipped, so in "X\tA\tB..." the year is "A".
			Year = txtline2[1];
			DateOfCreation = txtline2[2];
			Name = txtline2[3];
			StreetAndNumber = txtline2[4];
			Zipcode = txtline2[5];
			City = txtline2[6];
			Phone = txtline2[7];
			Fax = txtline2[8];
			ContactPerson = txtline2[9];
			LanguageCode = txtline2[10];
			Email = txtline2[11];
			NationalNumber = txtline2[12];
			CompanyNumber = txtline2[13];

		}

		public string Year{
			get{ return year; }
			set{ year = value; }
		}

		public string DateOfCreation{
			get{ return dateOfCreation; }
			set{ dateOfCreation = value; }
		}

		public string Name{
			get{ return name; }
			set{ name = value; }
		}

		public string StreetAndNumber{
			get{ return streetAndNumber; }
			set{ streetAndNumber = value; }
		}

		public string Zipcode{
			get{ return zipcode; }
			set{ zipcode = value; }
		}

		public string City{
			get{ return city; }
			set{ city = value; }
		}

		public string Phone{
			get{ return phone; }
			set{ phone = value; }
		}

		public string Fax{
			get{ return fax; }
			set{ fax = value; }
		}

		public string ContactPerson{
			get{ return contactPerson; }
			set{ contactPerson = value; }
		}

		public string LanguageCode{
			get{ return languageCode; }
			set{ languageCode = value; }
		}

		public string Email{
			get{ return email; }
			set{ email = value; }
		}

		public string NationalNumber{
			get{ return nationalNumber; }
			set{ nationalNumber = value; }
		}

		/// <summary>
		/// CompanyNumber comes from field 13, the last one Parse reads.
		/// </summary>
		public string CompanyNumber{
			get{ return companyNumber; }
			set{ companyNumber = value; }
		}
	}
}
