/*
 * Declares four Serializable, IDisposable data carriers. Two have identical members (an int ID
 * plus CR, cargo, login and name strings), one has only a login and name, and one has a code and
 * description. Each property reads or writes its private field without checks. Each Dispose body
 * is empty, so disposing an instance frees nothing and leaves its values readable. The
 * parameterless constructors add nothing, leaving ID at 0 and every string null until set.
 */
namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    using System;

    [Serializable]
    public class BECargoAutorizacaoUO : IDisposable
    {
        /// <summary>
        /// Chave Primária do Cargo na Autorização
        /// </summary>
        private int _ID;
        /// <summary>
        /// The CR and cargo code/description pairs are stored side by side but set independently.
        /// DescricaoCR is never looked up from, or checked against, CodigoCR, and the same holds
        /// for DescricaoCargo and CodigoCargo.
        /// </summary>
        private string _CodigoCR;
        private string _CodigoCargo;
        private string _DescricaoCargo;
        private string _DescricaoCR;
        /// <summary>
        /// Login and Nome are likewise independent, and nothing here links a login to the name
        /// shown with it.
        /// </summary>
        private string _Login;
        private string _Nome;

        public BECargoAutorizacaoUO()
        {
        }

        /// <summary>
        /// Dispose is empty because the class holds no disposable or unmanaged fields. A using
        /// block around an instance only limits the variable's scope, and calling Dispose more than
        /// once has no effect.
        /// </summary>
        public void Dispose()
        {

        }

        #region Properties

        public int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                this._ID = value;
            }
        }

        public string CodigoCR
        {
            get
            {
                return this._CodigoCR;
            }
            set
            {
                this._CodigoCR = value;
            }
        }

        public string CodigoCargo
        {
            get
            {
                return this._CodigoCargo;
            }
            set
            {
                this._CodigoCargo = value;
            }
        }

        public string DescricaoCargo
        {
            get
            {
                return this._DescricaoCargo;
            }
            set
            {
                this._DescricaoCargo = value;
            }
        }

        public string DescricaoCR
        {
            get
            {
                return this._DescricaoCR;
            }
            set
            {
                this._DescricaoCR = value;
            }
        }

        public string Login
        {
            get
            {
                return this._Login;
            }
            set
            {
                this._Login = value;
            }
        }

        public string Nome
        {
            get
            {
                return this._Nome;
            }
            set
            {
                this._Nome = value;
            }
        }



        #endregion
    }

    /// <summary>
    /// Has the same fields, constructor and empty Dispose as BECargoAutorizacaoUO, but is a
    /// separate type with no shared base. The two cannot be used in place of each other in typed
    /// code, and a change to one class does not carry over to the other.
    /// </summary>
    [Serializable]
    public class BECargoAutorizacaoUO_PFA : IDisposable
    {
        /// <summary>
        /// Chave Primária do Cargo na Autorização
        /// </summary>
        private int _ID;
        /// <summary>
        /// These fields mirror those of BECargoAutorizacaoUO one for one, so copying between the
        /// two types is a property-by-property assignment with no conversion.
        /// </summary>
        private string _CodigoCR;
        private string _CodigoCargo;
        private string _DescricaoCargo;
        private string _DescricaoCR;
        private string _Login;
        private string _Nome;

        public BECargoAutorizacaoUO_PFA()
        {
        }

        public void Dispose()
        {

        }

        #region Properties

        public int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                this._ID = value;
            }
        }

        public string CodigoCR
        {
            get
            {
                return this._CodigoCR;
            }
            set
            {
                this._CodigoCR = value;
            }
        }

        public string CodigoCargo
        {
            get
            {
                return this._CodigoCargo;
            }
            set
            {
                this._CodigoCargo = value;
            }
        }

        public string DescricaoCargo
        {
            get
            {
                return this._DescricaoCargo;
            }
            set
            {
                this._DescricaoCargo = value;
            }
        }

        public string DescricaoCR
        {
            get
            {
                return this._DescricaoCR;
            }
            set
            {
                this._DescricaoCR = value;
            }
        }

        public string Login
        {
            get
            {
                return this._Login;
            }
            set
            {
                this._Login = value;
            }
        }

        public string Nome
        {
            get
            {
                return this._Nome;
            }
            set
            {
                this._Nome = value;
            }
        }



        #endregion
    }

    /// <summary>
    /// Carries only the Login and Nome pair that also appears in BECargoAutorizacaoUO_PFA, without
    /// the ID or the CR and cargo values.
    /// </summary>
    [Serializable]
    public class BEResponsaveisAutorizacaoUO_PFA : IDisposable
    {
        private string _Login;
        private string _Nome;

        public BEResponsaveisAutorizacaoUO_PFA()
        {
        }

        public void Dispose()
        {

        }

        #region Properties


        public string Login
        {
            get
            {
                return this._Login;
            }
            set
            {
                this._Login = value;
            }
        }

        public string Nome
        {
            get
            {
                return this._Nome;
            }
            set
            {
                this._Nome = value;
            }
        }



        #endregion
    }

    /// <summary>
    /// The smallest of the four carriers is a Codigo and Descricao string pair. It also has an
    /// empty Dispose and no derived values, so both strings stay null until assigned.
    /// </summary>
    [Serializable]
    public class BECargos : IDisposable
    {
        private string _Codigo;
        private string _Descricao;

        public BECargos()
        {
        }

        public void Dispose()
        {

        }

        #region Properties

        public string Codigo
        {
            get
            {
                return this._Codigo;
            }
            set
            {
                this._Codigo = value;
            }
        }

        public string Descricao
        {
            get
            {
                return this._Descricao;
            }
            set
            {
                this._Descricao = value;
            }
        }


        #endregion
    }
}
