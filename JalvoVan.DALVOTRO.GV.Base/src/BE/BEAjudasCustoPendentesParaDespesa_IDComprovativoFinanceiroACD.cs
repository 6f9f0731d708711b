/*
 * Packs five values into one string ID and unpacks them again, so a proof document can be referred
 * to by a single text key. The five-value constructor stores the parts and calls Encode to build
 * the string. The one-string constructor stores the string and calls Decode to split it back into
 * the parts. Every getter throws when the string is null or empty, and there are no setters, so an
 * instance is fixed once it is built.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    /// <summary>
    /// Class utilizada para Encode/Decode do ID do Comprovativo Financeiro (que tem: AnoACD+NumeradorACD+NomeFicheiro+NomeFicheiroOriginal+isAditamento estão indexados no sistema documental</summary>
    [Serializable()]
    public class BEAjudasCustoPendentesParaDespesa_IDComprovativoFinanceiroACD
    {
        private short _AnoACD;
        private int _NumeradorACD;
        private string _nomeFicheiro;
        private string _nomeFicheiroOriginal;
        private bool _isAditamento;

        /// <summary>
        /// _id holds the joined form; both constructors finish with it non-empty, or they throw.
        /// </summary>
        private string _id;

        public string ID
        {
            get
            {
                if (string.IsNullOrEmpty(_id))
                {
                    throw new Exception("IDComprovativoFinanceiroACD não inicializado");
                }

                return _id;
            }
        }

        public short AnoACD
        {
            get
            {
                if (string.IsNullOrEmpty(_id))
                {
                    throw new Exception("IDComprovativoFinanceiroACD não inicializado");
                }

                return _AnoACD;
            }
        }

        public int NumeradorACD
        {
            get
            {
                if (string.IsNullOrEmpty(_id))
                {
                    throw new Exception("IDComprovativoFinanceiroACD não inicializado");
                }

                return _NumeradorACD;
            }
        }

        public string NomeFicheiro
        {
            get
            {
                if (string.IsNullOrEmpty(_id))
                {
                    throw new Exception("IDComprovativoFinanceiroACD não inicializado");
                }

                return _nomeFicheiro;
            }
        }

        public string NomeFicheiroOriginal
        {
            get
            {
                if (string.IsNullOrEmpty(_id))
                {
                    throw new Exception("IDComprovativoFinanceiroACD não inicializado");
                }

                return _nomeFicheiroOriginal;
            }
        }

        public bool IsAditamento
        {
            get
            {
                if (string.IsNullOrEmpty(_id))
                {
                    throw new Exception("IDComprovativoFinanceiroACD não inicializado");
                }

                return _isAditamento;
            }
        }

        /// <summary>
        /// Field initializers run before a constructor body, so the separator is already set when a
        /// constructor calls Encode or Decode.
        /// </summary>
        private string spliter = "@@@";
        public BEAjudasCustoPendentesParaDespesa_IDComprovativoFinanceiroACD(string ID)
        {
            // A null ID reaches Regex.Split, which throws ArgumentNullException. An empty ID
            // splits into a single part and fails the count check.
            _id = ID;

            Decode();
        }

        public BEAjudasCustoPendentesParaDespesa_IDComprovativoFinanceiroACD(short AnoACD, int NumeradorACD, string nomeFicheiro, string nomeFicheiroOriginal, bool isAditamento)
        {
            _AnoACD = AnoACD;
            _NumeradorACD = NumeradorACD;
            _nomeFicheiro = nomeFicheiro;
            _nomeFicheiroOriginal = nomeFicheiroOriginal;
            _isAditamento = isAditamento;

            Encode();
        }

        private void Encode()
        {
            // Numbers and the bool are turned into text with their default formatting. For
            // example, AnoACD 12, NumeradorACD 345, files "a.pdf" and "b.pdf" and true give
            // "12@@@345@@@a.pdf@@@b.pdf@@@True". A null file name becomes an empty segment.
            _id = _AnoACD + spliter + _NumeradorACD + spliter + _nomeFicheiro + spliter + _nomeFicheiroOriginal + spliter + _isAditamento; 
        }

        private void Decode()
        {
            // Regex.Split treats the separator as a pattern, but '@' has no special meaning there,
            // so the split is literal. A file name that itself contains "@@@" yields more than
            // five parts and fails the check below.
            string[] parametrosID = System.Text.RegularExpressions.Regex.Split(_id, spliter);

            if (parametrosID.Length != 5)
                throw new Exception("IDComprovativoFinanceiroACD Decode ID Incorreto: " + _id);

            // The Parse calls throw on text they cannot read, such as an empty segment or a year
            // above 32767. bool.Parse accepts "True" or "false" in any letter case, so the Encode
            // output reads back.
            _AnoACD = short.Parse(parametrosID[0]);
            _NumeradorACD = int.Parse(parametrosID[1]);
            _nomeFicheiro = parametrosID[2];
            _nomeFicheiroOriginal = parametrosID[3];
            _isAditamento = bool.Parse(parametrosID[4]);
        }
    }
}
