/*
 * Extends the responsibility-centre record with two boolean admin flags, AdminSistema and
 * AdminGrupo, both false until set. Every inherited property and the empty Dispose come unchanged
 * from the base class.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    /// <summary>
    /// SerializableAttribute is not inherited, so this type needs it again to be serializable like
    /// its base.
    /// </summary>
    [Serializable()]
    public class BEGruposEntidades_CentrosResponsabilidadeInfoAdmin : BEGruposEntidades_CentrosResponsabilidade
    {
        private bool _AdminSistema;
        private bool _AdminGrupo;

        public bool AdminSistema
        {
            set { this._AdminSistema = value; }
            get { return this._AdminSistema; }
        }
        public bool AdminGrupo
        {
            set { this._AdminGrupo = value; }
            get { return this._AdminGrupo; }
        }
    }
}
