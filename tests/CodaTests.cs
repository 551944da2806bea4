/*
 * Feeds hand-built CODA records to the statement readers and checks what comes out. Line writes
 * values at fixed offsets into a blank 128-character record, and Header, OldBalance2 and
 * Transaction2 fill the common record types. Records go to a temporary file through Exports.Write
 * and are read by CodaStatement.TranslateCoda, by TranslateCodaLine one record at a time, by
 * CODAEngine.ParseCodaFile, or end to end by OmnisCodaWrapperComponent against a host that records
 * its calls.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using CalmeVia.CoreSystem.OmnisExternalComponents;
using CalmeVia.CoreSystem.OmnisExternalComponents.OmnisCodaWrapper;
using CodaWrapper;
using OBRALIX.Utils;
using OmnisHost;
using Xunit;

namespace Tests
{
    public class CodaTests
    {
        /// <summary>A 128-character CODA record with each value at its offset.</summary>
        static string Line(params (int offset, string value)[] parts)
        {
            // Starting from spaces leaves every field not given blank; CopyTo throws if a value
            // runs past position 127.
            char[] line = new string(' ', 128).ToCharArray();
            foreach (var part in parts)
                part.value.CopyTo(0, line, part.offset, part.value.Length);
            return new string(line);
        }

        /// <summary>
        /// Fifteen digits with three implied decimals: 1500.25 becomes 1500250 and then
        /// 000000001500250, and the cast drops anything past thousandths.
        /// </summary>
        static string Amount(decimal value) => ((long)(value * 1000)).ToString("D15");

        /// <summary>
        /// The layout version goes in the last character, position 127, and the date is ddMMyy, as
        /// 150399 reading as 15 March 1999 below shows.
        /// </summary>
        static string Header(string version, string date = "011224") =>
            Line((0, "00000"), (5, date), (11, "725"), (14, "05"), (24, "0000012345"), (34, "DEMO BVBA"), (60, "KREDBEBB"), (71, "00123456789"), (83, "00000"), (127, version));

        /// <summary>
        /// The structure digit sits at 1; the account goes at 5, the sign at 42 and the amount at
        /// 43, where sign 0 reads positive and sign 1 negative.
        /// </summary>
        static string OldBalance2(string structure, string account, string sign, decimal amount) =>
            Line((0, "1"), (1, structure), (2, "012"), (5, account), (42, sign), (43, Amount(amount)), (58, "301124"), (64, "DEMO BVBA"), (90, "Zichtrekening"), (125, "012"));

        /// <summary>
        /// A movement record 21 with sequence at 2, detail number at 6, sign at 31, amount at 32,
        /// transaction code at 53, message at 62 and globalisation flag at 124.
        /// </summary>
        static string Transaction2(string sequence, string detail, string sign, decimal amount, string code, string globalisation, string message = "Factuur 117") =>
            Line((0, "21"), (2, sequence), (6, detail), (10, "REF" + sequence + detail), (31, sign), (32, Amount(amount)), (47, "021224"), (53, code), (61, "0"), (62, message), (115, "031224"), (121, "012"), (124, globalisation));

        /// <summary>
        /// Remove and Insert of three characters put the currency at 39 and keep the record at 128.
        /// Records 21, 22 and 23 form one movement, 31 and 32 its information, 4 a free message, 8
        /// the new balance and 9 the trailer.
        /// </summary>
        static readonly string[] Version2 =
        {
            Header("2"),
            OldBalance2("2", "BE68539007547034", "0", 1500.25m).Remove(39, 3).Insert(39, "EUR"),
            Line((0, "21"), (2, "0001"), (6, "0000"), (10, "0001AAAA0001"), (31, "1"), (32, Amount(250.5m)), (47, "021224"), (53, "00150000"), (61, "1"), (62, "101123456789012"), (115, "031224"), (121, "012"), (124, "0"), (127, "0")),
            Line((0, "22"), (2, "0001"), (6, "0000"), (10, "deel twee"), (63, "CLIENTREF-77"), (98, "GEBABEBB"), (127, "0")),
            Line((0, "23"), (2, "0001"), (6, "0000"), (10, "BE71096123456769"), (44, "EUR"), (47, "LEVERANCIER NV"), (82, "deel drie"), (127, "0")),
            Line((0, "31"), (2, "0001"), (6, "0001"), (10, "0001AAAA0001"), (31, "00150000"), (39, "1"), (40, "105" + "000000001200000" + Amount(1150.75m) + "000104340000" + "USD")),
            Line((0, "32"), (10, "vervolg")),
            Line((0, "4"), (2, "0002"), (6, "0000"), (32, "Vrij bericht")),
            Line((0, "8"), (1, "012"), (4, "BE68539007547034"), (38, "EUR"), (41, "0"), (42, Amount(1249.75m)), (57, "031224")),
            Line((0, "9"), (16, "000008"), (22, Amount(250.5m)), (37, Amount(0m)), (127, "2")),
        };

        static CodaStatement Translate(params string[] lines)
        {
            var statement = new CodaStatement();
            statement.TranslateCoda(Exports.Write(lines), "en-US");
            return statement;
        }

        [Fact]
        public void OmnisComponentHandsEachStatementWithTransactionsToTheHost()
        {
            // The second statement has an old balance but no movements, and the expected calls
            // hold a single bank statement, so it is not handed to the host.
            string file = Exports.Write(Version2.Concat(new[] { Header("2"), OldBalance2("3", "NL91ABNA0417164300", "1", 10m) }).ToArray());
            // Each answer pairs a host call with its result; the 41 returned by
            // $I_ClearBankStatement() comes back as each transaction's statement ID.
            AnswersWrapper host = OmnisComponentTests.Host("$I_GetFileName=" + file, "$I_GetUserLanguageCode=en-US", "$I_GetSeparatorCommaDot=true", "$I_ClearBankStatement()=41");
            IOmnisClrComponentObject component = new OmnisCodaWrapperComponent();
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // Under de-DE the expected values still use a dot decimal separator and comma
            // thousands, so the component's output does not follow the thread culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.True(component.ComponentInit(host));
                Assert.True(component.Run(0));
                component.ReleaseResources();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            // Drops diagnostic, logging and getter calls and cuts each call before its " ->"
            // result, leaving the setter sequence in order.
            string[] sent = host.Calls.Where(call => !call.Contains("Diagnostics") && !call.Contains("Logging") && !call.Contains("LogPath") && !call.StartsWith("Str $I_Get") && !call.StartsWith("Bool $I_Get")).Select(call => call.Substring(0, call.IndexOf(" ->"))).ToArray();
            // The debit sign gives -250.50, and the message joins the text of records 21, 22 and
            // 23 with their padding kept, so the blank runs are part of the expected value.
            Assert.Equal(new[]
            {
                "Int $I_ClearBankStatement()",
                "Str $I_SetBalanceStart(\"1,500.25\")", "Str $I_SetBalanceEnd(\"1,249.75\")", "Str $I_SetBankAccountType(\"2\")",
                "Str $I_SetBankAccount(con(\"BE68539007547034\"))", "Str $I_SetBankAccountExtention(con(\"\"))", "Str $I_SetCurrency(con(\"EUR\"))",
                "Str $I_SetCreationDate(\"01/12/2024\")", "Str $I_SetNumber(\"12\")",
                "Int $I_ClearTransactionStatement()",
                "Str $I_SetTInfoForeignCurrencyCode(con(\"USD\"))", "Str $I_SetTInfoForeignAmount(\"1,150.75\")", "Str $I_SetTInfoForeignExchangeRate(\"1.04340000\")",
                "Str $I_SetTBankStatementID(\"41\")", "Str $I_SetTAmount(\"-250.50\")",
                "Str $I_SetTBankAccount(con(\"BE71096123456769\"))", "Str $I_SetTBIC(con(\"GEBABEBB   \"))", "Str $I_SetTIsIBAN(\"1\")", "Str $I_SetTIsMessageOGM(\"1\")",
                "Str $I_SetTMessage(con(\"101123456789012" + new string(' ', 38) + "deel twee" + new string(' ', 44) + "deel drie\"))",
                "Str $I_SetTReference(con(\"CLIENTREF-77\"))", "Str $I_SetTValutaDate(\"02/12/2024\")", "Str $I_SetTOtherPartyName(con(\"LEVERANCIER NV\"))",
                "Str $I_AddTransactionStatement()",
                "Str $I_AddBankStatement()",
            }, sent);
        }

        [Fact]
        public void CodaEngineKeepsAGlobalisedMainLineOnlyForFamily01Codes05And07()
        {
            // Movement 0001 has a globalised main line with code 10105000 and one detail, 0002 a
            // globalised main line with code 10150000 and two details, and 0003 one plain line.
            string file = Exports.Write(Header("2"), OldBalance2("2", "BE68539007547034", "0", 0m),
                Transaction2("0001", "0000", "1", 300m, "10105000", "1", "Lonen"),
                Transaction2("0001", "0001", "1", 100m, "00105000", "0", "Loon A"),
                Transaction2("0002", "0000", "0", 90m, "10150000", "1", "Verzameld"),
                Transaction2("0002", "0001", "0", 40m, "00150000", "0", "Ontvangst B"),
                Transaction2("0002", "0002", "0", 50m, "00150000", "0", "Ontvangst C"),
                Transaction2("0003", "0000", "0", 7m, "00150000", "0", "Gewoon"));
            var engine = new CODAEngine();
            Assert.True(engine.ParseCodaFile(file, "en-US"));

            IFinancialStatement statement = engine.Statements.Single();
            // Movement 0001 keeps its main line Lonen and drops the detail Loon A, while 0002
            // drops its main line and keeps both details; sign 1 makes the 300 negative.
            Assert.Equal(new[] { "Lonen", "Ontvangst B", "Ontvangst C", "Gewoon" }, statement.Details.Select(detail => detail.Message));
            Assert.Equal(new[] { -300m, 40m, 50m, 7m }, statement.Details.Select(detail => detail.Amount));
        }

        [Fact]
        public void AccountStructuresPlaceTheAccountAndCurrency()
        {
            var statement = new CodaStatement();
            statement.TranslateCodaLine(Header("2"));
            // With structure digit 0 the account sits at 5 and the currency at 18; in the
            // new-balance record 8 they sit at 4 and 17, and sign 1 gives -5.0 and -6.0.
            statement.TranslateCodaLine(Line((0, "1"), (1, "0"), (2, "012"), (5, "539007547034"), (18, "EUR"), (42, "1"), (43, Amount(5m)), (58, "301124")));
            statement.TranslateCodaLine(Line((0, "8"), (1, "012"), (4, "539007547034"), (17, "EUR"), (41, "1"), (42, Amount(6m)), (57, "031224")));
            CodaStatement.HeaderRecord header = statement.GetBankAccount(0);
            Assert.Equal(("539007547034", "EUR", -5.0), (header.OldBalance.AccountNumber, header.OldBalance.Currency, header.OldBalance.TAmount));
            Assert.Equal(("539007547034", "EUR", -6.0), (header.NewBalance.AccountNumber, header.NewBalance.Currency, header.NewBalance.TAmount));

            // A second header opens a second bank account, read back at index 1.
            statement.TranslateCodaLine(Header("2"));
            statement.TranslateCodaLine(OldBalance2("1", "NL91ABNA0417164300", "0", 1m).Remove(39, 3).Insert(39, "USD"));
            // The account comes back padded, hence Trim, with an empty extension and the currency
            // taken from 39.
            Assert.Equal(("NL91ABNA0417164300", "", "USD"), (statement.GetBankAccount(1).OldBalance.AccountNumber.Trim(), statement.GetBankAccount(1).OldBalance.AccountExtention, statement.GetBankAccount(1).OldBalance.Currency));

            statement.TranslateCodaLine(Transaction2("0001", "0000", "0", 1m, "00150000", "0"));
            // A record 23 with the account at 10 and the currency at 23 sets the counterparty of
            // the movement just read.
            statement.TranslateCodaLine(Line((0, "23"), (2, "0001"), (6, "0000"), (10, "539007547034"), (23, "EUR"), (47, "LEVERANCIER NV")));
            CodaStatement.TransactionRecord transaction = statement.GetBankAccount(1).GetTransaction(0);
            Assert.Equal(("539007547034", "EUR"), (transaction.OtherPartyAccountNumber, transaction.OtherPartyAccountNumberCurrency));
        }

        [Fact]
        public void Version1RecordsGiveTheirFieldsAndTypedValues()
        {
            // The information text is longer than record 31 holds: its first 73 characters fill
            // positions 40 to 112 and the rest continues at 10 in record 32.
            string exchange = "105" + Amount(1200m) + Amount(1150.75m) + "000104340000" + "ABCDEF" + new string(' ', 9) + "XY" + Amount(5m);
            CodaStatement statement = Translate(
                Header("1", "150399").Remove(60, 11).Insert(60, "00000000097"),
                Line((0, "1"), (2, "001"), (5, "230012345678"), (17, "0EUR0BE000"), (42, "1"), (43, Amount(100m)), (58, "140399"), (64, "OUDE FIRMA"), (125, "001")),
                Line((0, "21"), (2, "0001"), (6, "0000"), (10, "REF1999"), (23, "EXT00001"), (31, "0"), (32, Amount(12.5m)), (47, "150399"), (53, "00137000"), (61, "0"), (62, "Kosten maart"), (115, "150399"), (121, "001"), (124, "0")),
                Line((0, "22"), (10, "vervolg"), (63, "KLANT-9"), (89, "USD"), (92, "000000000012500")),
                Line((0, "23"), (10, "000171234567"), (22, "0EUR0BE000"), (47, "BANK ZELF"), (73, "STRAAT 1"), (99, "1000 BRUSSEL")),
                Line((0, "31"), (2, "0001"), (6, "0001"), (10, "REF1999"), (31, "00137000"), (39, "1"), (40, exchange.Substring(0, 73))),
                Line((0, "32"), (10, exchange.Substring(73))),
                Line((0, "4"), (2, "0002"), (6, "0000"), (31, "1"), (32, "Bericht"), (112, "0001")),
                Line((0, "8"), (1, "001"), (4, "230012345678"), (41, "1"), (42, Amount(87.5m)), (57, "150399"), (94, "BILATERAAL")));

            CodaStatement.HeaderRecord header = statement.GetBankAccount(0);
            // Version 1 has the addressee number at 60, where the version 2 header has the BIC, so
            // the BIC comes back blank.
            Assert.Equal(("1", "00000000097", "", new DateTime(1999, 3, 15)), (header.CodaVersion, header.AddresseeNumber, header.BIC.Trim(), header.TCreationDate));
            Assert.Equal(("230012345678", "EUR", -100.0), (header.OldBalance.AccountNumber, header.OldBalance.Currency, header.OldBalance.TAmount));

            CodaStatement.TransactionRecord transaction = header.GetTransaction(0);
            // The reference spans positions 10 to 22, so REF1999 comes back padded to 13
            // characters, and the extension starts at 23.
            Assert.Equal(("REF1999      ", "EXT00001", 12.5), (transaction.BankReferenceNumber, transaction.BankReferenceNumberExtension, transaction.TAmount));
            Assert.Equal(("KLANT-9", "USD", "000000000012500"), (transaction.ClientReference.Trim(), transaction.OriginalTransactionCurrency, transaction.OriginalTransactionAmount));
            // Version 1 gives the counterparty account as 12 digits, with the block after it
            // holding currency and country.
            Assert.Equal(("000171234567", "EUR", "BE"), (transaction.OtherPartyAccountNumber, transaction.OtherPartyAccountNumberCurrency, transaction.OtherPartyAccountNumberCountry));
            Assert.Equal(("BANK ZELF", "STRAAT 1", "1000 BRUSSEL"), (transaction.OtherPartyName.Trim(), transaction.OtherPartyAddress.Trim(), transaction.OtherPartyPostCode.Trim()));
            Assert.Equal("Kosten maart", transaction.TranslatedMessage.Trim().Substring(0, 12));
            // The exchange details come out one per line, each prefixed " : "; the expected
            // numbers are formatted by the current culture through string concatenation.
            Assert.StartsWith(string.Join(Environment.NewLine, " : 105 ", " : " + 1200.0, " : " + 1150.75, " : " + 1.0434, " : ABC", " : DEF", " : XY", " : " + 5.0),
                transaction.GetInformation(0).TranslatedMessage);
            // The free message keeps its standard-format flag from 31 and its execution field from
            // 112.
            Assert.Equal(("1", "0001"), (header.GetFreeMessage(0).StandardFormatMessage, header.GetFreeMessage(0).ExecuteMessage));
            Assert.Equal((-87.5, "BILATERAAL"), (header.NewBalance.TAmount, header.NewBalance.BilateralZone.Trim()));
        }

        [Fact]
        public void LinesThatAreNot128CharactersLongAreSkipped()
        {
            // The 61-character line is dropped while the two valid records are kept, and reading
            // the file records the corruption message.
            CodaStatement statement = Translate(Header("2"), "1" + new string(' ', 60), Version2[1]);
            Assert.Equal(2, statement.Count);
            Assert.Equal("File corrupted: Record should be of 128 characters.", statement.StrError);

            var byLine = new CodaStatement();
            // Read one record at a time, a 127-character line is skipped with no error set.
            byLine.TranslateCodaLine(Header("2").Substring(0, 127));
            Assert.Equal(0, byLine.Count);
            Assert.Null(byLine.StrError);
        }
    }
}
