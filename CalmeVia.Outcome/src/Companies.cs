/*
 * Maps an XML document with a Companies root onto objects: the root's Count and Message
 * attributes, a flat list of firm elements, and under each firm a wrapped list of Publication
 * elements. Both static Deserialize methods build a serializer for the root type and read through
 * an XmlTextReader with external resolution turned off. They then return the filled object graph.
 * The nested Firm and Publication classes hold plain values and do no checking, so the shape and
 * text of the input decide everything that comes back.
 */
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace CalmeVia.Outcome
{ 
	// Produce deserialization for Companies
	// Companies.Deserialize(xmlfile)

	[XmlRootAttribute("Companies", Namespace=null, IsNullable=false)]
	public class Companies
	{
		private int _count;
		private string _message;
		private Firm[] _firms;

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to create the root before it
		/// fills the members.
		/// </summary>
		public Companies() {}
		
		/// <summary>
		/// Read from an attribute of the root element, not from a child element; it is stored as
		/// given, and nothing here compares it with the number of firms.
		/// </summary>
		[XmlAttribute("Count")]
		public int Count 
		{
			get { return _count; }
			set { _count = value; }
		}

		[XmlAttribute("Message")]
		public string Message 
		{
			get { return _message; }
			set { _message = value; }
		}

		/// <summary>
		/// With no wrapper element, each firm child directly under the root becomes one array
		/// entry, in document order.
		/// </summary>
		[XmlElement("firm", typeof(Firm))]
		public Firm[] Firms 
		{
			get { return this._firms; }
			set { this._firms = value; }
		}

		/// <summary>
		/// Takes a path or URI and builds a new XmlSerializer on every call; malformed XML, or
		/// values that do not fit the member types, make Deserialize throw.
		/// </summary>
		public static Companies Deserialize(string fileName)
		{
			Companies outComp = null;
			XmlSerializer serCompanies = new XmlSerializer(typeof(Companies));
			XmlTextReader xmlReader = new XmlTextReader(fileName);
			// A null XmlResolver stops the reader from fetching external DTDs or entities named in
			// the document.
			xmlReader.XmlResolver = null;

			outComp = (Companies) serCompanies.Deserialize(xmlReader);
			xmlReader.Close();

			return outComp;
		}

		/// <summary>
		/// Same steps as the file-name overload, but reads XML text already held in memory.
		/// </summary>
		public static Companies Deserialize(StringReader strReader)
		{
			Companies outComp = null;
			XmlSerializer serCompanies = new XmlSerializer(typeof(Companies));
			XmlTextReader xmlReader = new XmlTextReader(strReader);
			xmlReader.XmlResolver = null;

			outComp = (Companies) serCompanies.Deserialize(xmlReader);
			xmlReader.Close();

			return outComp;
		}

		/// <summary>
		/// Each child element is matched by property name, so a Turnover element fills Turnover;
		/// elements with no matching property are ignored.
		/// </summary>
		public class Firm 
		{
			private string _name;
			private string _vat;
			private string _mode;
			private string _modeid;
			private string _street;
			private string _nr;
			private string _postalcode;
			private string _city;
			private string _nace;
			/// <summary>
			/// The decimal and int members are value types, so a missing element leaves 0, and text
			/// that is not a number makes deserialization fail.
			/// </summary>
			private decimal _turnover;
			private decimal _margin;
			private decimal _result;
			private decimal _emloyees;
			private int _registeredcontractor;
			private int _annualaccount;
			private int _state;
			private System.Collections.ArrayList _publications;

			public Firm(){}
		
			public string Name 
			{
				get { return this._name; }
				set { this._name = value; }
			}

			public string Vat 
			{
				get { return this._vat; }
				set { this._vat = value; }
			}

			public string Mode 
			{
				get { return this._mode; }
				set { this._mode = value; }
			}

			public string ModeID 
			{
				get { return this._modeid; }
				set { this._modeid = value; }
			}

			public string Street 
			{
				get { return this._street; }
				set { this._street = value; }
			}

			public string Nr 
			{
				get { return this._nr; }
				set { this._nr = value; }
			}

			public string PostalCode 
			{
				get { return this._postalcode; }
				set { this._postalcode = value; }
			}

			public string City 
			{
				get { return this._city; }
				set { this._city = value; }
			}

			public string NACE 
			{
				get { return this._nace; }
				set { this._nace = value; }
			}

			public decimal Turnover 
			{
				get { return this._turnover; }
				set { this._turnover = value; }
			}

			public decimal Margin 
			{
				get { return this._margin; }
				set { this._margin = value; }
			}

			[XmlElement(IsNullable = false)]
			public decimal Result 
			{
				get { return this._result; }
				set { this._result = value; }
			}

			public decimal Employees 
			{
				get { return this._emloyees; }
				set { this._emloyees = value; }
			}

			public int RegisteredContractor 
			{
				get { return this._registeredcontractor; }
				set { this._registeredcontractor = value; }
			}

			public int AnnualAccount 
			{
				get { return this._annualaccount; }
				set { this._annualaccount = value; }
			}

			public int State 
			{
				get { return this._state; }
				set { this._state = value; }
			}

			/// <summary>
			/// ArrayList carries no item type, so XmlArrayItem tells the serializer to read each
			/// Publication element inside the Publications wrapper as a Publication object.
			/// </summary>
			[XmlArrayItem("Publication", typeof(Publication))]
			[XmlArray()]
			public System.Collections.ArrayList Publications 
			{
				get { return this._publications; }
				set { this._publications = value; }
			}

			/// <summary>
			/// Every field is a string, so PubDate and the URLs are kept exactly as written, with
			/// no parsing or checks.
			/// </summary>
			public class Publication
			{
				private string _pubtext;
				private string _pubtype;
				private string _pubdate;
				private string _publang;
				private string _pdfnr;
				private string _pdf_url;
				private string _jrca_url;
				private string _rft_url;

				public Publication(){}

				public string PubText 
				{
					get { return this._pubtext; }
					set { this._pubtext = value; }
				}

				public string PubType 
				{
					get { return this._pubtype; }
					set { this._pubtype = value; }
				}

				public string PubDate 
				{
					get { return this._pubdate; }
					set { this._pubdate = value; }
				}

				public string PubLang 
				{
					get { return this._publang; }
					set { this._publang = value; }
				}

				public string PDFNr 
				{
					get { return this._pdfnr; }
					set { this._pdfnr = value; }
				}

				public string PDF_URL 
				{
					get { return this._pdf_url; }
					set { this._pdf_url = value; }
				}

				public string JRCA_URL 
				{
					get { return this._jrca_url; }
					set { this._jrca_url = value; }
				}

				public string RFT_URL 
				{
					get { return this._rft_url; }
					set { this._rft_url = value; }
				}
			}
		}
	}
}
