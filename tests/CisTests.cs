/*
 * Checks that a refusal from the module behind CisWrapper reaches the caller as a
 * CisWrapperException carrying the code and message the session then reports. Bank must run first:
 * it copies the sample bank folder into a fresh temporary folder and points CIS_MODULE_BANK at it.
 */
using System;
using System.IO;
using SolreVel;
using Xunit;

namespace Tests
{
    public class CisTests
    {
        /// <summary>A copy of the sample bank folder, for the module to work on.</summary>
        internal static string Bank()
        {
            string bank = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string sample = Path.Combine(Path.GetDirectoryName(typeof(CisTests).Assembly.Location), "..", "..", "..", "..", "stubs", "CisModule", "samples", "Bank");
            // Only the coda subfolder is created, so File.Copy fails for a sample file lying in
            // any other subfolder.
            Directory.CreateDirectory(Path.Combine(bank, "coda"));
            foreach (string file in Directory.GetFiles(sample, "*", SearchOption.AllDirectories))
                File.Copy(file, Path.Combine(bank, file.Substring(sample.Length + 1)));
            Environment.SetEnvironmentVariable("CIS_MODULE_BANK", bank);
            return bank;
        }

        [Fact]
        public void AModuleRefusalComesAsACisWrapperExceptionWithTheModulesCodeAndMessage()
        {
            Bank();
            using (var cis = new CisWrapper())
            {
                IntPtr session = cis.BeginSession();
                var refusal = Assert.Throws<CisWrapperException>(() => cis.GetResponseDocument(session));
                // The code is read twice, from the exception and from the session after the failed
                // call, and both must be -1006.
                Assert.Equal((-1006, -1006), (refusal.CisErrorCode, cis.GetLastErrorCode(session)));
                Assert.Equal(cis.GetLastErrorMessage(session), refusal.CisErrorMessage);
                cis.EndSession(session);
            }
        }
    }
}
