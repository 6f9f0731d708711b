/*
 * Describes one change-log row: the table and operation, a key, the field changed, its original
 * and new values, when it happened and by whom. All values are stored as given through plain
 * properties.
 */
using System;
namespace JalvoVan.DALVOTRO.GV.Base.BE
{
	[Serializable()]
	public class BELogging
	{
		/// <summary>
		/// Chave, ValorOriginal and Valor are strings, so any key or value of another type must be
		/// turned into text before it is stored here.
		/// </summary>
		private int _ID;
		private string _Tabela;
		private string _Operacao;
		private string _Chave;
		private string _Campo;
		private string _ValorOriginal;
		private string _Valor;
		/// <summary>
		/// An unset Data reads DateTime.MinValue, because DateTime is a value type with that
		/// default.
		/// </summary>
		private DateTime _Data;
		private string _Utilizador;

		public int ID { get { return _ID; } set { _ID = value; } }
		public string Tabela { get { return _Tabela; } set { _Tabela = value; } }
		public string Operacao { get { return _Operacao; } set { _Operacao = value; } }
		public string Chave { get { return _Chave; } set { _Chave = value; } }
		public string Campo { get { return _Campo; } set { _Campo = value; } }
		public string ValorOriginal { get { return _ValorOriginal; } set { _ValorOriginal = value; } }
		public string Valor { get { return _Valor; } set { _Valor = value; } }
		public DateTime Data { get { return _Data; } set { _Data = value; } }
		public string Utilizador { get { return _Utilizador; } set { _Utilizador = value; } }
	}
}
