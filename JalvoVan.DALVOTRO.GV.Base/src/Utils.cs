/*
 * Collects static helpers: a speller that writes a positive euro amount in Portuguese words, an
 * HTML mail sender that also returns the raw message it built, a NIF check done by a stored
 * procedure, address and XML helpers, a rounding rule, and file actions on an upload share. The
 * speller walks the integer digits from the highest power of ten down. It picks each word by the
 * digit's place and by the text already built, then appends the cents. The file helpers each open
 * an Impersonation with the credentials in Globals, do one file or folder action, and undo it in a
 * finally block.
 */
using System;
using System.Net.Mail;
using JalvoVan.ZalreVanIntegration.Entities;
using System.IO;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Xml.Serialization;
using System.Web.Security;

namespace JalvoVan.DALVOTRO.GV.Base
{
    /// <summary>
    /// Holds only static members and no fields, so calls share no state.
    /// </summary>
    public class Utils
    {
        /// <summary>
        /// Converte Valor em formato monetário para extenso
        /// Exemplo: 785.36 transforma em Setecentos e Oitenta e Cinco Euros e Trinta e Seis Cêntimos 
        /// </summary>
        public static String Extenso_Valor(decimal pdbl_Valor)
        {
            // strResultado collects the words, each with a leading space; the Trim on return
            // removes the first space and any trailing one.
            string strResultado = "";
            string strValor;
            string strCentena = "";
            string strDezena = "";
            string strDezena0 = "";
            string strUnidade = "";
            decimal dblResto = 0;
            decimal dblValor = 0;
            // blnMilhao and blnMil say whether the millions and thousands groups hold a nonzero
            // digit, so the group name is still written when that group's units digit is 0; for
            // 1000500 blnMil ends false and no "Mil" is written.
            bool blnMilhao = false;
            bool blnMil = false;
            // blnDezena1 marks that the tens word was a teen such as Onze, so the units digit
            // after it is already spoken and is skipped.
            bool blnDezena1 = false;

            // Zero and negatives throw, so no text is ever returned for 0; the upper bound keeps
            // the integer part within nine digits, the most the digit walk has places for.
            if ((pdbl_Valor == 0) || (pdbl_Valor <= 0))
            {
                throw new Exception("Valor não suportado pela Função. Verificar se há valor negativo ou nada foi informado");
            }
            if (pdbl_Valor > 999999999.99m)
            {
                throw new Exception("Valor não suportado pela Função. Verificar se o Valor está acima de 999999999.99");
            }

            // Math.Round without a mode rounds half to even, so 1.005 becomes 1.00 and 1.015
            // becomes 1.02; an input of at most 0.005 passes the check above but rounds to 0 and
            // yields an empty string.
            pdbl_Valor = Math.Round(pdbl_Valor, 2);

            // The cast truncates, so for 785.36 dblResto is 0.36 and dblValor 785.
            dblResto = pdbl_Valor - (long)pdbl_Valor;
            dblValor = (long)pdbl_Valor;

            if (dblValor > 0)
            {
                if (dblValor > 999)
                {
                    blnMil = true;
                }
                if (dblValor > 999999)
                {
                    blnMilhao = true;
                    blnMil = false;
                }

                // i is the power of ten of the current digit: i mod 3 gives its place in a group
                // (2 hundreds, 1 tens, 0 units). For 785, i=2 reads "7", i=1 "8" and i=0 "5".
                for (int i = dblValor.ToString().Trim().Length - 1; i >= 0; i += -1)
                {
                    strValor = Mid(dblValor.ToString().Trim(), dblValor.ToString().Trim().Length - i - 1, 1);

                    switch (i)
                    {
                        case 2:
                        case 5:
                        case 8:
                            if (Int32.Parse(strValor) > 0)
                            {
                                // The three digits are compared as a whole because the single
                                // digit 1 cannot tell 100 apart from 101-199.
                                strCentena = Mid(dblValor.ToString().Trim(), dblValor.ToString().Trim().Length - i - 1, 3);
                                // A hundreds group from 101 to 199 reads "Cento e", and the next
                                // word brings its own space. Exactly 100 falls through to
                                // fcn_Numero_Centena, which gives "Cem".
                                if ((Int32.Parse(strCentena) > 100) && (Int32.Parse(strCentena) < 200))
                                {
                                    strResultado += " Cento e";
                                }
                                else
                                {
                                    strResultado = strResultado + " " + fcn_Numero_Centena(strValor);
                                }
                                if (i == 8)
                                {
                                    blnMilhao = true;
                                }
                                else if (i == 5)
                                {
                                    blnMil = true;
                                }
                            }
                            break;

                        case 1:
                        case 4:
                        case 7:
                            if (Int32.Parse(strValor) > 0)
                            {
                                // Two digits are read so that 11-19 take a teen word from the
                                // units digit, while 10 and 20-99 take a tens word from the tens
                                // digit.
                                strDezena = Mid(dblValor.ToString().Trim(), dblValor.ToString().Trim().Length - i - 1, 2);

                                if ((Int32.Parse(strDezena) > 10) && (Int32.Parse(strDezena) < 20))
                                {
                                    // A preceding hundreds word ending in "entos" gets " e "
                                    // before the tens, so 785 reads "Setecentos e Oitenta"; "Cento
                                    // e" already ends in its own "e" and gets a plain space.
                                    strResultado = strResultado + (Right(strResultado, 5).Trim() == "entos" ? " e " : " ") + fcn_Numero_Dezena0(Right(strDezena, 1));
                                    blnDezena1 = true;
                                }
                                else
                                {
                                    strResultado = strResultado + (Right(strResultado, 5).Trim() == "entos" ? " e " : " ") + fcn_Numero_Dezena1(Left(strDezena, 1));
                                    blnDezena1 = false;
                                }
                                if (i == 7)
                                {
                                    blnMilhao = true;
                                }
                                else if (i == 4)
                                {
                                    blnMil = true;
                                }
                            }
                            break;

                        case 0:
                        case 3:
                        case 6:
                            if (Int32.Parse(strValor) > 0 && !blnDezena1)
                            {
                                // Units join a hundreds word in "entos" or a tens word such as
                                // Vinte or Trinta with " e ", giving "Oitenta e Cinco"; at the
                                // start or after "Mil e" only a space is added.
                                if (Right(strResultado, 5).Trim() == "entos" || Right(strResultado, 3).Trim() == "nte" || Right(strResultado, 3).Trim() == "nta")
                                {
                                    strResultado += " e ";
                                }
                                else
                                {
                                    strResultado += " ";
                                }
                                strResultado += fcn_Numero_Unidade(strValor);
                            }

                            // A group name is written at that group's units place, after all three
                            // of its digits, and only when the group is nonzero.
                            if (i == 6)
                            {
                                if (blnMilhao | Int32.Parse(strValor) > 0)
                                {
                                    // "Milhão" is singular only when the whole millions group is 1.
                                    // Anything else, 21 included, is plural.
                                    strResultado += (long)dblValor / 1000000 == 1 ? " Milhão" : " Milhões";
                                    // " e" follows when anything below a million remains, so
                                    // 1000500 reads "Um Milhão e Quinhentos"; otherwise " de"
                                    // gives "Dois Milhões de Euros" for 2000000.
                                    strResultado += dblValor % 1000000 > 0 ? " e" : " de";
                                    blnMilhao = true;
                                }
                            }

                            if (i == 3)
                            {
                                if (blnMil | Int32.Parse(strValor) > 0)
                                {
                                    strResultado += " Mil";
                                    // Portuguese says "Mil", not "Um Mil", so 1500 reads "Mil e
                                    // Quinhentos". Only a thousands group of exactly 1 loses its "Um",
                                    // at the end of the text: 21000 keeps "Vinte e Um Mil", and "Um
                                    // Milhão" stays.
                                    if ((long)dblValor / 1000 % 1000 == 1)
                                        strResultado = strResultado.Substring(0, strResultado.Length - 6) + "Mil";
                                    // " e" follows Mil only when hundreds, tens or units remain,
                                    // so 3000 reads "Três Mil Euros" and 3005 reads "Três Mil e
                                    // Cinco Euros".
                                    strResultado += dblValor % 1000 > 0 ? " e" : "";
                                    blnMil = true;
                                }
                            }

                            if (i == 0)
                            {
                                if (blnMilhao && !blnMil && Right(dblValor.ToString().Trim(), 3) == "0")
                                {
                                    strResultado += " e ";
                                }
                                // Euro is singular only for an integer part of 1; amounts under 1
                                // never get here, since dblValor is 0 and the whole digit walk is
                                // skipped.
                                strResultado += Int64.Parse(dblValor.ToString()) > 1 ? " Euros" : " Euro";
                            }

                            // The reset after each units place stops a teen in one group from
                            // silencing the units of the next group.
                            blnDezena1 = false;
                            break;
                    }
                }
            }

            // The cents follow the euros after " e ", or stand alone for amounts under 1, so 0.36
            // reads "Trinta e Seis Cêntimos".
            if (dblResto > 0)
            {
                // A fraction with a single decimal, for example 0.5 from 785.5, has three
                // characters. Character 2 is its tens digit, which is spoken as a tens word: 0.5
                // gives "Cinquenta Cêntimos".
                if (dblResto.ToString().Trim().Length == 3)
                {
                    strResultado = strResultado + (dblValor > 0 ? " e " : " ") + fcn_Numero_Dezena1(dblResto.ToString().Trim()[2].ToString()) + " Cêntimos";
                }
                else
                {
                    // The other branches read a two-digit fraction. Below 0.10 only the last digit
                    // is spoken: 0.05 gives "Cinco Cêntimos" and 0.01 the singular "Um Cêntimo".
                    if ((dblResto > 0) && (dblResto < 0.1m))
                    {
                        strValor = Right(Math.Round(dblResto, 2).ToString().Trim(), 1);
                        strResultado = strResultado + (dblValor > 0 ? " e " : " ") + fcn_Numero_Unidade(strValor) + (dblResto > 0.01m ? " Cêntimos" : " Cêntimo");
                    }
                    else if ((dblResto > 0.1m) && (dblResto < 0.2m))
                    {
                        // Between 0.11 and 0.19 the tenth is subtracted and the digit left picks a
                        // teen: 0.15 - 0.1 = 0.05, so "5" gives "Quinze".
                        strValor = Right((Math.Round(dblResto, 2) - 0.1m).ToString().Trim(), 1);
                        strResultado = strResultado + (dblValor > 0 ? " e " : " ") + fcn_Numero_Dezena0(strValor) + " Cêntimos ";
                    }
                    else
                    {
                        // The rest, 0.10 and 0.20 to 0.99, takes a tens word from index 2 of the
                        // text (after "0" and the separator). A nonzero second digit adds " e "
                        // and its units word: 0.36 gives "Trinta e Seis" and 0.40 just "Quarenta".
                        strDezena0 = dblResto.ToString().Trim();

                        strValor = Right(strDezena0, 2);

                        strUnidade = Mid(strDezena0, 2, 1);

                        strResultado += dblValor > 0 ? " e " : " ";

                        strResultado += fcn_Numero_Dezena1(Left(strUnidade, 1));

                        if (strDezena0.Trim().Length > 2)
                        {
                            strValor = Right(Math.Round(dblResto, 2).ToString().Trim(), 1);
                            if (Int32.Parse(strValor) > 0)
                            {
                                if (dblValor <= 0)
                                {
                                    if (Mid(strResultado.Trim(), strResultado.Trim().Length - 2, 1) == "e")
                                    {
                                        strResultado = strResultado + " e " + fcn_Numero_Unidade(strValor);
                                    }
                                    else
                                    {
                                        strResultado = strResultado + " e " + fcn_Numero_Unidade(strValor);
                                    }
                                }
                                else
                                {
                                    strResultado = strResultado + " e " + fcn_Numero_Unidade(strValor);
                                }
                            }
                        }
                        // The trailing space here and in the teen branch is removed by the Trim on
                        // return.
                        strResultado += " Cêntimos ";
                    }
                }
            }
            return strResultado.Trim();
        }

        /// <summary>
        /// Maps the units digit of 11-19 to its word, "1" to Onze and "9" to Dezenove. Like the
        /// other three word helpers, it indexes its list by digit minus 1, so "0" throws.
        /// </summary>
        private static String fcn_Numero_Dezena0(string pstrDezena0)
        {
            var dez = new System.Collections.ArrayList() {"Onze","Doze","Treze","Quatorze","Quinze","Dezesseis",
					"Dezessete","Dezoito","Dezenove"}[Int32.Parse(pstrDezena0) - 1];
            return dez.ToString();
        }

        /// <summary>
        /// Maps a tens digit to its word, from "1" Dez to "9" Noventa; it also names cents from
        /// their first decimal digit.
        /// </summary>
        private static String fcn_Numero_Dezena1(string pstrDezena1)
        {
            var dez = new System.Collections.ArrayList() {"Dez","Vinte","Trinta","Quarenta","Cinquenta","Sessenta",
					"Setenta","Oitenta","Noventa"}[Int16.Parse(pstrDezena1) - 1];

            return dez.ToString();
        }

        /// <summary>
        /// Maps a hundreds digit to its word; "1" gives Cem, which is why the caller writes 101-199
        /// itself as "Cento e".
        /// </summary>
        private static String fcn_Numero_Centena(string pstrCentena)
        {
            var cent = new System.Collections.ArrayList() {"Cem","Duzentos","Trezentos","Quatrocentos","Quinhentos","Seiscentos",
					"Setecentos","Oitocentos","Novecentos"}[Int32.Parse(pstrCentena) - 1];

            return cent.ToString();
        }

        /// <summary>
        /// Maps a digit from 1 to 9 to its units word, for both the integer units and the last
        /// cents digit.
        /// </summary>
        private static String fcn_Numero_Unidade(string pstrUnidade)
        {
            var un = new System.Collections.ArrayList() {"Um","Dois","Três","Quatro","Cinco","Seis","Sete","Oito",
                                    "Nove"}[Int32.Parse(pstrUnidade) - 1];

            return un.ToString();
        }

        /// <summary>
        /// An empty string gives empty; on a nonempty string, a length beyond its size makes
        /// Substring throw.
        /// </summary>
        private static string Left(string param, int length)
        {
            if (param == "")
                return "";
            else
            {
                return param.Substring(0, length);
            }
        } // left 

        /// <summary>
        /// Takes the last length characters, with the same empty-string and range behaviour as
        /// Left.
        /// </summary>
        private static string Right(string param, int length)
        {
            if (param == "")
                return "";
            else
            {
                return param.Substring(param.Length - length, length);
            }
        } // right 

        /// <summary>
        /// startIndex is zero-based, as in Substring, and an out-of-range start or length throws.
        /// </summary>
        private static string Mid(string param, int startIndex, int length)
        {
            return param.Substring(startIndex, length);
        }

        private static string Mid(string param, int startIndex)
        {
            return param.Substring(startIndex);
        }

        /// <summary>
        /// Wraps the single address in an array and hands over to the array overload, which fills
        /// emailMsg.
        /// </summary>
        public static void Send(string sendTo, string sendMsg, string From_Designacao, string From_Email, string BCC_Email, string Subject,
                                string SMTPHost, int Port, Documento docZalreVan, out byte[] emailMsg)
        {
            string[] emails = { sendTo };
            Send(emails, sendMsg, From_Designacao, From_Email, BCC_Email, Subject, SMTPHost, Port, docZalreVan, out emailMsg);
        }

        /// <summary>
        /// Builds one HTML message, captures its raw form into emailMsg, then delivers it through
        /// the given host and port. Every address in Emails goes to CC, not To. Exceptions from
        /// capture or delivery reach the caller, and the using block disposes the message with its
        /// attachments.
        /// </summary>
        public static void Send(string[] Emails, string sendMsg, string From_Designacao, string From_Email, string BCC_Email, string Subject,
                                string SMTPHost, int Port, Documento docZalreVan, out byte[] emailMsg)
        {

            using (MailMessage msg = new MailMessage())
            {
                // The display name is put in double quotes, followed by the address in angle
                // brackets, so characters such as commas in the name stay part of the name.
                var remetente = "\"" + From_Designacao + "\"" + " " + "<" + From_Email + ">";

                msg.From = new MailAddress(remetente);

                foreach (string Email in Emails)
                    msg.CC.Add(Email);

                // The text "nd" in BCC_Email means no blind copy; any other value is passed to
                // Bcc.Add.
                if (BCC_Email != "nd")
                    msg.Bcc.Add(BCC_Email);



                string first = "<body style='font-family: Calibri,Candara,Segoe,Segoe UI,Optima,Arial,sans-serif;'>";
                string last = "</body>";

                msg.Subject = Subject;
                // sendMsg is placed in the body as it is and read as HTML, so callers pass markup,
                // not plain text.
                msg.Body = first + sendMsg + last;
                msg.IsBodyHtml = true;

                // A document is attached only when it is non-null with a nonempty name; its bytes
                // are wrapped in a MemoryStream with that name and MIME type.
                if (docZalreVan != null && docZalreVan.NomeDocumento != "")
                {
                    Stream s = new MemoryStream(docZalreVan.Conteudo);
                    Attachment attachment = new Attachment(s, docZalreVan.NomeDocumento, docZalreVan.MimeType);
                    msg.Attachments.Add(attachment);
                }

                // This client does the delivery. The pickup copy uses a separate client, so this
                // one keeps its host and port settings.
                SmtpClient client = new SmtpClient();

                client.Host = SMTPHost;
                client.Port = Port;

                // The raw message is the copy that SmtpClient writes into a pickup folder of its
                // own (a new temporary folder, removed afterwards); Mono has no public way to
                // render a MailMessage into memory.
                string pickupFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
                Directory.CreateDirectory(pickupFolder);
                try
                {
                    new SmtpClient { DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory, PickupDirectoryLocation = pickupFolder }.Send(msg);
                    // The folder is new and holds only the file SmtpClient just wrote, so its
                    // first entry is the message.
                    emailMsg = File.ReadAllBytes(Directory.GetFiles(pickupFolder)[0]);
                    // Mono leaves the attachment's stream at its end, so it is rewound for the delivery.
                    foreach (Attachment sent in msg.Attachments)
                        sent.ContentStream.Position = 0;
                }
                finally
                {
                    // The recursive delete runs even if the pickup send throws; the exception then
                    // leaves the method before any delivery.
                    Directory.Delete(pickupFolder, true);
                }

                // Delivery comes after the copy, so the bytes returned show the message as built,
                // and a failed delivery still throws to the caller.
                client.Send(msg);
            }
        }

        // Validação do NIF
        public static bool ValidaNIF(string NIF)
        {
            bool nifValido = false;
            int nifInt = 0;

            // Only text that parses as an Int32 reaches the database; null, letters or values over
            // 2147483647 give false without a query.
            if(!Int32.TryParse(NIF, out nifInt)) return false;

            // The Enterprise Library factory builds the Database from the named connection string
            // in configuration.
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            Database baseDeDados = factory.Create("SIFUMGVConnectionString");                        
            
            // ExecuteScalar with a procedure name and values calls the stored procedure with NIF
            // as its parameter and returns the first column of the first row.
            string resultado = (string) baseDeDados.ExecuteScalar("[verbas].[GIAF_VALIDA_NIF]", NIF);

            // Any answer other than exactly "OK", including null, counts as invalid.
            if (resultado == "OK") nifValido = true; 

            return nifValido;


        }

        /// <summary>
        /// Accepts one address or several separated by ";", after all spaces are removed. Each part
        /// must parse as a MailAddress whose Address equals the part, so a form with a display name
        /// or angle brackets fails. An empty string yields no parts and returns true; null throws
        /// inside the try and returns false.
        /// </summary>
        public static bool IsValidEmail(string email)
        {
            try
            {
                email = email.Replace(" ", "");

                string[] emails = email.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                foreach (string e in emails)
                {
                    MailAddress addr = new MailAddress(e);
                    if (addr.Address != e)
                        return false;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Serializa um objecto para XML
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string GetObjetXML(Object obj)
        {
            // A null obj throws on GetType and is not caught. Writing through a StringWriter makes
            // the XML declaration name utf-16.
            StringWriter stringwriter = new System.IO.StringWriter();
            var serializer = new XmlSerializer(obj.GetType());
            serializer.Serialize(stringwriter, obj);
            return stringwriter.ToString();
        }

        /// <summary>
        /// Arredonda valor para um determinado número de casas decimais
        /// </summary>
        /// <param name="value">Valor a arrendondar</param>
        /// <param name="nDecimals">Número de casas decimais</param>
        /// <returns></returns>
        public static decimal DALVOTRORound(decimal value, int nDecimals)
        {
            // AwayFromZero rounds midpoints outward: 2.345 to two places gives 2.35 and -2.345
            // gives -2.35, where the half-to-even mode in Extenso_Valor gives 2.34.
            return Math.Round(value, nDecimals, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Converte string vaiza em " "
        /// </summary>
        /// <param ></param>
        /// <returns></returns>
        public static string GIAFTrataStringVazia(String str)
        {
            // Null stays null, and empty or whitespace-only text becomes one space; any other text
            // is returned as it is, not trimmed.
            if (str == null) return null;
            if (str.Trim() == "") return " ";
            else return str;
        }

        /// <summary>
        /// Writes the bytes to the full path under the share account, replacing any file there. The
        /// folder must already exist, which VerificaECriaPathCompletoUpload can ensure.
        /// </summary>
        public static void GravaFicheiro(byte[] ficheiroPDF, string pathCompletoComExtensao)
        {
            try
            {
                // The file access runs under the share account from Globals. A failed write is
                // swallowed, so callers get no signal of it; a failed impersonation reaches them.
                Impersonation Imp = new Impersonation(Globals.PathUploadDocumentosDomain, Globals.PathUploadDocumentosUser, Globals.PathUploadDocumentosPassword);

                try
                {
                    WriteToFile(pathCompletoComExtensao, ficheiroPDF);
                }
                catch (Exception)
                {

                }
                finally
                {
                    // Undoing in finally restores the thread's own identity whether the write
                    // succeeded or not.
                    Imp.UndoImpersonation();
                }
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Reads the file under the share account. Returns null if the read fails; a failed
        /// impersonation reaches the caller.
        /// </summary>
        public static byte[] LeFicheiro(string pathCompletoComExtensao)
        {
            // Stays null when the read throws, and the caller then receives null.
            byte[] fileByteArray = null;

            try
            {
                Impersonation imp = new Impersonation
                    (Globals.PathUploadDocumentosDomain, Globals.PathUploadDocumentosUser, Globals.PathUploadDocumentosPassword);

                try
                {
                    fileByteArray = ReadFromFile(pathCompletoComExtensao);
                }
                catch (Exception)
                {

                }
                finally
                {
                    // Runs on both paths before the return, so the bytes are handed back under the
                    // caller's own identity.
                    imp.UndoImpersonation();
                }

                return fileByteArray;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Loads the whole file into memory and does no impersonation of its own, so it runs under
        /// the identity the caller holds.
        /// </summary>
        public static byte[] ReadFromFile(String pathCompleto)
        {
            byte[] fileByteArray = File.ReadAllBytes(pathCompleto);

            return fileByteArray;
        }

        /// <summary>
        /// FileMode.Create makes a new file or truncates an existing one, so afterwards the file
        /// holds exactly Buffer.
        /// </summary>
        public static void WriteToFile(String strPath, byte[] Buffer)
        {
            // Create a file
            FileStream newFile = new FileStream(strPath, FileMode.Create);

            // Write data to the file
            newFile.Write(Buffer, 0, Buffer.Length);

            // Close file
            newFile.Close();
        }

        /// <summary>
        /// Deletes the file under the share account; a missing file is left alone, and a failed
        /// delete is swallowed.
        /// </summary>
        public static void RemoveFicheiro(string pathCompleto)
        {
            try
            {
                // Usar esta class para se autenticar numa pasta
                Impersonation Imp = new Impersonation(Globals.PathUploadDocumentosDomain, Globals.PathUploadDocumentosUser, Globals.PathUploadDocumentosPassword);

                try
                {
                    if (File.Exists(pathCompleto))
                        File.Delete(pathCompleto);
                }
                catch (Exception)
                {

                }
                finally
                {
                    Imp.UndoImpersonation();
                }
            }
            catch (Exception)
            {
                // A failed impersonation reaches the caller.
                throw;
            }
        }

        /// <summary>
        /// Cria path para upload de documentos na fase de formalização tendo em conta o processo.
        /// </summary>
        /// <param name="pathAVerificar"></param>
        public static void VerificaECriaPathCompletoUpload(string pathAVerificar)
        {
            try
            {
                // Usar esta class para se autenticar numa pasta
                Impersonation Imp = new Impersonation(Globals.PathUploadDocumentosDomain, Globals.PathUploadDocumentosUser, Globals.PathUploadDocumentosPassword);

                try
                {
                    // Directory.CreateDirectory also creates any missing parent folders; a failure
                    // is swallowed, so callers see no error and the folder may still be absent.
                    if (!Directory.Exists(pathAVerificar))
                        Directory.CreateDirectory(pathAVerificar);
                }
                catch (Exception)
                {

                }
                finally
                {
                    Imp.UndoImpersonation();
                }
            }
            catch (Exception)
            {
                // A failed impersonation reaches the caller.
                throw;
            }
        }


    }
}
