using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
namespace Belcotax
{
	/// <summary>
	/// The parsed Belcotax export: the declarer line, marked by "000000" in its first field, and
	/// the fiche lines in file order. Empty lines are skipped.
	/// </summary>
	public class TxtBelcotax
	{
		public DeclarerRecord Declarer { get; } = new DeclarerRecord();
		public List<Fiche28150Record> Fiches { get; } = new List<Fiche28150Record>();

		public void Parse(string fileName) {
			// Encoding.Default, as the VAT converters read their exports.
			foreach (string line in File.ReadAllLines(fileName, Encoding.Default)) {
				if (line.Length == 0) {
					continue;
				}
				if (line.Split(new char[]{'\t'})[0] == "000000") {
					Declarer.Parse(line);
				}
				else {
					Fiche28150Record fiche = new Fiche28150Record();
					fiche.Parse(line);
					Fiches.Add(fiche);
				}
			}
		}
	}
}
