using System;
namespace Belcotax
{
	/// <summary>
	/// One fiche 281.50 line of the Belcotax export: tab-separated, field 0 holds the line's
	/// sequence number, fields 1 to 22 fill the properties in the order they are declared here.
	/// The six amounts are whole numbers in euro cents.
	/// </summary>
	public class Fiche28150Record
	{
		public string FicheType { get; set; } = string.Empty;
		public string RecieverType { get; set; } = string.Empty;
		public string NationalNumber { get; set; } = string.Empty;
		public string Name { get; set; } = string.Empty;
		public string FirstName { get; set; } = string.Empty;
		public string NamePartner { get; set; } = string.Empty;
		public string StreetAndNumber { get; set; } = string.Empty;
		public string Zipcode { get; set; } = string.Empty;
		public string City { get; set; } = string.Empty;
		public string Country { get; set; } = string.Empty;
		public string BirthDate { get; set; } = string.Empty;
		public string BirthPlace { get; set; } = string.Empty;
		public string Profession { get; set; } = string.Empty;
		public string FiscalIdentification { get; set; } = string.Empty;
		public string KBONumber { get; set; } = string.Empty;
		public int Commission { get; set; }
		public int HonorarySalary { get; set; }
		public int AdvantageAllTypes { get; set; }
		public int CostForReciever { get; set; }
		public int TotalAmount { get; set; }
		public int PayedAmount { get; set; }
		public string Comment { get; set; } = string.Empty;

		/// <summary>
		/// Like DeclarerRecord.Parse: a line needs all 23 fields, the strings are stored as they
		/// stand and an empty amount counts as 0.
		/// </summary>
		public void Parse(string txtline) {
			string[] fields = txtline.Split(new char[]{'\t'});
			FicheType = fields[1];
			RecieverType = fields[2];
			NationalNumber = fields[3];
			Name = fields[4];
			FirstName = fields[5];
			NamePartner = fields[6];
			StreetAndNumber = fields[7];
			Zipcode = fields[8];
			City = fields[9];
			Country = fields[10];
			BirthDate = fields[11];
			BirthPlace = fields[12];
			Profession = fields[13];
			FiscalIdentification = fields[14];
			KBONumber = fields[15];
			Commission = ToCents(fields[16]);
			HonorarySalary = ToCents(fields[17]);
			AdvantageAllTypes = ToCents(fields[18]);
			CostForReciever = ToCents(fields[19]);
			TotalAmount = ToCents(fields[20]);
			PayedAmount = ToCents(fields[21]);
			Comment = fields[22];
		}

		private static int ToCents(string field) {
			return field.Trim().Length == 0 ? 0 : Int32.Parse(field.Trim());
		}
	}
}
