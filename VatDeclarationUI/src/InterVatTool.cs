/*
 * A Windows form gathers declarer details, a declaration period, decimal box amounts and an output
 * location, and exports them as a VAT declaration XML file. The constructor builds the controls,
 * then seeds the sending reference from the current local time. Export copies every field into the
 * VatDeclarationRecord of a new TxtVatDeclaration, parsing numbers with Convert, and hands it to a
 * converter that writes the file. The quarter checkbox toggles which of the quarter or month
 * inputs is enabled, and export reads that same checkbox to decide which period number is kept and
 * which is zeroed. The Declarations button opens a separate window on the same XML folder.
 */
using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using System.Xml.Xsl;
using System.CodeDom;

using InterVat;

namespace VatDeclarationUI
{
	/// <summary>
	/// Holds no state beyond its controls; the handlers read Text and Checked values at click time,
	/// so whatever is on screen when a button is pressed is what gets exported.
	/// </summary>
	public class InterVatTool : DevExpress.XtraEditors.XtraForm
	{
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.TextBox txtBox88;
		private System.Windows.Forms.TextBox txtBox44;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.TextBox txtBox91;
		private System.Windows.Forms.GroupBox boxBoxes;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.TextBox txtBox87;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.TextBox txtBox86;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.TextBox txtBox84;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.TextBox txtBox83;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.TextBox txtBox82;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.TextBox txtBox81;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.TextBox txtBox72;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.TextBox txtBox71;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.TextBox txtBox64;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.TextBox txtBox63;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.TextBox txtBox62;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.TextBox txtBox61;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.TextBox txtBox85;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.TextBox txtBox59;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.TextBox txtBox57;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.TextBox txtBox56;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.TextBox txtBox55;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.TextBox txtBox54;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.TextBox txtBox49;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TextBox txtBox48;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.TextBox txtBox47;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox txtBox46;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox txtBox45;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox txtBox03;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox txtBox02;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox txtBox01;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox txtBox00;
		private System.Windows.Forms.Label label12;
		/// <summary>
		/// Combined with txtXmlPath by Path.Combine on export; the path alone is also handed to the
		/// declarations window.
		/// </summary>
		private System.Windows.Forms.TextBox txtXmlFileName;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox txtXmlPath;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Button btnDeclarations;
		private System.Windows.Forms.GroupBox boxXmlLocations;
		private System.Windows.Forms.CheckBox chkAskRefund;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtVatNumber;
		private System.Windows.Forms.GroupBox boxAsk;
		private System.Windows.Forms.CheckBox chkAskPaymentForms;
		private System.Windows.Forms.CheckBox chkQuarterDeclaration;
		private System.Windows.Forms.Label label9;
		/// <summary>
		/// Starts disabled with the quarter checkbox unchecked, so month mode is the initial state
		/// and the two inputs are never enabled together.
		/// </summary>
		private System.Windows.Forms.TextBox txtQuarterNumber;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.TextBox txtAddress;
		private System.Windows.Forms.TextBox txtPostcode;
		private System.Windows.Forms.TextBox txtYear;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtMonthNumber;
		private System.Windows.Forms.TextBox txtCity;
		/// <summary>
		/// Left empty by the designer and filled by the constructor; export parses it with
		/// Convert.ToInt64, so it must hold digits that fit in 64 bits.
		/// </summary>
		private System.Windows.Forms.TextBox txtSendingRef;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.GroupBox boxPeriod;
		private System.Windows.Forms.GroupBox boxDeclarer;
		private System.Windows.Forms.Button btnExport;
		private System.Windows.Forms.Label label42;
		/// <summary>
		/// MaxLength 2 limits typed input to two characters; on export the value is both the
		/// declarer country and the prefix of the declarer VAT number.
		/// </summary>
		private System.Windows.Forms.TextBox txtCountry;
		private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public InterVatTool()
		{
			// Must run first because it creates txtSendingRef, which the lines below write to.
			InitializeComponent();

			// set default formatted sending reference to now YY MM DD HH MM SS
			DateTime dateNow = System.DateTime.Now;

			// Builds a fourteen-digit YYYYMMDDHHMMSS number with a four-digit year, which needs
			// Int64 because it exceeds Int32. For 31 Dec 2009 23:59:58: 20090000000000 +
			// 1200000000 + 31000000 + 230000 + 5900 + 58 = 20091231235958.
			Int64 sendref = (Int64)(dateNow.Year) * 10000000000;
			sendref = sendref + (Int64)(dateNow.Month) * 100000000;
			sendref = sendref + (Int64)(dateNow.Day) * 1000000;
			sendref = sendref + (Int64)(dateNow.Hour) * 10000;
			sendref = sendref + Convert.ToInt64(dateNow.Minute) * 100;
			sendref = sendref + Convert.ToInt64(dateNow.Second);

			this.txtSendingRef.Text = sendref.ToString();

		}



		private void chkQuarterDeclaration_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checked enables the quarter input and disables the month input; unchecked reverses
			// this. Export follows the same checkbox, so the disabled box's text is ignored.
			this.txtQuarterNumber.Enabled = chkQuarterDeclaration.Checked;
			this.txtMonthNumber.Enabled = !chkQuarterDeclaration.Checked;
		}

		private void btnExport_Click(object sender, System.EventArgs e)
		{
			// Saved so the wait cursor shown during conversion and writing can be put back
			// afterwards.
			Cursor cursorCurrent =  Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			TxtVatDeclaration xmlFile = new InterVat.TxtVatDeclaration();

			// Country and number are concatenated, e.g. "BE" + "0123456789" gives "BE0123456789",
			// while VatNumber below receives the bare number.
			xmlFile.VatDeclarationRecord.DeclarerVatNumber  = txtCountry.Text + txtVatNumber.Text;
			xmlFile.VatDeclarationRecord.DeclarerName  = this.txtName.Text ;
			xmlFile.VatDeclarationRecord.DeclarerAddress  = this.txtAddress.Text ;
			xmlFile.VatDeclarationRecord.DeclarerPostcode  = this.txtPostcode.Text ;
			xmlFile.VatDeclarationRecord.DeclarerCity  = this.txtCity.Text ;
			xmlFile.VatDeclarationRecord.DeclarerCountry  = this.txtCountry.Text ;
			// An empty or non-numeric sending reference throws FormatException here, and one too
			// large for Int64 throws OverflowException, before anything is written.
			xmlFile.VatDeclarationRecord.DeclarerSendingReference  = Convert.ToInt64(txtSendingRef.Text) ;
			xmlFile.VatDeclarationRecord.VatNumber  = this.txtVatNumber.Text ;
			// Exactly one period number is taken from its text box; the other is set to 0, so the
			// record never carries both a month and a quarter.
			if (chkQuarterDeclaration.Checked) { 
				xmlFile.VatDeclarationRecord.PeriodQuarterNumber  = Convert.ToInt32(this.txtQuarterNumber.Text) ;
				xmlFile.VatDeclarationRecord.PeriodMonthNumber  = 0 ;
			}else {
				xmlFile.VatDeclarationRecord.PeriodQuarterNumber  = 0 ;
				xmlFile.VatDeclarationRecord.PeriodMonthNumber  = Convert.ToInt32(this.txtMonthNumber.Text) ;
			}
			// Year is parsed in both modes, so it must always be a valid integer.
			xmlFile.VatDeclarationRecord.PeriodYear  = Convert.ToInt32(this.txtYear.Text) ;
			xmlFile.VatDeclarationRecord.RequestRestitution  = this.chkAskRefund.Checked ;
			xmlFile.VatDeclarationRecord.RequestPaymentForms  = this.chkAskPaymentForms.Checked ;
			// Convert.ToDecimal parses with the current culture, so the accepted decimal separator
			// depends on system settings; an empty box throws FormatException, which is why the
			// designer fills each with "0".
			xmlFile.VatDeclarationRecord.Box00  = Convert.ToDecimal(this.txtBox00.Text) ;
			xmlFile.VatDeclarationRecord.Box01  = Convert.ToDecimal(this.txtBox01.Text) ;
			xmlFile.VatDeclarationRecord.Box02  = Convert.ToDecimal(this.txtBox02.Text) ;
			xmlFile.VatDeclarationRecord.Box03  = Convert.ToDecimal(this.txtBox03.Text) ;
			xmlFile.VatDeclarationRecord.Box44  = Convert.ToDecimal(this.txtBox44.Text) ;
			xmlFile.VatDeclarationRecord.Box45  = Convert.ToDecimal(this.txtBox45.Text) ;
			xmlFile.VatDeclarationRecord.Box46  = Convert.ToDecimal(this.txtBox46.Text) ;  
			xmlFile.VatDeclarationRecord.Box47  = Convert.ToDecimal(this.txtBox47.Text) ; 
			xmlFile.VatDeclarationRecord.Box48  = Convert.ToDecimal(this.txtBox48.Text) ; 
			xmlFile.VatDeclarationRecord.Box49  = Convert.ToDecimal(this.txtBox49.Text) ; 
			xmlFile.VatDeclarationRecord.Box54  = Convert.ToDecimal(this.txtBox54.Text) ; 
			xmlFile.VatDeclarationRecord.Box55  = Convert.ToDecimal(this.txtBox55.Text) ; 
			xmlFile.VatDeclarationRecord.Box56  = Convert.ToDecimal(this.txtBox56.Text) ; 
			xmlFile.VatDeclarationRecord.Box57  = Convert.ToDecimal(this.txtBox57.Text) ; 
			xmlFile.VatDeclarationRecord.Box59  = Convert.ToDecimal(this.txtBox59.Text) ; 
			xmlFile.VatDeclarationRecord.Box61  = Convert.ToDecimal(this.txtBox61.Text) ; 
			xmlFile.VatDeclarationRecord.Box62  = Convert.ToDecimal(this.txtBox62.Text) ; 
			xmlFile.VatDeclarationRecord.Box63  = Convert.ToDecimal(this.txtBox63.Text) ; 
			xmlFile.VatDeclarationRecord.Box64  = Convert.ToDecimal(this.txtBox64.Text) ; 
			xmlFile.VatDeclarationRecord.Box71  = Convert.ToDecimal(this.txtBox71.Text) ; 
			xmlFile.VatDeclarationRecord.Box72  = Convert.ToDecimal(this.txtBox72.Text) ; 
			xmlFile.VatDeclarationRecord.Box81  = Convert.ToDecimal(this.txtBox81.Text) ; 
			xmlFile.VatDeclarationRecord.Box82  = Convert.ToDecimal(this.txtBox82.Text) ; 
			xmlFile.VatDeclarationRecord.Box83  = Convert.ToDecimal(this.txtBox83.Text) ; 
			xmlFile.VatDeclarationRecord.Box84  = Convert.ToDecimal(this.txtBox84.Text) ; 
			xmlFile.VatDeclarationRecord.Box85  = Convert.ToDecimal(this.txtBox85.Text) ; 
			xmlFile.VatDeclarationRecord.Box86  = Convert.ToDecimal(this.txtBox86.Text) ; 
			xmlFile.VatDeclarationRecord.Box87  = Convert.ToDecimal(this.txtBox87.Text) ;
			xmlFile.VatDeclarationRecord.Box88  = Convert.ToDecimal(this.txtBox88.Text) ;
			// Unlike the other boxes, Box91 may be left blank: an empty field skips the assignment
			// instead of throwing.
			if (string.Empty != this.txtBox91.Text) {
				xmlFile.VatDeclarationRecord.Box91  = Convert.ToDecimal(this.txtBox91.Text) ;
			}

			// Receives the same "nl" argument that the declarations window gets.
			VatDeclaration_2_0_7_XmlConverter converter = new VatDeclaration_2_0_7_XmlConverter("nl");

			// Path.Combine joins folder and file name; if the file name is itself a rooted path,
			// the folder is dropped and the name is used as given.
			converter.Convert(xmlFile, System.IO.Path.Combine(this.txtXmlPath.Text, this.txtXmlFileName.Text));

			Cursor.Current = cursorCurrent;
		}

		private void btnDeclarations_Click(object sender, System.EventArgs e)
		{
			Cursor cursorCurrent =  Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			// Show opens the window modelessly and returns at once, so the wait cursor only covers
			// constructing the window, not its use.
			new VATDeclarations_2_0_7("nl", this.txtXmlPath.Text).Show();

			Cursor.Current = cursorCurrent;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Releases components, including defaultLookAndFeel, only when called from Dispose
			// rather than from a finalizer.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// The base form disposes its child controls, including every text box and group box
			// added in InitializeComponent.
			base.Dispose(disposing);
		}


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InterVatTool));
			this.label41 = new System.Windows.Forms.Label();
			this.txtBox88 = new System.Windows.Forms.TextBox();
			this.txtBox44 = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label40 = new System.Windows.Forms.Label();
			this.txtBox91 = new System.Windows.Forms.TextBox();
			this.boxBoxes = new System.Windows.Forms.GroupBox();
			this.label39 = new System.Windows.Forms.Label();
			this.txtBox87 = new System.Windows.Forms.TextBox();
			this.label38 = new System.Windows.Forms.Label();
			this.txtBox86 = new System.Windows.Forms.TextBox();
			this.label37 = new System.Windows.Forms.Label();
			this.txtBox84 = new System.Windows.Forms.TextBox();
			this.label36 = new System.Windows.Forms.Label();
			this.txtBox83 = new System.Windows.Forms.TextBox();
			this.label35 = new System.Windows.Forms.Label();
			this.txtBox82 = new System.Windows.Forms.TextBox();
			this.label34 = new System.Windows.Forms.Label();
			this.txtBox81 = new System.Windows.Forms.TextBox();
			this.label33 = new System.Windows.Forms.Label();
			this.txtBox72 = new System.Windows.Forms.TextBox();
			this.label32 = new System.Windows.Forms.Label();
			this.txtBox71 = new System.Windows.Forms.TextBox();
			this.label31 = new System.Windows.Forms.Label();
			this.txtBox64 = new System.Windows.Forms.TextBox();
			this.label30 = new System.Windows.Forms.Label();
			this.txtBox63 = new System.Windows.Forms.TextBox();
			this.label29 = new System.Windows.Forms.Label();
			this.txtBox62 = new System.Windows.Forms.TextBox();
			this.label28 = new System.Windows.Forms.Label();
			this.txtBox61 = new System.Windows.Forms.TextBox();
			this.label27 = new System.Windows.Forms.Label();
			this.txtBox85 = new System.Windows.Forms.TextBox();
			this.label26 = new System.Windows.Forms.Label();
			this.txtBox59 = new System.Windows.Forms.TextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.txtBox57 = new System.Windows.Forms.TextBox();
			this.label24 = new System.Windows.Forms.Label();
			this.txtBox56 = new System.Windows.Forms.TextBox();
			this.label23 = new System.Windows.Forms.Label();
			this.txtBox55 = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.txtBox54 = new System.Windows.Forms.TextBox();
			this.label21 = new System.Windows.Forms.Label();
			this.txtBox49 = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.txtBox48 = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.txtBox47 = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.txtBox46 = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.txtBox45 = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.txtBox03 = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.txtBox02 = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.txtBox01 = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.txtBox00 = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.txtXmlFileName = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.txtXmlPath = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.btnDeclarations = new System.Windows.Forms.Button();
			this.boxXmlLocations = new System.Windows.Forms.GroupBox();
			this.chkAskRefund = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txtVatNumber = new System.Windows.Forms.TextBox();
			this.boxAsk = new System.Windows.Forms.GroupBox();
			this.chkAskPaymentForms = new System.Windows.Forms.CheckBox();
			this.chkQuarterDeclaration = new System.Windows.Forms.CheckBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtQuarterNumber = new System.Windows.Forms.TextBox();
			this.txtName = new System.Windows.Forms.TextBox();
			this.txtAddress = new System.Windows.Forms.TextBox();
			this.txtPostcode = new System.Windows.Forms.TextBox();
			this.txtYear = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.txtMonthNumber = new System.Windows.Forms.TextBox();
			this.txtCity = new System.Windows.Forms.TextBox();
			this.txtSendingRef = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.boxPeriod = new System.Windows.Forms.GroupBox();
			this.boxDeclarer = new System.Windows.Forms.GroupBox();
			this.label42 = new System.Windows.Forms.Label();
			this.txtCountry = new System.Windows.Forms.TextBox();
			this.btnExport = new System.Windows.Forms.Button();
			this.defaultLookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
			this.boxBoxes.SuspendLayout();
			this.boxXmlLocations.SuspendLayout();
			this.boxAsk.SuspendLayout();
			this.boxPeriod.SuspendLayout();
			this.boxDeclarer.SuspendLayout();
			this.SuspendLayout();
			// 
			// label41
			// 
			this.label41.AutoSize = true;
			this.label41.Location = new System.Drawing.Point(189, 360);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(44, 13);
			this.label41.TabIndex = 56;
			this.label41.Text = "Box 88:";
			// 
			// txtBox88
			// 
			this.txtBox88.Location = new System.Drawing.Point(238, 357);
			this.txtBox88.Name = "txtBox88";
			this.txtBox88.Size = new System.Drawing.Size(128, 21);
			this.txtBox88.TabIndex = 57;
			this.txtBox88.Text = "0";
			// 
			// txtBox44
			// 
			this.txtBox44.Location = new System.Drawing.Point(55, 123);
			this.txtBox44.Name = "txtBox44";
			this.txtBox44.Size = new System.Drawing.Size(128, 21);
			this.txtBox44.TabIndex = 9;
			this.txtBox44.Text = "0";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(6, 180);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(66, 13);
			this.label6.TabIndex = 10;
			this.label6.Text = "Sending ref:";
			// 
			// label40
			// 
			this.label40.AutoSize = true;
			this.label40.Location = new System.Drawing.Point(6, 126);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(44, 13);
			this.label40.TabIndex = 8;
			this.label40.Text = "Box 44:";
			// 
			// txtBox91
			// 
			this.txtBox91.Location = new System.Drawing.Point(238, 383);
			this.txtBox91.Name = "txtBox91";
			this.txtBox91.Size = new System.Drawing.Size(128, 21);
			this.txtBox91.TabIndex = 59;
			this.txtBox91.Text = "0";
			// 
			// boxBoxes
			// 
			this.boxBoxes.Controls.Add(this.label41);
			this.boxBoxes.Controls.Add(this.txtBox88);
			this.boxBoxes.Controls.Add(this.txtBox44);
			this.boxBoxes.Controls.Add(this.label40);
			this.boxBoxes.Controls.Add(this.txtBox91);
			this.boxBoxes.Controls.Add(this.label39);
			this.boxBoxes.Controls.Add(this.txtBox87);
			this.boxBoxes.Controls.Add(this.label38);
			this.boxBoxes.Controls.Add(this.txtBox86);
			this.boxBoxes.Controls.Add(this.label37);
			this.boxBoxes.Controls.Add(this.txtBox84);
			this.boxBoxes.Controls.Add(this.label36);
			this.boxBoxes.Controls.Add(this.txtBox83);
			this.boxBoxes.Controls.Add(this.label35);
			this.boxBoxes.Controls.Add(this.txtBox82);
			this.boxBoxes.Controls.Add(this.label34);
			this.boxBoxes.Controls.Add(this.txtBox81);
			this.boxBoxes.Controls.Add(this.label33);
			this.boxBoxes.Controls.Add(this.txtBox72);
			this.boxBoxes.Controls.Add(this.label32);
			this.boxBoxes.Controls.Add(this.txtBox71);
			this.boxBoxes.Controls.Add(this.label31);
			this.boxBoxes.Controls.Add(this.txtBox64);
			this.boxBoxes.Controls.Add(this.label30);
			this.boxBoxes.Controls.Add(this.txtBox63);
			this.boxBoxes.Controls.Add(this.label29);
			this.boxBoxes.Controls.Add(this.txtBox62);
			this.boxBoxes.Controls.Add(this.label28);
			this.boxBoxes.Controls.Add(this.txtBox61);
			this.boxBoxes.Controls.Add(this.label27);
			this.boxBoxes.Controls.Add(this.txtBox85);
			this.boxBoxes.Controls.Add(this.label26);
			this.boxBoxes.Controls.Add(this.txtBox59);
			this.boxBoxes.Controls.Add(this.label25);
			this.boxBoxes.Controls.Add(this.txtBox57);
			this.boxBoxes.Controls.Add(this.label24);
			this.boxBoxes.Controls.Add(this.txtBox56);
			this.boxBoxes.Controls.Add(this.label23);
			this.boxBoxes.Controls.Add(this.txtBox55);
			this.boxBoxes.Controls.Add(this.label22);
			this.boxBoxes.Controls.Add(this.txtBox54);
			this.boxBoxes.Controls.Add(this.label21);
			this.boxBoxes.Controls.Add(this.txtBox49);
			this.boxBoxes.Controls.Add(this.label20);
			this.boxBoxes.Controls.Add(this.txtBox48);
			this.boxBoxes.Controls.Add(this.label19);
			this.boxBoxes.Controls.Add(this.txtBox47);
			this.boxBoxes.Controls.Add(this.label18);
			this.boxBoxes.Controls.Add(this.txtBox46);
			this.boxBoxes.Controls.Add(this.label17);
			this.boxBoxes.Controls.Add(this.txtBox45);
			this.boxBoxes.Controls.Add(this.label16);
			this.boxBoxes.Controls.Add(this.txtBox03);
			this.boxBoxes.Controls.Add(this.label15);
			this.boxBoxes.Controls.Add(this.txtBox02);
			this.boxBoxes.Controls.Add(this.label14);
			this.boxBoxes.Controls.Add(this.txtBox01);
			this.boxBoxes.Controls.Add(this.label13);
			this.boxBoxes.Controls.Add(this.txtBox00);
			this.boxBoxes.Controls.Add(this.label12);
			this.boxBoxes.Location = new System.Drawing.Point(298, 12);
			this.boxBoxes.Name = "boxBoxes";
			this.boxBoxes.Size = new System.Drawing.Size(372, 409);
			this.boxBoxes.TabIndex = 10;
			this.boxBoxes.TabStop = false;
			this.boxBoxes.Text = " Boxes  ";
			// 
			// label39
			// 
			this.label39.AutoSize = true;
			this.label39.Location = new System.Drawing.Point(189, 386);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(44, 13);
			this.label39.TabIndex = 58;
			this.label39.Text = "Box 91:";
			// 
			// txtBox87
			// 
			this.txtBox87.Location = new System.Drawing.Point(238, 331);
			this.txtBox87.Name = "txtBox87";
			this.txtBox87.Size = new System.Drawing.Size(128, 21);
			this.txtBox87.TabIndex = 55;
			this.txtBox87.Text = "0";
			// 
			// label38
			// 
			this.label38.AutoSize = true;
			this.label38.Location = new System.Drawing.Point(189, 334);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(44, 13);
			this.label38.TabIndex = 54;
			this.label38.Text = "Box 87:";
			// 
			// txtBox86
			// 
			this.txtBox86.Location = new System.Drawing.Point(238, 305);
			this.txtBox86.Name = "txtBox86";
			this.txtBox86.Size = new System.Drawing.Size(128, 21);
			this.txtBox86.TabIndex = 53;
			this.txtBox86.Text = "0";
			// 
			// label37
			// 
			this.label37.AutoSize = true;
			this.label37.Location = new System.Drawing.Point(189, 308);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(44, 13);
			this.label37.TabIndex = 52;
			this.label37.Text = "Box 86:";
			// 
			// txtBox84
			// 
			this.txtBox84.Location = new System.Drawing.Point(238, 253);
			this.txtBox84.Name = "txtBox84";
			this.txtBox84.Size = new System.Drawing.Size(128, 21);
			this.txtBox84.TabIndex = 49;
			this.txtBox84.Text = "0";
			// 
			// label36
			// 
			this.label36.AutoSize = true;
			this.label36.Location = new System.Drawing.Point(189, 256);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(44, 13);
			this.label36.TabIndex = 48;
			this.label36.Text = "Box 84:";
			// 
			// txtBox83
			// 
			this.txtBox83.Location = new System.Drawing.Point(238, 227);
			this.txtBox83.Name = "txtBox83";
			this.txtBox83.Size = new System.Drawing.Size(128, 21);
			this.txtBox83.TabIndex = 47;
			this.txtBox83.Text = "0";
			// 
			// label35
			// 
			this.label35.AutoSize = true;
			this.label35.Location = new System.Drawing.Point(189, 230);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(44, 13);
			this.label35.TabIndex = 46;
			this.label35.Text = "Box 83:";
			// 
			// txtBox82
			// 
			this.txtBox82.Location = new System.Drawing.Point(238, 201);
			this.txtBox82.Name = "txtBox82";
			this.txtBox82.Size = new System.Drawing.Size(128, 21);
			this.txtBox82.TabIndex = 45;
			this.txtBox82.Text = "0";
			// 
			// label34
			// 
			this.label34.AutoSize = true;
			this.label34.Location = new System.Drawing.Point(189, 204);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(44, 13);
			this.label34.TabIndex = 44;
			this.label34.Text = "Box 82:";
			// 
			// txtBox81
			// 
			this.txtBox81.Location = new System.Drawing.Point(238, 175);
			this.txtBox81.Name = "txtBox81";
			this.txtBox81.Size = new System.Drawing.Size(128, 21);
			this.txtBox81.TabIndex = 43;
			this.txtBox81.Text = "0";
			// 
			// label33
			// 
			this.label33.AutoSize = true;
			this.label33.Location = new System.Drawing.Point(189, 178);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(44, 13);
			this.label33.TabIndex = 42;
			this.label33.Text = "Box 81:";
			// 
			// txtBox72
			// 
			this.txtBox72.Location = new System.Drawing.Point(238, 149);
			this.txtBox72.Name = "txtBox72";
			this.txtBox72.Size = new System.Drawing.Size(128, 21);
			this.txtBox72.TabIndex = 41;
			this.txtBox72.Text = "0";
			// 
			// label32
			// 
			this.label32.AutoSize = true;
			this.label32.Location = new System.Drawing.Point(189, 152);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(44, 13);
			this.label32.TabIndex = 40;
			this.label32.Text = "Box 72:";
			// 
			// txtBox71
			// 
			this.txtBox71.Location = new System.Drawing.Point(238, 123);
			this.txtBox71.Name = "txtBox71";
			this.txtBox71.Size = new System.Drawing.Size(128, 21);
			this.txtBox71.TabIndex = 39;
			this.txtBox71.Text = "0";
			// 
			// label31
			// 
			this.label31.AutoSize = true;
			this.label31.Location = new System.Drawing.Point(189, 126);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(44, 13);
			this.label31.TabIndex = 38;
			this.label31.Text = "Box 71:";
			// 
			// txtBox64
			// 
			this.txtBox64.Location = new System.Drawing.Point(238, 97);
			this.txtBox64.Name = "txtBox64";
			this.txtBox64.Size = new System.Drawing.Size(128, 21);
			this.txtBox64.TabIndex = 37;
			this.txtBox64.Text = "0";
			// 
			// label30
			// 
			this.label30.AutoSize = true;
			this.label30.Location = new System.Drawing.Point(189, 100);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(44, 13);
			this.label30.TabIndex = 36;
			this.label30.Text = "Box 64:";
			// 
			// txtBox63
			// 
			this.txtBox63.Location = new System.Drawing.Point(238, 71);
			this.txtBox63.Name = "txtBox63";
			this.txtBox63.Size = new System.Drawing.Size(128, 21);
			this.txtBox63.TabIndex = 35;
			this.txtBox63.Text = "0";
			// 
			// label29
			// 
			this.label29.AutoSize = true;
			this.label29.Location = new System.Drawing.Point(189, 74);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(44, 13);
			this.label29.TabIndex = 34;
			this.label29.Text = "Box 63:";
			// 
			// txtBox62
			// 
			this.txtBox62.Location = new System.Drawing.Point(238, 45);
			this.txtBox62.Name = "txtBox62";
			this.txtBox62.Size = new System.Drawing.Size(128, 21);
			this.txtBox62.TabIndex = 33;
			this.txtBox62.Text = "0";
			// 
			// label28
			// 
			this.label28.AutoSize = true;
			this.label28.Location = new System.Drawing.Point(189, 48);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(44, 13);
			this.label28.TabIndex = 32;
			this.label28.Text = "Box 62:";
			// 
			// txtBox61
			// 
			this.txtBox61.Location = new System.Drawing.Point(238, 19);
			this.txtBox61.Name = "txtBox61";
			this.txtBox61.Size = new System.Drawing.Size(128, 21);
			this.txtBox61.TabIndex = 31;
			this.txtBox61.Text = "0";
			// 
			// label27
			// 
			this.label27.AutoSize = true;
			this.label27.Location = new System.Drawing.Point(189, 22);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(44, 13);
			this.label27.TabIndex = 30;
			this.label27.Text = "Box 61:";
			// 
			// txtBox85
			// 
			this.txtBox85.Location = new System.Drawing.Point(238, 279);
			this.txtBox85.Name = "txtBox85";
			this.txtBox85.Size = new System.Drawing.Size(128, 21);
			this.txtBox85.TabIndex = 51;
			this.txtBox85.Text = "0";
			// 
			// label26
			// 
			this.label26.AutoSize = true;
			this.label26.Location = new System.Drawing.Point(189, 282);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(44, 13);
			this.label26.TabIndex = 50;
			this.label26.Text = "Box 85:";
			// 
			// txtBox59
			// 
			this.txtBox59.Location = new System.Drawing.Point(55, 383);
			this.txtBox59.Name = "txtBox59";
			this.txtBox59.Size = new System.Drawing.Size(128, 21);
			this.txtBox59.TabIndex = 29;
			this.txtBox59.Text = "0";
			// 
			// label25
			// 
			this.label25.AutoSize = true;
			this.label25.Location = new System.Drawing.Point(6, 386);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(44, 13);
			this.label25.TabIndex = 28;
			this.label25.Text = "Box 59:";
			// 
			// txtBox57
			// 
			this.txtBox57.Location = new System.Drawing.Point(55, 357);
			this.txtBox57.Name = "txtBox57";
			this.txtBox57.Size = new System.Drawing.Size(128, 21);
			this.txtBox57.TabIndex = 27;
			this.txtBox57.Text = "0";
			// 
			// label24
			// 
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(6, 360);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(44, 13);
			this.label24.TabIndex = 26;
			this.label24.Text = "Box 57:";
			// 
			// txtBox56
			// 
			this.txtBox56.Location = new System.Drawing.Point(55, 331);
			this.txtBox56.Name = "txtBox56";
			this.txtBox56.Size = new System.Drawing.Size(128, 21);
			this.txtBox56.TabIndex = 25;
			this.txtBox56.Text = "0";
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(6, 334);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(44, 13);
			this.label23.TabIndex = 24;
			this.label23.Text = "Box 56:";
			// 
			// txtBox55
			// 
			this.txtBox55.Location = new System.Drawing.Point(55, 305);
			this.txtBox55.Name = "txtBox55";
			this.txtBox55.Size = new System.Drawing.Size(128, 21);
			this.txtBox55.TabIndex = 23;
			this.txtBox55.Text = "0";
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(6, 308);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(44, 13);
			this.label22.TabIndex = 22;
			this.label22.Text = "Box 55:";
			// 
			// txtBox54
			// 
			this.txtBox54.Location = new System.Drawing.Point(55, 279);
			this.txtBox54.Name = "txtBox54";
			this.txtBox54.Size = new System.Drawing.Size(128, 21);
			this.txtBox54.TabIndex = 21;
			this.txtBox54.Text = "0";
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(6, 282);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(44, 13);
			this.label21.TabIndex = 20;
			this.label21.Text = "Box 54:";
			// 
			// txtBox49
			// 
			this.txtBox49.Location = new System.Drawing.Point(55, 253);
			this.txtBox49.Name = "txtBox49";
			this.txtBox49.Size = new System.Drawing.Size(128, 21);
			this.txtBox49.TabIndex = 19;
			this.txtBox49.Text = "0";
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(6, 256);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(44, 13);
			this.label20.TabIndex = 18;
			this.label20.Text = "Box 49:";
			// 
			// txtBox48
			// 
			this.txtBox48.Location = new System.Drawing.Point(55, 227);
			this.txtBox48.Name = "txtBox48";
			this.txtBox48.Size = new System.Drawing.Size(128, 21);
			this.txtBox48.TabIndex = 17;
			this.txtBox48.Text = "0";
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(6, 230);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(44, 13);
			this.label19.TabIndex = 16;
			this.label19.Text = "Box 48:";
			// 
			// txtBox47
			// 
			this.txtBox47.Location = new System.Drawing.Point(55, 201);
			this.txtBox47.Name = "txtBox47";
			this.txtBox47.Size = new System.Drawing.Size(128, 21);
			this.txtBox47.TabIndex = 15;
			this.txtBox47.Text = "0";
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(6, 204);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(44, 13);
			this.label18.TabIndex = 14;
			this.label18.Text = "Box 47:";
			// 
			// txtBox46
			// 
			this.txtBox46.Location = new System.Drawing.Point(55, 175);
			this.txtBox46.Name = "txtBox46";
			this.txtBox46.Size = new System.Drawing.Size(128, 21);
			this.txtBox46.TabIndex = 13;
			this.txtBox46.Text = "0";
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(6, 178);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(44, 13);
			this.label17.TabIndex = 12;
			this.label17.Text = "Box 46:";
			// 
			// txtBox45
			// 
			this.txtBox45.Location = new System.Drawing.Point(55, 149);
			this.txtBox45.Name = "txtBox45";
			this.txtBox45.Size = new System.Drawing.Size(128, 21);
			this.txtBox45.TabIndex = 11;
			this.txtBox45.Text = "0";
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(6, 152);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(44, 13);
			this.label16.TabIndex = 10;
			this.label16.Text = "Box 45:";
			// 
			// txtBox03
			// 
			this.txtBox03.Location = new System.Drawing.Point(55, 97);
			this.txtBox03.Name = "txtBox03";
			this.txtBox03.Size = new System.Drawing.Size(128, 21);
			this.txtBox03.TabIndex = 7;
			this.txtBox03.Text = "0";
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(6, 100);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(44, 13);
			this.label15.TabIndex = 6;
			this.label15.Text = "Box 03:";
			// 
			// txtBox02
			// 
			this.txtBox02.Location = new System.Drawing.Point(55, 71);
			this.txtBox02.Name = "txtBox02";
			this.txtBox02.Size = new System.Drawing.Size(128, 21);
			this.txtBox02.TabIndex = 5;
			this.txtBox02.Text = "0";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(6, 74);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(44, 13);
			this.label14.TabIndex = 4;
			this.label14.Text = "Box 02:";
			// 
			// txtBox01
			// 
			this.txtBox01.Location = new System.Drawing.Point(55, 45);
			this.txtBox01.Name = "txtBox01";
			this.txtBox01.Size = new System.Drawing.Size(128, 21);
			this.txtBox01.TabIndex = 3;
			this.txtBox01.Text = "0";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(6, 48);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(44, 13);
			this.label13.TabIndex = 2;
			this.label13.Text = "Box 01:";
			// 
			// txtBox00
			// 
			this.txtBox00.Location = new System.Drawing.Point(55, 19);
			this.txtBox00.Name = "txtBox00";
			this.txtBox00.Size = new System.Drawing.Size(128, 21);
			this.txtBox00.TabIndex = 1;
			this.txtBox00.Text = "0";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(6, 22);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(44, 13);
			this.label12.TabIndex = 0;
			this.label12.Text = "Box 00:";
			// 
			// txtXmlFileName
			// 
			this.txtXmlFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtXmlFileName.Location = new System.Drawing.Point(72, 45);
			this.txtXmlFileName.Name = "txtXmlFileName";
			this.txtXmlFileName.Size = new System.Drawing.Size(578, 21);
			this.txtXmlFileName.TabIndex = 3;
			this.txtXmlFileName.Text = "Databasenaam - 12.xml";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(8, 45);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(56, 14);
			this.label11.TabIndex = 2;
			this.label11.Text = "FileName:";
			// 
			// txtXmlPath
			// 
			this.txtXmlPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtXmlPath.Location = new System.Drawing.Point(72, 22);
			this.txtXmlPath.Name = "txtXmlPath";
			this.txtXmlPath.Size = new System.Drawing.Size(578, 21);
			this.txtXmlPath.TabIndex = 1;
			this.txtXmlPath.Text = "C:\\test";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 22);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(56, 15);
			this.label10.TabIndex = 0;
			this.label10.Text = "Location:";
			// 
			// btnDeclarations
			// 
			this.btnDeclarations.Location = new System.Drawing.Point(12, 507);
			this.btnDeclarations.Name = "btnDeclarations";
			this.btnDeclarations.Size = new System.Drawing.Size(75, 22);
			this.btnDeclarations.TabIndex = 12;
			this.btnDeclarations.Text = "Declarations";
			this.btnDeclarations.Click += new System.EventHandler(this.btnDeclarations_Click);
			// 
			// boxXmlLocations
			// 
			this.boxXmlLocations.Controls.Add(this.txtXmlFileName);
			this.boxXmlLocations.Controls.Add(this.label11);
			this.boxXmlLocations.Controls.Add(this.txtXmlPath);
			this.boxXmlLocations.Controls.Add(this.label10);
			this.boxXmlLocations.Location = new System.Drawing.Point(12, 427);
			this.boxXmlLocations.Name = "boxXmlLocations";
			this.boxXmlLocations.Size = new System.Drawing.Size(658, 74);
			this.boxXmlLocations.TabIndex = 11;
			this.boxXmlLocations.TabStop = false;
			this.boxXmlLocations.Text = " Location BTW-XML files";
			// 
			// chkAskRefund
			// 
			this.chkAskRefund.Location = new System.Drawing.Point(16, 22);
			this.chkAskRefund.Name = "chkAskRefund";
			this.chkAskRefund.Size = new System.Drawing.Size(120, 23);
			this.chkAskRefund.TabIndex = 0;
			this.chkAskRefund.Text = "Ask refund";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(38, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Name:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(6, 100);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(55, 13);
			this.label4.TabIndex = 6;
			this.label4.Text = "Postcode:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 74);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(50, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "Address:";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(6, 126);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(30, 13);
			this.label5.TabIndex = 8;
			this.label5.Text = "City:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(70, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "VAT Number:";
			// 
			// txtVatNumber
			// 
			this.txtVatNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtVatNumber.Location = new System.Drawing.Point(83, 19);
			this.txtVatNumber.Name = "txtVatNumber";
			this.txtVatNumber.Size = new System.Drawing.Size(191, 21);
			this.txtVatNumber.TabIndex = 1;
			this.txtVatNumber.Text = "0123456789";
			// 
			// boxAsk
			// 
			this.boxAsk.Controls.Add(this.chkAskPaymentForms);
			this.boxAsk.Controls.Add(this.chkAskRefund);
			this.boxAsk.Location = new System.Drawing.Point(12, 352);
			this.boxAsk.Name = "boxAsk";
			this.boxAsk.Size = new System.Drawing.Size(280, 69);
			this.boxAsk.TabIndex = 9;
			this.boxAsk.TabStop = false;
			this.boxAsk.Text = "Ask documents";
			// 
			// chkAskPaymentForms
			// 
			this.chkAskPaymentForms.Location = new System.Drawing.Point(16, 45);
			this.chkAskPaymentForms.Name = "chkAskPaymentForms";
			this.chkAskPaymentForms.Size = new System.Drawing.Size(120, 22);
			this.chkAskPaymentForms.TabIndex = 1;
			this.chkAskPaymentForms.Text = "Ask payment forms";
			// 
			// chkQuarterDeclaration
			// 
			this.chkQuarterDeclaration.Location = new System.Drawing.Point(112, 11);
			this.chkQuarterDeclaration.Name = "chkQuarterDeclaration";
			this.chkQuarterDeclaration.Size = new System.Drawing.Size(120, 23);
			this.chkQuarterDeclaration.TabIndex = 0;
			this.chkQuarterDeclaration.Text = "Quarter declaration";
			this.chkQuarterDeclaration.CheckedChanged += new System.EventHandler(this.chkQuarterDeclaration_CheckedChanged);
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(8, 89);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(33, 13);
			this.label9.TabIndex = 5;
			this.label9.Text = "Year:";
			// 
			// txtQuarterNumber
			// 
			this.txtQuarterNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtQuarterNumber.Enabled = false;
			this.txtQuarterNumber.Location = new System.Drawing.Point(112, 36);
			this.txtQuarterNumber.Name = "txtQuarterNumber";
			this.txtQuarterNumber.Size = new System.Drawing.Size(160, 21);
			this.txtQuarterNumber.TabIndex = 2;
			this.txtQuarterNumber.Text = "4";
			// 
			// txtName
			// 
			this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtName.Location = new System.Drawing.Point(83, 45);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(191, 21);
			this.txtName.TabIndex = 3;
			this.txtName.Text = "Sample Company";
			// 
			// txtAddress
			// 
			this.txtAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtAddress.Location = new System.Drawing.Point(83, 71);
			this.txtAddress.Name = "txtAddress";
			this.txtAddress.Size = new System.Drawing.Size(191, 21);
			this.txtAddress.TabIndex = 5;
			this.txtAddress.Text = "Example Street 1 ";
			// 
			// txtPostcode
			// 
			this.txtPostcode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtPostcode.Location = new System.Drawing.Point(83, 97);
			this.txtPostcode.Name = "txtPostcode";
			this.txtPostcode.Size = new System.Drawing.Size(191, 21);
			this.txtPostcode.TabIndex = 7;
			this.txtPostcode.Text = "1234";
			// 
			// txtYear
			// 
			this.txtYear.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtYear.Location = new System.Drawing.Point(112, 86);
			this.txtYear.Name = "txtYear";
			this.txtYear.Size = new System.Drawing.Size(160, 21);
			this.txtYear.TabIndex = 6;
			this.txtYear.Text = "2009";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(6, 39);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(88, 13);
			this.label8.TabIndex = 1;
			this.label8.Text = "Quarter number:";
			// 
			// txtMonthNumber
			// 
			this.txtMonthNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtMonthNumber.Location = new System.Drawing.Point(112, 61);
			this.txtMonthNumber.Name = "txtMonthNumber";
			this.txtMonthNumber.Size = new System.Drawing.Size(160, 21);
			this.txtMonthNumber.TabIndex = 4;
			this.txtMonthNumber.Text = "12";
			// 
			// txtCity
			// 
			this.txtCity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtCity.Location = new System.Drawing.Point(83, 123);
			this.txtCity.Name = "txtCity";
			this.txtCity.Size = new System.Drawing.Size(191, 21);
			this.txtCity.TabIndex = 9;
			this.txtCity.Text = "Sample City";
			// 
			// txtSendingRef
			// 
			this.txtSendingRef.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtSendingRef.Location = new System.Drawing.Point(83, 177);
			this.txtSendingRef.Name = "txtSendingRef";
			this.txtSendingRef.Size = new System.Drawing.Size(191, 21);
			this.txtSendingRef.TabIndex = 11;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(6, 64);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(80, 13);
			this.label7.TabIndex = 3;
			this.label7.Text = "Month number:";
			// 
			// boxPeriod
			// 
			this.boxPeriod.Controls.Add(this.label7);
			this.boxPeriod.Controls.Add(this.txtMonthNumber);
			this.boxPeriod.Controls.Add(this.label8);
			this.boxPeriod.Controls.Add(this.txtYear);
			this.boxPeriod.Controls.Add(this.txtQuarterNumber);
			this.boxPeriod.Controls.Add(this.label9);
			this.boxPeriod.Controls.Add(this.chkQuarterDeclaration);
			this.boxPeriod.Location = new System.Drawing.Point(12, 225);
			this.boxPeriod.Name = "boxPeriod";
			this.boxPeriod.Size = new System.Drawing.Size(280, 121);
			this.boxPeriod.TabIndex = 8;
			this.boxPeriod.TabStop = false;
			this.boxPeriod.Text = " Period  ";
			// 
			// boxDeclarer
			// 
			this.boxDeclarer.Controls.Add(this.label42);
			this.boxDeclarer.Controls.Add(this.txtCountry);
			this.boxDeclarer.Controls.Add(this.label6);
			this.boxDeclarer.Controls.Add(this.label2);
			this.boxDeclarer.Controls.Add(this.txtName);
			this.boxDeclarer.Controls.Add(this.label1);
			this.boxDeclarer.Controls.Add(this.txtSendingRef);
			this.boxDeclarer.Controls.Add(this.label5);
			this.boxDeclarer.Controls.Add(this.txtCity);
			this.boxDeclarer.Controls.Add(this.txtAddress);
			this.boxDeclarer.Controls.Add(this.label4);
			this.boxDeclarer.Controls.Add(this.txtPostcode);
			this.boxDeclarer.Controls.Add(this.txtVatNumber);
			this.boxDeclarer.Controls.Add(this.label3);
			this.boxDeclarer.Location = new System.Drawing.Point(12, 12);
			this.boxDeclarer.Name = "boxDeclarer";
			this.boxDeclarer.Size = new System.Drawing.Size(280, 207);
			this.boxDeclarer.TabIndex = 7;
			this.boxDeclarer.TabStop = false;
			this.boxDeclarer.Text = " Declarer  ";
			// 
			// label42
			// 
			this.label42.AutoSize = true;
			this.label42.Location = new System.Drawing.Point(6, 152);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(50, 13);
			this.label42.TabIndex = 13;
			this.label42.Text = "Country:";
			// 
			// txtCountry
			// 
			this.txtCountry.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtCountry.Location = new System.Drawing.Point(83, 150);
			this.txtCountry.MaxLength = 2;
			this.txtCountry.Name = "txtCountry";
			this.txtCountry.Size = new System.Drawing.Size(191, 21);
			this.txtCountry.TabIndex = 12;
			this.txtCountry.Text = "BE";
			// 
			// btnExport
			// 
			this.btnExport.Location = new System.Drawing.Point(595, 507);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(75, 22);
			this.btnExport.TabIndex = 13;
			this.btnExport.Text = "Export";
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// defaultLookAndFeel
			// 
			this.defaultLookAndFeel.LookAndFeel.SkinName = "Caramel";
			// 
			// InterVatTool
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(682, 541);
			this.Controls.Add(this.boxBoxes);
			this.Controls.Add(this.btnDeclarations);
			this.Controls.Add(this.boxXmlLocations);
			this.Controls.Add(this.boxAsk);
			this.Controls.Add(this.boxPeriod);
			this.Controls.Add(this.boxDeclarer);
			this.Controls.Add(this.btnExport);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "InterVatTool";
			this.Text = "InterVat II Tool";
			this.boxBoxes.ResumeLayout(false);
			this.boxBoxes.PerformLayout();
			this.boxXmlLocations.ResumeLayout(false);
			this.boxXmlLocations.PerformLayout();
			this.boxAsk.ResumeLayout(false);
			this.boxPeriod.ResumeLayout(false);
			this.boxPeriod.PerformLayout();
			this.boxDeclarer.ResumeLayout(false);
			this.boxDeclarer.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
