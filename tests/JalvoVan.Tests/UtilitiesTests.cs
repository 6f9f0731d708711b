/*
 * Exercises the helpers of the Utils class. Amounts are written in Portuguese words and numbers
 * are rounded to the decimals asked. An e-mail is sent and checked both in the .eml file the SMTP
 * server keeps and in the raw message returned through an out parameter. E-mail lists are
 * validated, and a file is written, read and removed in an upload folder. The last test copies the
 * current configuration with a share password set and runs the four upload helpers in a separate
 * AppDomain that loads it. Their exception names come back through the domain's data slots.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using JalvoVan.DALVOTRO.GV.Base;
using JalvoVan.ZalreVanIntegration.Entities;
using Xunit;

namespace JalvoVan.Tests
{
    /// <summary>The utilities of 005 (Utils): amount in words, rounding, e-mail through the SMTP stand-in
    /// (stubs/SmtpServer, which start.sh starts on the host and port of the settings) and the upload folder's
    /// files (a local folder under the system temp folder; impersonation off, as the settings say).</summary>
    public class UtilitiesTests
    {
        [Fact]
        public void AmountsAreWrittenInWords()
        {
            // Worked cases: 1 gives the singular "Euro"; 0.5 drops the euros part; a whole number
            // of millions takes "de Euros" ("Vinte e Um Milhões de Euros"), but not when thousands
            // follow ("Um Milhão e Mil Euros").
            var amounts = new[] { 1m, 101m, 785.36m, 1500m, 21000m, 101000m, 1001000m, 1500000m, 21000000.01m, 0.5m, 11.15m, 2000000.07m };
            Assert.Equal(new[]
            {
                "Um Euro",
                "Cento e Um Euros",
                "Setecentos e Oitenta e Cinco Euros e Trinta e Seis Cêntimos",
                "Mil e Quinhentos Euros",
                "Vinte e Um Mil Euros",
                "Cento e Um Mil Euros",
                "Um Milhão e Mil Euros",
                "Um Milhão e Quinhentos Mil Euros",
                "Vinte e Um Milhões de Euros e Um Cêntimo",
                "Cinquenta Cêntimos",
                "Onze Euros e Quinze Cêntimos",
                "Dois Milhões de Euros e Sete Cêntimos",
            }, amounts.Select(Utils.Extenso_Valor));
        }

        [Fact]
        public void RoundingKeepsTheDecimalsAsked()
        {
            // 2.345 to two places gives 2.35, so a midpoint rounds away from zero; rounding to
            // even would give 2.34.
            Assert.Equal(2.35m, Utils.DALVOTRORound(2.345m, 2));
            Assert.Equal(2.346m, Utils.DALVOTRORound(2.3456m, 3));
        }

        [Fact]
        public void EmailWithAttachmentReachesTheServerAndItsRawMessageComesBack()
        {
            NameValueCollection settings = ConfigurationManager.AppSettings;
            // The server writes each message it receives as an .eml file into this folder under
            // the temp path.
            string folder = Path.Combine(Path.GetTempPath(), settings["SMTPMailFolder"]);
            // A fresh Guid in the subject singles out this message among any other files in the
            // folder.
            string subject = "Nota de encomenda " + Guid.NewGuid();
            var pdf = new Documento { NomeDocumento = "NE 7.pdf", MimeType = "application/pdf", Conteudo = Encoding.ASCII.GetBytes("%PDF-1.4 NE 7") };
            byte[] raw;
            // The first address list goes out as Cc, and the archive address as a receiver that
            // appears in no header, as the checks below show.
            Utils.Send(new[] { "fornecedor@example.pt", "compras@example.pt" }, "Segue a nota.", "Financeiros", "financeiros@example.pt", "arquivo@example.pt",
                subject, settings["SMTPHost"], int.Parse(settings["SMTPPort"]), pdf, out raw);

            // Single fails unless exactly one kept file holds this subject.
            string file = Directory.GetFiles(folder, "*.eml").Single(f => File.ReadAllText(f).Contains(subject));
            string kept = File.ReadAllText(file), sent = Encoding.ASCII.GetString(raw);
            // The file is deleted before the assertions, so a failing check still leaves the
            // folder clean.
            File.Delete(file);
            // The envelope lists the sender, then the two listed recipients, then the archive
            // address.
            Assert.StartsWith("X-Sender: financeiros@example.pt\r\nX-Receiver: fornecedor@example.pt\r\nX-Receiver: compras@example.pt\r\nX-Receiver: arquivo@example.pt\r\n", kept);
            foreach (string message in new[] { kept, sent })
            {
                Assert.Contains("Subject: " + subject, message);
                Assert.Contains("Cc: fornecedor@example.pt, compras@example.pt", message);
                // Nothing from the Date header on mentions the archive address, so it is a blind
                // copy in both the kept and the sent text.
                Assert.DoesNotContain("arquivo@example.pt", message.Substring(message.IndexOf("Date:")));
                // Case is ignored because the header name's capitalisation may differ between the
                // two copies.
                Assert.Contains("content-type: application/pdf; name=\"NE 7.pdf\"", message, StringComparison.OrdinalIgnoreCase);
                Assert.Contains(Convert.ToBase64String(pdf.Conteudo), message);
            }
        }

        [Fact]
        public void EmailListsAreValidated()
        {
            // Semicolons separate addresses; spaces and a trailing semicolon are accepted.
            Assert.True(Utils.IsValidEmail("fornecedor@example.pt; compras@example.pt;"));
            // One entry without a domain makes the whole list invalid.
            Assert.False(Utils.IsValidEmail("fornecedor@example.pt;compras"));
            // An address with a display name is rejected.
            Assert.False(Utils.IsValidEmail("Ana <ana@example.pt>"));
        }

        [Fact]
        public void UploadFolderFileIsWrittenReadAndRemoved()
        {
            // A Guid-named folder keeps parallel or repeated runs apart.
            string folder = Path.Combine(Path.GetTempPath(), "jalvovan-upload-" + Guid.NewGuid());
            string path = Path.Combine(folder, "2024", "Anexo_1.pdf");
            byte[] bytes = Encoding.ASCII.GetBytes("%PDF-1.4 anexo");
            try
            {
                // Creates the full directory path, including the year subfolder, before writing.
                Utils.VerificaECriaPathCompletoUpload(Path.GetDirectoryName(path));
                Utils.GravaFicheiro(bytes, path);
                Assert.Equal(bytes, Utils.LeFicheiro(path));
                Utils.RemoveFicheiro(path);
                Assert.False(File.Exists(path));
            }
            finally
            {
                // The recursive delete removes the folder even when an assertion failed.
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void UploadFolderHelpersReportAnImpersonationThatCannotRun()
        {
            // A share account's password turns impersonation on; on Mono its logon (advapi32) is missing, and that
            // must reach the caller. The tests' settings with a password, in an application domain of their own.
            string config = Path.GetTempFileName();
            // Copies this domain's configuration with the empty share password replaced by a
            // non-empty one.
            File.WriteAllText(config, File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile)
                .Replace("\"PathUploadDocumentosPassword\" value=\"\"", "\"PathUploadDocumentosPassword\" value=\"segredo\""));
            // The new domain reads that copy, so this domain's settings stay unchanged.
            AppDomain domain = AppDomain.CreateDomain("impersonation", null,
                new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                // The static method runs inside the new domain. Its results come back as a string
                // array, which can cross the domain boundary.
                domain.DoCallBack(CallTheUploadFolderHelpers);
                // All four helpers must fail with DllNotFoundException, none of them silently.
                Assert.Equal(Enumerable.Repeat("DllNotFoundException", 4), (string[])domain.GetData("failures"));
            }
            finally
            {
                // The domain is unloaded before the temporary configuration file is deleted.
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }

        private static void CallTheUploadFolderHelpers()
        {
            string folder = Path.Combine(Path.GetTempPath(), "jalvovan-upload-" + Guid.NewGuid()), path = Path.Combine(folder, "Anexo_1.pdf");
            // The four helpers run in the same order as the test above: create the folder, write,
            // read, remove.
            var calls = new Action[] { () => Utils.VerificaECriaPathCompletoUpload(folder), () => Utils.GravaFicheiro(new byte[] { 1 }, path),
                () => Utils.LeFicheiro(path), () => Utils.RemoveFicheiro(path) };
            // Each call records "none" or its exception type name, so a failing assertion shows
            // which helper did not throw. ToArray runs the lazy Select here, inside the domain,
            // before storing the result.
            AppDomain.CurrentDomain.SetData("failures", calls.Select(call =>
            {
                try { call(); return "none"; }
                catch (Exception e) { return e.GetType().Name; }
            }).ToArray());
        }
    }
}
