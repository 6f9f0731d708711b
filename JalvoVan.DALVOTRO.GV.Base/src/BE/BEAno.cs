/*
 * Holds the settings for one Ano as a mutable serializable record. It carries the flags Ativo,
 * DespesaAtiva, ReceitaAtiva and TransferenciaInternaAtiva, three plafond validation switches, IVA
 * and account codes, four e-mail template strings and three inactivity messages. Every property is
 * a plain get/set over its own field, with no validation and no link between fields.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable()]
    public class BEAno : IDisposable
    {
        /// <summary>
        /// Every Boolean field starts false, so a newly built instance reports the year and each
        /// area as inactive, with every validation switch off, until values are set.
        /// </summary>
        private int _Ano;
        private Boolean _Ativo;
        private Boolean _DespesaAtiva;
        private Boolean _ReceitaAtiva;
        private Boolean _TransferenciaInternaAtiva;

        /// <summary>
        /// ValidacaoPlafondsAtiva, ValidaPlafondsCompromisso and ValidaPlafondsDespesa are three
        /// separate flags; none of them depends on another.
        /// </summary>
        private bool _ValidacaoPlafondsAtiva;
       
        private string _IVA_Cod;
        private string _IVA_Desc;
        private string _ContaProjetoReceita;
        private Boolean _DespesaCentralizada;
        private Boolean _ReceitaCentralizada;
        /// <summary>
        /// Atual is stored, not computed from Ano, so several instances can all report true unless
        /// the code that fills them prevents it.
        /// </summary>
        private Boolean _Atual;
        private Boolean _ValidaPlafondsCompromisso;
        private Boolean _ValidaPlafondsDespesa;

        /// <summary>
        /// Each template has an _EN twin held in its own field; nothing here falls back from one to
        /// the other when a value is null.
        /// </summary>
        private string _TemplateEmailNE;
        private string _TemplateEmailDRD;
        private string _TemplateEmailNE_EN;
        private string _TemplateEmailDRD_EN;

        /// <summary>
        /// The three messages sit alongside the DespesaAtiva, ReceitaAtiva and
        /// TransferenciaInternaAtiva flags, but reading a message does not check its flag.
        /// </summary>
        private string _MensagemDespesaInativa;
        private string _MensagemReceitaInativa;
        private string _MensagemTransferenciaInternaInativa;

        /// <summary>
        /// The empty constructor leaves Ano at zero, every flag false and every string null.
        /// </summary>
        public BEAno()  { }

        /// <summary>
        /// Dispose has an empty body: it frees nothing and leaves every property usable, so a using
        /// block around an instance only adds this call.
        /// </summary>
        public void Dispose() { }

        public int Ano
        {
            get { return _Ano; }
            set { _Ano = value; }
        }

        public Boolean Ativo
        {
            get { return _Ativo; }
            set { _Ativo = value; }
        }

        public Boolean DespesaAtiva
        {
            get { return _DespesaAtiva; }
            set { _DespesaAtiva = value; }
        }

        public Boolean ReceitaAtiva
        {
            get { return _ReceitaAtiva; }
            set { _ReceitaAtiva = value; }
        }

        public Boolean TransferenciaInternaAtiva
        {
            get { return _TransferenciaInternaAtiva; }
            set { _TransferenciaInternaAtiva = value; }
        }

        public bool ValidacaoPlafondsAtiva
        {
            get { return _ValidacaoPlafondsAtiva; }
            set { _ValidacaoPlafondsAtiva = value; }
        }
        
     
        public string IVA_Cod
        {
            get { return _IVA_Cod; }
            set { _IVA_Cod = value; }
        }

        public string IVA_Desc
        {
            get { return _IVA_Desc; }
            set { _IVA_Desc = value; }
        }

        public string ContaProjetoReceita
        {
            get { return _ContaProjetoReceita; }
            set { _ContaProjetoReceita = value; }
        }

        public Boolean DespesaCentralizada
        {
            get { return _DespesaCentralizada; }
            set { _DespesaCentralizada = value; }
        }

        public Boolean ReceitaCentralizada
        {
            get { return _ReceitaCentralizada; }
            set { _ReceitaCentralizada = value; }
        }

        public Boolean Atual
        {
            get { return _Atual; }
            set { _Atual = value; }
        }

        public Boolean ValidaPlafondsCompromisso
        {
            get { return _ValidaPlafondsCompromisso; }
            set { _ValidaPlafondsCompromisso = value; }
        }

        public Boolean ValidaPlafondsDespesa
        {
            get { return _ValidaPlafondsDespesa; }
            set { _ValidaPlafondsDespesa = value; }
        }

        public string TemplateEmailNE
        {
            get { return _TemplateEmailNE; }
            set { _TemplateEmailNE = value; }
        }

        public string TemplateEmailDRD
        {
            get { return _TemplateEmailDRD; }
            set { _TemplateEmailDRD = value; }
        }

        public string TemplateEmailNE_EN
        {
            get { return _TemplateEmailNE_EN; }
            set { _TemplateEmailNE_EN = value; }
        }

        public string TemplateEmailDRD_EN
        {
            get { return _TemplateEmailDRD_EN; }
            set { _TemplateEmailDRD_EN = value; }
        }

        public string MensagemDespesaInativa
        {
            get { return _MensagemDespesaInativa; }
            set { _MensagemDespesaInativa = value; }
        }

        public string MensagemReceitaInativa
        {
            get { return _MensagemReceitaInativa; }
            set { _MensagemReceitaInativa = value; }
        }

        public string MensagemTransferenciaInternaInativa
        {
            get { return _MensagemTransferenciaInternaInativa; }
            set { _MensagemTransferenciaInternaInativa = value; }
        }
    }
}
