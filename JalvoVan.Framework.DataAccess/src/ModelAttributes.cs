// The assembly-level EDM attributes of IxnoLorEntities' classes: without the relationships the
// navigation properties name, the model does not load.
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using JalvoVan.Framework.DataAccess;

[assembly: EdmSchemaAttribute()]
[assembly: EdmRelationshipAttribute("BaseModel", "FK_BloqueiaAcessosFuncionalidade_Funcionalidades", "Funcionalidades", RelationshipMultiplicity.One, typeof(Funcionalidades), "BloqueiaAcessosFuncionalidade", RelationshipMultiplicity.Many, typeof(BloqueiaAcessosFuncionalidade), true)]
[assembly: EdmRelationshipAttribute("BaseModel", "FK_BloqueiaAcessosFuncionalidadePorEntidade_Funcionalidades", "Funcionalidades", RelationshipMultiplicity.One, typeof(Funcionalidades), "BloqueiaAcessosFuncionalidadePorEntidade", RelationshipMultiplicity.Many, typeof(BloqueiaAcessosFuncionalidadePorEntidade), true)]
[assembly: EdmRelationshipAttribute("BaseModel", "FK_FuncionalidadePerfisPermissoes_AplicacaoPerfis", "AplicacaoPerfis", RelationshipMultiplicity.One, typeof(AplicacaoPerfis), "FuncionalidadePerfisPermissoes", RelationshipMultiplicity.Many, typeof(FuncionalidadePerfisPermissoes), true)]
[assembly: EdmRelationshipAttribute("BaseModel", "FK_FuncionalidadePerfisPermissoes_Funcionalidades", "Funcionalidades", RelationshipMultiplicity.One, typeof(Funcionalidades), "FuncionalidadePerfisPermissoes", RelationshipMultiplicity.Many, typeof(FuncionalidadePerfisPermissoes), true)]
[assembly: EdmRelationshipAttribute("BaseModel", "FK_UtilizadorPerfis_AplicacaoPerfis", "AplicacaoPerfis", RelationshipMultiplicity.One, typeof(AplicacaoPerfis), "UtilizadorPerfis", RelationshipMultiplicity.Many, typeof(UtilizadorPerfis), true)]
