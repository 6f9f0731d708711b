/*
 * Holds one row of five strings as a mutable serializable record. ID is a string here, not a
 * number, and every field is null until it is assigned.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable()]
    public class BEBensMoveis
    {
        private string _ID;
        private string _CLASSE;
        private string _TIPOBEM;
        private string _BEM;
        private string _DESCRICAO;

        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        public string CLASSE
        {
            get { return _CLASSE; }
            set { _CLASSE = value; }
        }
        public string TIPOBEM
        {
            get { return _TIPOBEM; }
            set { _TIPOBEM = value; }
        }
        public string BEM
        {
            get { return _BEM; }
            set { _BEM = value; }
        }
        public string DESCRICAO
        {
            get { return _DESCRICAO; }
            set { _DESCRICAO = value; }
        }
    }
}
