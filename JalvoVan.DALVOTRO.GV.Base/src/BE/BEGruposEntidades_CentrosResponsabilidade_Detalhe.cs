/*
 * Defines lightweight serializable records for totals and plafond-validation settings at two
 * levels, per responsibility centre and per group, with breakdowns by RCE code, subcentre, and
 * subcentre plus CP. Every Total is a stored decimal set by whoever fills the object and is never
 * computed here. None of these classes implements IDisposable, unlike the BE records in the
 * sibling files. DetalheCR and DetalheGrupo carry the same nine validation members, so a change to
 * one set usually needs the matching change in the other.
 */
using System;
namespace JalvoVan.DALVOTRO.GV.Base.BE
{
	// SUBNÍVEL DO CENTRO DE RESPONSABILIDADE
	[Serializable()]
	public class DetalheCR
	{
		/// <summary>
		/// ID, the CR code and Total identify a centre and hold its amount. Total defaults to 0
		/// when unset.
		/// </summary>
		private int _ID;
		private string _CR;
		private decimal _Total;

		/// <summary>
		/// For each kind (cabimento, compromisso, despesa) there is a check-enabled flag, an
		/// automatic flag and a limit value, all stored independently.
		/// </summary>
		private bool _ValidaPlafondCabimento;
		private bool _ValidaPlafondCompromisso;
		private bool _ValidaPlafondDespesa;
		private bool _ValidaPlafondCabimento_Automatico;
		private bool _ValidaPlafondCompromisso_Automatico;
		private bool _ValidaPlafondDespesa_Automatico;
		private decimal _ValidaPlafondCabimento_Valor;
		private decimal _ValidaPlafondCompromisso_Valor;
		private decimal _ValidaPlafondDespesa_Valor;

		/// <summary>
		/// idGrupo ties the centre back to a group. It stays 0 unless a caller sets it.
		/// </summary>
		private int _idGrupo;

		public int ID { get { return _ID; } set { _ID = value; } }
		public string CR { get { return _CR; } set { _CR = value; } }
		public decimal Total { get { return _Total; } set { _Total = value; } }
		public bool ValidaPlafondCabimento { get { return _ValidaPlafondCabimento; } set { _ValidaPlafondCabimento = value; } }
		public bool ValidaPlafondCompromisso { get { return _ValidaPlafondCompromisso; } set { _ValidaPlafondCompromisso = value; } }
		public bool ValidaPlafondDespesa { get { return _ValidaPlafondDespesa; } set { _ValidaPlafondDespesa = value; } }
		public bool ValidaPlafondCabimento_Automatico { get { return _ValidaPlafondCabimento_Automatico; } set { _ValidaPlafondCabimento_Automatico = value; } }
		public bool ValidaPlafondCompromisso_Automatico { get { return _ValidaPlafondCompromisso_Automatico; } set { _ValidaPlafondCompromisso_Automatico = value; } }
		public bool ValidaPlafondDespesa_Automatico { get { return _ValidaPlafondDespesa_Automatico; } set { _ValidaPlafondDespesa_Automatico = value; } }
		public decimal ValidaPlafondCabimento_Valor { get { return _ValidaPlafondCabimento_Valor; } set { _ValidaPlafondCabimento_Valor = value; } }
		public decimal ValidaPlafondCompromisso_Valor { get { return _ValidaPlafondCompromisso_Valor; } set { _ValidaPlafondCompromisso_Valor = value; } }
		public decimal ValidaPlafondDespesa_Valor { get { return _ValidaPlafondDespesa_Valor; } set { _ValidaPlafondDespesa_Valor = value; } }
		public int idGrupo { get { return _idGrupo; } set { _idGrupo = value; } }
	}
	[Serializable()]
	public class DetalheCR_RCE
	{
		/// <summary>
		/// Pairs a centre code with an RCE code and a total, with no ID field, so one object stands
		/// for one CR and RCE combination.
		/// </summary>
		private string _CR;
		private string _RCE;
		private decimal _Total;

		/// <summary>
		/// Lets RCE breakdown rows be matched to DetalheGrupo or DetalheGrupo_RCE by group.
		/// </summary>
		private int _idGrupo;

		public string CR { get { return _CR; } set { _CR = value; } }
		public string RCE { get { return _RCE; } set { _RCE = value; } }
		public decimal Total { get { return _Total; } set { _Total = value; } }

		public int idGrupo { get { return _idGrupo; } set { _idGrupo = value; } }
	}
	[Serializable()]
	public class DetalheCR_Dimensoes
	{
		/// <summary>
		/// Same pattern keyed by subcentre. Unlike the RCE variant it has no idGrupo, so its rows
		/// cannot be grouped by group from this object alone.
		/// </summary>
		private string _CR;
		private string _Subcentro;
		private decimal _Total;

		public string CR { get { return _CR; } set { _CR = value; } }
		public string Subcentro { get { return _Subcentro; } set { _Subcentro = value; } }
		public decimal Total { get { return _Total; } set { _Total = value; } }
	}
	/// <summary>
	/// The attribute is repeated because it is not inherited. Without it this subclass could not be
	/// serialized even though its base can.
	/// </summary>
	[Serializable()]
	public class DetalheCR_Dimensoes_ComCP : DetalheCR_Dimensoes
	{
		/// <summary>
		/// Adds a CP code to the CR and Subcentro key inherited from DetalheCR_Dimensoes.
		/// </summary>
		private string _CP;
		public string CP { get { return _CP; } set { _CP = value; } }
	}

	// NÍVEL DOS GRUPOS
	[Serializable()]
	public class DetalheGrupo
	{
		/// <summary>
		/// Group-level counterpart of DetalheCR, keyed by idGrupo instead of ID and CR.
		/// </summary>
		private int _idGrupo;
		private decimal _Total;

		/// <summary>
		/// These nine members match DetalheCR's names and types one for one.
		/// </summary>
		private bool _ValidaPlafondCabimento;
		private bool _ValidaPlafondCompromisso;
		private bool _ValidaPlafondDespesa;
		private bool _ValidaPlafondCabimento_Automatico;
		private bool _ValidaPlafondCompromisso_Automatico;
		private bool _ValidaPlafondDespesa_Automatico;
		private decimal _ValidaPlafondCabimento_Valor;
		private decimal _ValidaPlafondCompromisso_Valor;
		private decimal _ValidaPlafondDespesa_Valor;

		/// <summary>
		/// NomeGrupo is the group's display name. It is null until set, so callers that print it
		/// should expect that.
		/// </summary>
		private string _NomeGrupo;

		public int idGrupo { get { return _idGrupo; } set { _idGrupo = value; } }
		public decimal Total { get { return _Total; } set { _Total = value; } }

		public bool ValidaPlafondCabimento { get { return _ValidaPlafondCabimento; } set { _ValidaPlafondCabimento = value; } }
		public bool ValidaPlafondCompromisso { get { return _ValidaPlafondCompromisso; } set { _ValidaPlafondCompromisso = value; } }
		public bool ValidaPlafondDespesa { get { return _ValidaPlafondDespesa; } set { _ValidaPlafondDespesa = value; } }
		public bool ValidaPlafondCabimento_Automatico { get { return _ValidaPlafondCabimento_Automatico; } set { _ValidaPlafondCabimento_Automatico = value; } }
		public bool ValidaPlafondCompromisso_Automatico { get { return _ValidaPlafondCompromisso_Automatico; } set { _ValidaPlafondCompromisso_Automatico = value; } }
		public bool ValidaPlafondDespesa_Automatico { get { return _ValidaPlafondDespesa_Automatico; } set { _ValidaPlafondDespesa_Automatico = value; } }
		public decimal ValidaPlafondCabimento_Valor { get { return _ValidaPlafondCabimento_Valor; } set { _ValidaPlafondCabimento_Valor = value; } }
		public decimal ValidaPlafondCompromisso_Valor { get { return _ValidaPlafondCompromisso_Valor; } set { _ValidaPlafondCompromisso_Valor = value; } }
		public decimal ValidaPlafondDespesa_Valor { get { return _ValidaPlafondDespesa_Valor; } set { _ValidaPlafondDespesa_Valor = value; } }

		public string NomeGrupo { get { return _NomeGrupo; } set { _NomeGrupo = value; } }
	}

	[Serializable()]
	public class DetalheGrupo_RCE
	{
		/// <summary>
		/// Group and RCE pair with a total, the group-level counterpart of DetalheCR_RCE.
		/// </summary>
		private int _idGrupo;
		private string _RCE;

		private decimal _Total;

		public int idGrupo { get { return _idGrupo; } set { _idGrupo = value; } }
		public string RCE { get { return _RCE; } set { _RCE = value; } }

		public decimal Total { get { return _Total; } set { _Total = value; } }
	}
}
