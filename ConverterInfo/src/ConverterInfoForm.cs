/*
 * Dialog that reports the file version of eight converter executables. InitializeComponent builds
 * one row per converter (icon, name, a "File version:" caption and a value label preset to "?").
 * The Load event then calls LoadFileVersions, which passes each relative path to GetFileVersion
 * and writes the result into that row's value label. Files that are absent keep the "?" text. The
 * OK button only closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace ConverterInfo
{
	/// <summary>
	/// Shows the file versions of the installed converters.
	/// </summary>
	public class ConverterInfoForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Each converter has four controls: a name label, an icon, a fixed "File version:" caption
		/// and a version label. Only the version labels change after construction.
		/// </summary>
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label lblSEPAConverter;
		private System.Windows.Forms.PictureBox picSEPAConverter;
		private System.Windows.Forms.Label lblSEPAConverterFileVersion;
		private System.Windows.Forms.Label lblSEPAConverterVersion;
		private System.Windows.Forms.Label lblSEPAConvGen1Version;
		private System.Windows.Forms.Label lblSEPAConvGen1FileVersion;
		private System.Windows.Forms.PictureBox picSEPAConvGen1;
		private System.Windows.Forms.Label lblSEPAConvGen1;
		private System.Windows.Forms.Label lblSEPAConvGen2Version;
		private System.Windows.Forms.Label lblSEPAConvGen2FileVersion;
		private System.Windows.Forms.PictureBox picSEPAConvGen2;
		private System.Windows.Forms.Label lblSEPAConvGen2;
		private System.Windows.Forms.Label lblSEPAConvSDDVersion;
		private System.Windows.Forms.Label lblSEPAConvSDDFileVersion;
		private System.Windows.Forms.PictureBox picSEPAConvSDD;
		private System.Windows.Forms.Label lblSEPAConvSDD;
		private System.Windows.Forms.Label lblBelcotaxVersion;
		private System.Windows.Forms.Label lblBelcotaxFileVersion;
		private System.Windows.Forms.PictureBox picBelcotax;
		private System.Windows.Forms.Label lblBelcotax;
		private System.Windows.Forms.Label lblVatIntraVersion;
		private System.Windows.Forms.Label lblVatIntraFileVersion;
		private System.Windows.Forms.PictureBox picVatIntra;
		private System.Windows.Forms.Label lblVatIntra;
		private System.Windows.Forms.Label lblVatListVersion;
		private System.Windows.Forms.Label lblVatListFileVersion;
		private System.Windows.Forms.PictureBox picVatList;
		private System.Windows.Forms.Label lblVatList;
		private System.Windows.Forms.Label lblInterVatVersion;
		private System.Windows.Forms.Label lblInterVatFileVersion;
		private System.Windows.Forms.PictureBox picInterVat;
		private System.Windows.Forms.Label lblInterVat;

		public ConverterInfoForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region "Loading"
		
		/// <summary>
		/// Load the file properties
		/// </summary>
		private void LoadFileVersions()
		{
			// The paths are relative, so they resolve against the process's current directory
			// rather than the folder of this executable. Starting the program from another
			// directory makes every row show "?".
			string strPath = string.Empty;
			
			strPath = ".\\SEPA\\SEPAConverter.exe";
			lblSEPAConverterVersion.Text = GetFileVersion(strPath);
			strPath = ".\\SEPA\\SEPAConvGen1.exe";
			lblSEPAConvGen1Version.Text = GetFileVersion(strPath);
			strPath = ".\\SEPA\\SEPAConvGen2.exe";
			lblSEPAConvGen2Version.Text = GetFileVersion(strPath);
			strPath = ".\\SEPA\\SEPAConvSDD.exe";
			lblSEPAConvSDDVersion.Text = GetFileVersion(strPath);
			
			strPath = ".\\Belcotax\\Belcotax.exe";
			lblBelcotaxVersion.Text = GetFileVersion(strPath);
			
			strPath = ".\\VAT\\VatIntra.exe";
			lblVatIntraVersion.Text = GetFileVersion(strPath);
			strPath = ".\\VAT\\VatList.exe";
			lblVatListVersion.Text = GetFileVersion(strPath);
			// The InterVat row is filled from VatDeclaration.exe.
			strPath = ".\\VAT\\VatDeclaration.exe";
			lblInterVatVersion.Text = GetFileVersion(strPath);
		}
		
		/// <summary>
		/// Get an exe file version
		/// </summary>
		/// <param name="fileLocation">exe file location</param>
		/// <returns></returns>
		private string GetFileVersion(string fileLocation)
		{
			// "?" matches the designer's initial label text, so a missing file looks the same as
			// the form did before loading.
			string strVersion = "?";
			if (File.Exists(fileLocation))
			{
				// FileVersion is the version string from the file's version resource and can be
				// null when the file has none.
				FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(fileLocation);
				strVersion = myFileVersionInfo.FileVersion;
			}
			return strVersion;
		}
				
		private void ConverterInfoForm_Load(object sender, System.EventArgs e)
		{
			// Runs after InitializeComponent has created the labels, so they exist when their Text
			// is set.
			LoadFileVersions();
			
		}
		#endregion
		
		#region "OK"
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		
		#endregion
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container is disposed only on an explicit Dispose, not on the
			// finalizer path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConverterInfoForm));
			this.btnOK = new System.Windows.Forms.Button();
			this.lblSEPAConverter = new System.Windows.Forms.Label();
			this.lblSEPAConverterFileVersion = new System.Windows.Forms.Label();
			this.lblSEPAConverterVersion = new System.Windows.Forms.Label();
			this.lblSEPAConvGen1Version = new System.Windows.Forms.Label();
			this.lblSEPAConvGen1FileVersion = new System.Windows.Forms.Label();
			this.lblSEPAConvGen1 = new System.Windows.Forms.Label();
			this.lblSEPAConvGen2Version = new System.Windows.Forms.Label();
			this.lblSEPAConvGen2FileVersion = new System.Windows.Forms.Label();
			this.lblSEPAConvGen2 = new System.Windows.Forms.Label();
			this.lblSEPAConvSDDVersion = new System.Windows.Forms.Label();
			this.lblSEPAConvSDDFileVersion = new System.Windows.Forms.Label();
			this.lblSEPAConvSDD = new System.Windows.Forms.Label();
			this.lblBelcotaxVersion = new System.Windows.Forms.Label();
			this.lblBelcotaxFileVersion = new System.Windows.Forms.Label();
			this.lblBelcotax = new System.Windows.Forms.Label();
			this.lblVatIntraVersion = new System.Windows.Forms.Label();
			this.lblVatIntraFileVersion = new System.Windows.Forms.Label();
			this.lblVatIntra = new System.Windows.Forms.Label();
			this.lblVatListVersion = new System.Windows.Forms.Label();
			this.lblVatListFileVersion = new System.Windows.Forms.Label();
			this.lblVatList = new System.Windows.Forms.Label();
			this.lblInterVatVersion = new System.Windows.Forms.Label();
			this.lblInterVatFileVersion = new System.Windows.Forms.Label();
			this.lblInterVat = new System.Windows.Forms.Label();
			this.picInterVat = new System.Windows.Forms.PictureBox();
			this.picVatList = new System.Windows.Forms.PictureBox();
			this.picVatIntra = new System.Windows.Forms.PictureBox();
			this.picBelcotax = new System.Windows.Forms.PictureBox();
			this.picSEPAConvSDD = new System.Windows.Forms.PictureBox();
			this.picSEPAConvGen2 = new System.Windows.Forms.PictureBox();
			this.picSEPAConvGen1 = new System.Windows.Forms.PictureBox();
			this.picSEPAConverter = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.picInterVat)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picVatList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picVatIntra)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picBelcotax)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picSEPAConvSDD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picSEPAConvGen2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picSEPAConvGen1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picSEPAConverter)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Location = new System.Drawing.Point(227, 194);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// lblSEPAConverter
			// 
			this.lblSEPAConverter.AutoSize = true;
			this.lblSEPAConverter.Location = new System.Drawing.Point(34, 15);
			this.lblSEPAConverter.Name = "lblSEPAConverter";
			this.lblSEPAConverter.Size = new System.Drawing.Size(81, 13);
			this.lblSEPAConverter.TabIndex = 2;
			this.lblSEPAConverter.Text = "SEPAConverter";
			// 
			// lblSEPAConverterFileVersion
			// 
			this.lblSEPAConverterFileVersion.AutoSize = true;
			this.lblSEPAConverterFileVersion.Location = new System.Drawing.Point(161, 15);
			this.lblSEPAConverterFileVersion.Name = "lblSEPAConverterFileVersion";
			this.lblSEPAConverterFileVersion.Size = new System.Drawing.Size(63, 13);
			this.lblSEPAConverterFileVersion.TabIndex = 4;
			this.lblSEPAConverterFileVersion.Text = "File version:";
			// 
			// lblSEPAConverterVersion
			// 
			this.lblSEPAConverterVersion.AutoSize = true;
			this.lblSEPAConverterVersion.Location = new System.Drawing.Point(230, 15);
			this.lblSEPAConverterVersion.Name = "lblSEPAConverterVersion";
			this.lblSEPAConverterVersion.Size = new System.Drawing.Size(13, 13);
			this.lblSEPAConverterVersion.TabIndex = 5;
			this.lblSEPAConverterVersion.Text = "?";
			// 
			// lblSEPAConvGen1Version
			// 
			this.lblSEPAConvGen1Version.AutoSize = true;
			this.lblSEPAConvGen1Version.Location = new System.Drawing.Point(230, 37);
			this.lblSEPAConvGen1Version.Name = "lblSEPAConvGen1Version";
			this.lblSEPAConvGen1Version.Size = new System.Drawing.Size(13, 13);
			this.lblSEPAConvGen1Version.TabIndex = 9;
			this.lblSEPAConvGen1Version.Text = "?";
			// 
			// lblSEPAConvGen1FileVersion
			// 
			this.lblSEPAConvGen1FileVersion.AutoSize = true;
			this.lblSEPAConvGen1FileVersion.Location = new System.Drawing.Point(161, 37);
			this.lblSEPAConvGen1FileVersion.Name = "lblSEPAConvGen1FileVersion";
			this.lblSEPAConvGen1FileVersion.Size = new System.Drawing.Size(63, 13);
			this.lblSEPAConvGen1FileVersion.TabIndex = 8;
			this.lblSEPAConvGen1FileVersion.Text = "File version:";
			// 
			// lblSEPAConvGen1
			// 
			this.lblSEPAConvGen1.AutoSize = true;
			this.lblSEPAConvGen1.Location = new System.Drawing.Point(34, 37);
			this.lblSEPAConvGen1.Name = "lblSEPAConvGen1";
			this.lblSEPAConvGen1.Size = new System.Drawing.Size(86, 13);
			this.lblSEPAConvGen1.TabIndex = 6;
			this.lblSEPAConvGen1.Text = "SEPAConvGen1";
			// 
			// lblSEPAConvGen2Version
			// 
			this.lblSEPAConvGen2Version.AutoSize = true;
			this.lblSEPAConvGen2Version.Location = new System.Drawing.Point(230, 59);
			this.lblSEPAConvGen2Version.Name = "lblSEPAConvGen2Version";
			this.lblSEPAConvGen2Version.Size = new System.Drawing.Size(13, 13);
			this.lblSEPAConvGen2Version.TabIndex = 13;
			this.lblSEPAConvGen2Version.Text = "?";
			// 
			// lblSEPAConvGen2FileVersion
			// 
			this.lblSEPAConvGen2FileVersion.AutoSize = true;
			this.lblSEPAConvGen2FileVersion.Location = new System.Drawing.Point(161, 59);
			this.lblSEPAConvGen2FileVersion.Name = "lblSEPAConvGen2FileVersion";
			this.lblSEPAConvGen2FileVersion.Size = new System.Drawing.Size(63, 13);
			this.lblSEPAConvGen2FileVersion.TabIndex = 12;
			this.lblSEPAConvGen2FileVersion.Text = "File version:";
			// 
			// lblSEPAConvGen2
			// 
			this.lblSEPAConvGen2.AutoSize = true;
			this.lblSEPAConvGen2.Location = new System.Drawing.Point(34, 59);
			this.lblSEPAConvGen2.Name = "lblSEPAConvGen2";
			this.lblSEPAConvGen2.Size = new System.Drawing.Size(86, 13);
			this.lblSEPAConvGen2.TabIndex = 10;
			this.lblSEPAConvGen2.Text = "SEPAConvGen2";
			// 
			// lblSEPAConvSDDVersion
			// 
			this.lblSEPAConvSDDVersion.AutoSize = true;
			this.lblSEPAConvSDDVersion.Location = new System.Drawing.Point(230, 81);
			this.lblSEPAConvSDDVersion.Name = "lblSEPAConvSDDVersion";
			this.lblSEPAConvSDDVersion.Size = new System.Drawing.Size(13, 13);
			this.lblSEPAConvSDDVersion.TabIndex = 17;
			this.lblSEPAConvSDDVersion.Text = "?";
			// 
			// lblSEPAConvSDDFileVersion
			// 
			this.lblSEPAConvSDDFileVersion.AutoSize = true;
			this.lblSEPAConvSDDFileVersion.Location = new System.Drawing.Point(161, 81);
			this.lblSEPAConvSDDFileVersion.Name = "lblSEPAConvSDDFileVersion";
			this.lblSEPAConvSDDFileVersion.Size = new System.Drawing.Size(63, 13);
			this.lblSEPAConvSDDFileVersion.TabIndex = 16;
			this.lblSEPAConvSDDFileVersion.Text = "File version:";
			// 
			// lblSEPAConvSDD
			// 
			this.lblSEPAConvSDD.AutoSize = true;
			this.lblSEPAConvSDD.Location = new System.Drawing.Point(34, 81);
			this.lblSEPAConvSDD.Name = "lblSEPAConvSDD";
			this.lblSEPAConvSDD.Size = new System.Drawing.Size(83, 13);
			this.lblSEPAConvSDD.TabIndex = 14;
			this.lblSEPAConvSDD.Text = "SEPAConvSDD";
			// 
			// lblBelcotaxVersion
			// 
			this.lblBelcotaxVersion.AutoSize = true;
			this.lblBelcotaxVersion.Location = new System.Drawing.Point(230, 103);
			this.lblBelcotaxVersion.Name = "lblBelcotaxVersion";
			this.lblBelcotaxVersion.Size = new System.Drawing.Size(13, 13);
			this.lblBelcotaxVersion.TabIndex = 21;
			this.lblBelcotaxVersion.Text = "?";
			// 
			// lblBelcotaxFileVersion
			// 
			this.lblBelcotaxFileVersion.AutoSize = true;
			this.lblBelcotaxFileVersion.Location = new System.Drawing.Point(161, 103);
			this.lblBelcotaxFileVersion.Name = "lblBelcotaxFileVersion";
			this.lblBelcotaxFileVersion.Size = new System.Drawing.Size(63, 13);
			this.lblBelcotaxFileVersion.TabIndex = 20;
			this.lblBelcotaxFileVersion.Text = "File version:";
			// 
			// lblBelcotax
			// 
			this.lblBelcotax.AutoSize = true;
			this.lblBelcotax.Location = new System.Drawing.Point(34, 103);
			this.lblBelcotax.Name = "lblBelcotax";
			this.lblBelcotax.Size = new System.Drawing.Size(48, 13);
			this.lblBelcotax.TabIndex = 18;
			this.lblBelcotax.Text = "Belcotax";
			// 
			// lblVatIntraVersion
			// 
			this.lblVatIntraVersion.AutoSize = true;
			this.lblVatIntraVersion.Location = new System.Drawing.Point(230, 125);
			this.lblVatIntraVersion.Name = "lblVatIntraVersion";
			this.lblVatIntraVersion.Size = new System.Drawing.Size(13, 13);
			this.lblVatIntraVersion.TabIndex = 25;
			this.lblVatIntraVersion.Text = "?";
			// 
			// lblVatIntraFileVersion
			// 
			this.lblVatIntraFileVersion.AutoSize = true;
			this.lblVatIntraFileVersion.Location = new System.Drawing.Point(161, 125);
			this.lblVatIntraFileVersion.Name = "lblVatIntraFileVersion";
			this.lblVatIntraFileVersion.Size = new System.Drawing.Size(63, 13);
			this.lblVatIntraFileVersion.TabIndex = 24;
			this.lblVatIntraFileVersion.Text = "File version:";
			// 
			// lblVatIntra
			// 
			this.lblVatIntra.AutoSize = true;
			this.lblVatIntra.Location = new System.Drawing.Point(34, 125);
			this.lblVatIntra.Name = "lblVatIntra";
			this.lblVatIntra.Size = new System.Drawing.Size(44, 13);
			this.lblVatIntra.TabIndex = 22;
			this.lblVatIntra.Text = "VatIntra";
			// 
			// lblVatListVersion
			// 
			this.lblVatListVersion.AutoSize = true;
			this.lblVatListVersion.Location = new System.Drawing.Point(230, 147);
			this.lblVatListVersion.Name = "lblVatListVersion";
			this.lblVatListVersion.Size = new System.Drawing.Size(13, 13);
			this.lblVatListVersion.TabIndex = 29;
			this.lblVatListVersion.Text = "?";
			// 
			// lblVatListFileVersion
			// 
			this.lblVatListFileVersion.AutoSize = true;
			this.lblVatListFileVersion.Location = new System.Drawing.Point(161, 147);
			this.lblVatListFileVersion.Name = "lblVatListFileVersion";
			this.lblVatListFileVersion.Size = new System.Drawing.Size(63, 13);
			this.lblVatListFileVersion.TabIndex = 28;
			this.lblVatListFileVersion.Text = "File version:";
			// 
			// lblVatList
			// 
			this.lblVatList.AutoSize = true;
			this.lblVatList.Location = new System.Drawing.Point(34, 147);
			this.lblVatList.Name = "lblVatList";
			this.lblVatList.Size = new System.Drawing.Size(39, 13);
			this.lblVatList.TabIndex = 26;
			this.lblVatList.Text = "VatList";
			// 
			// lblInterVatVersion
			// 
			this.lblInterVatVersion.AutoSize = true;
			this.lblInterVatVersion.Location = new System.Drawing.Point(230, 169);
			this.lblInterVatVersion.Name = "lblInterVatVersion";
			this.lblInterVatVersion.Size = new System.Drawing.Size(13, 13);
			this.lblInterVatVersion.TabIndex = 33;
			this.lblInterVatVersion.Text = "?";
			// 
			// lblInterVatFileVersion
			// 
			this.lblInterVatFileVersion.AutoSize = true;
			this.lblInterVatFileVersion.Location = new System.Drawing.Point(161, 169);
			this.lblInterVatFileVersion.Name = "lblInterVatFileVersion";
			this.lblInterVatFileVersion.Size = new System.Drawing.Size(63, 13);
			this.lblInterVatFileVersion.TabIndex = 32;
			this.lblInterVatFileVersion.Text = "File version:";
			// 
			// lblInterVat
			// 
			this.lblInterVat.AutoSize = true;
			this.lblInterVat.Location = new System.Drawing.Point(34, 169);
			this.lblInterVat.Name = "lblInterVat";
			this.lblInterVat.Size = new System.Drawing.Size(44, 13);
			this.lblInterVat.TabIndex = 30;
			this.lblInterVat.Text = "InterVat";
			// 
			// picInterVat
			// 
			this.picInterVat.Image = global::ConverterInfo.Properties.Resources.book_blue;
			this.picInterVat.Location = new System.Drawing.Point(12, 166);
			this.picInterVat.Name = "picInterVat";
			this.picInterVat.Size = new System.Drawing.Size(16, 16);
			this.picInterVat.TabIndex = 31;
			this.picInterVat.TabStop = false;
			// 
			// picVatList
			// 
			this.picVatList.Image = global::ConverterInfo.Properties.Resources.book_yellow;
			this.picVatList.Location = new System.Drawing.Point(12, 144);
			this.picVatList.Name = "picVatList";
			this.picVatList.Size = new System.Drawing.Size(16, 16);
			this.picVatList.TabIndex = 27;
			this.picVatList.TabStop = false;
			// 
			// picVatIntra
			// 
			this.picVatIntra.Image = global::ConverterInfo.Properties.Resources.book_yellow;
			this.picVatIntra.Location = new System.Drawing.Point(12, 122);
			this.picVatIntra.Name = "picVatIntra";
			this.picVatIntra.Size = new System.Drawing.Size(16, 16);
			this.picVatIntra.TabIndex = 23;
			this.picVatIntra.TabStop = false;
			// 
			// picBelcotax
			// 
			this.picBelcotax.Image = global::ConverterInfo.Properties.Resources.books;
			this.picBelcotax.Location = new System.Drawing.Point(12, 100);
			this.picBelcotax.Name = "picBelcotax";
			this.picBelcotax.Size = new System.Drawing.Size(16, 16);
			this.picBelcotax.TabIndex = 19;
			this.picBelcotax.TabStop = false;
			// 
			// picSEPAConvSDD
			// 
			this.picSEPAConvSDD.Image = global::ConverterInfo.Properties.Resources.money_envelope;
			this.picSEPAConvSDD.Location = new System.Drawing.Point(12, 78);
			this.picSEPAConvSDD.Name = "picSEPAConvSDD";
			this.picSEPAConvSDD.Size = new System.Drawing.Size(16, 16);
			this.picSEPAConvSDD.TabIndex = 15;
			this.picSEPAConvSDD.TabStop = false;
			// 
			// picSEPAConvGen2
			// 
			this.picSEPAConvGen2.Image = global::ConverterInfo.Properties.Resources.flag_generic;
			this.picSEPAConvGen2.Location = new System.Drawing.Point(12, 56);
			this.picSEPAConvGen2.Name = "picSEPAConvGen2";
			this.picSEPAConvGen2.Size = new System.Drawing.Size(16, 16);
			this.picSEPAConvGen2.TabIndex = 11;
			this.picSEPAConvGen2.TabStop = false;
			// 
			// picSEPAConvGen1
			// 
			this.picSEPAConvGen1.Image = global::ConverterInfo.Properties.Resources.flag_eu;
			this.picSEPAConvGen1.Location = new System.Drawing.Point(12, 34);
			this.picSEPAConvGen1.Name = "picSEPAConvGen1";
			this.picSEPAConvGen1.Size = new System.Drawing.Size(16, 16);
			this.picSEPAConvGen1.TabIndex = 7;
			this.picSEPAConvGen1.TabStop = false;
			// 
			// picSEPAConverter
			// 
			this.picSEPAConverter.Image = global::ConverterInfo.Properties.Resources.currency_euro;
			this.picSEPAConverter.Location = new System.Drawing.Point(12, 12);
			this.picSEPAConverter.Name = "picSEPAConverter";
			this.picSEPAConverter.Size = new System.Drawing.Size(16, 16);
			this.picSEPAConverter.TabIndex = 3;
			this.picSEPAConverter.TabStop = false;
			// 
			// ConverterInfoForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(314, 229);
			this.Controls.Add(this.lblInterVatVersion);
			this.Controls.Add(this.lblInterVatFileVersion);
			this.Controls.Add(this.picInterVat);
			this.Controls.Add(this.lblInterVat);
			this.Controls.Add(this.lblVatListVersion);
			this.Controls.Add(this.lblVatListFileVersion);
			this.Controls.Add(this.picVatList);
			this.Controls.Add(this.lblVatList);
			this.Controls.Add(this.lblVatIntraVersion);
			this.Controls.Add(this.lblVatIntraFileVersion);
			this.Controls.Add(this.picVatIntra);
			this.Controls.Add(this.lblVatIntra);
			this.Controls.Add(this.lblBelcotaxVersion);
			this.Controls.Add(this.lblBelcotaxFileVersion);
			this.Controls.Add(this.picBelcotax);
			this.Controls.Add(this.lblBelcotax);
			this.Controls.Add(this.lblSEPAConvSDDVersion);
			this.Controls.Add(this.lblSEPAConvSDDFileVersion);
			this.Controls.Add(this.picSEPAConvSDD);
			this.Controls.Add(this.lblSEPAConvSDD);
			this.Controls.Add(this.lblSEPAConvGen2Version);
			this.Controls.Add(this.lblSEPAConvGen2FileVersion);
			this.Controls.Add(this.picSEPAConvGen2);
			this.Controls.Add(this.lblSEPAConvGen2);
			this.Controls.Add(this.lblSEPAConvGen1Version);
			this.Controls.Add(this.lblSEPAConvGen1FileVersion);
			this.Controls.Add(this.picSEPAConvGen1);
			this.Controls.Add(this.lblSEPAConvGen1);
			this.Controls.Add(this.lblSEPAConverterVersion);
			this.Controls.Add(this.lblSEPAConverterFileVersion);
			this.Controls.Add(this.picSEPAConverter);
			this.Controls.Add(this.lblSEPAConverter);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Converter info";
			this.Load += new System.EventHandler(this.ConverterInfoForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.picInterVat)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picVatList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picVatIntra)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picBelcotax)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picSEPAConvSDD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picSEPAConvGen2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picSEPAConvGen1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picSEPAConverter)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
