/*
 * Checks that ConverterInfoForm shows the assembly version of each converter executable found in a
 * subfolder of the current directory, and a question mark for those absent. Only VAT/VatList.exe
 * is provided, copied from the VatList converter's assembly, and the previous current directory is
 * restored afterward.
 */
using System;
using System.IO;
using ConverterInfo;
using Xunit;

namespace Tests
{
    public class ConverterInfoTests
    {
        [Fact]
        public void ShowsTheVersionOfEachConverterFoundBelowTheCurrentFolderAndElseAQuestionMark()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(folder, "VAT"));
            File.Copy(typeof(VatList.VATListingXmlConverter).Assembly.Location, Path.Combine(folder, "VAT", "VatList.exe"));
            string previous = Environment.CurrentDirectory;
            Environment.CurrentDirectory = folder;
            try
            {
                using (var form = new ConverterInfoForm())
                {
                    form.Show();
                    Assert.Equal("1.0.0.0", form.Find("lblVatListVersion").Text);
                    Assert.Equal("?", form.Find("lblBelcotaxVersion").Text);
                    Assert.Equal("?", form.Find("lblSEPAConverterVersion").Text);
                }
            }
            finally
            {
                Environment.CurrentDirectory = previous;
            }
        }
    }
}
