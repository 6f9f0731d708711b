/*
 * Reads user profile records from database views through a ProfileManagerEntities context, each
 * method looking up rows for one login. Every method opens its own context in a using block and
 * runs its query with ToList or FirstOrDefault before the context is disposed, so calls share no
 * state and need no set order. Most methods match the login case-insensitively by upper-casing
 * both sides.
 */
using System.Collections.Generic;
using System.Linq;
 namespace JalvoVan.Framework.ProfileManager{ public class BLLUserProfiles	{ public List<JalvoVan.Framework.ProfileManager.VW_UserProfiles> GetUserProfiles(string login) { using (var context = new JalvoVan.Framework.ProfileManager.ProfileManagerEntities()) { return context.VW_UserProfiles.Where(p =>            p.Login.ToUpper() == login.ToUpper()).ToList();}}
	public JalvoVan.Framework.ProfileManager.VW_UserProfiles GetUserPrimaryProfile(string login)
	{
        // Returns null when no row for the login has Principal set to true. With several such
        // rows, no ordering is applied, so which one comes back is not fixed.
        using (var context = new JalvoVan.Framework.ProfileManager.ProfileManagerEntities()) { return context.VW_UserProfiles.Where(p => p.Login.ToUpper() == login.ToUpper() && p.Principal == true).FirstOrDefault();}
    }

	public List<JalvoVan.Framework.ProfileManager.VW_UserProfiles> GetUserSecondaryProfile(string login) { using (var context = new JalvoVan.Framework.ProfileManager.ProfileManagerEntities()) { return context.VW_UserProfiles.Where(p =>p.Login.ToUpper() == login.ToUpper() && p.Principal == false).ToList(); }
    }

	public List<JalvoVan.Framework.ProfileManager.VW_UserActiveProfiles> GetUserActiveSecondaryProfile(string login) { using (var context = new JalvoVan.Framework.ProfileManager.ProfileManagerEntities()) { return context.VW_UserActiveProfiles.Where(p =>p.Login.ToUpper() == login.ToUpper() && p.Principal == false).ToList(); }
    }
	public List<JalvoVan.Framework.ProfileManager.VW_UserActiveProfiles> GetUserActiveProfiles(string login) { using (var context = new JalvoVan.Framework.ProfileManager.ProfileManagerEntities()) { return context.VW_UserActiveProfiles.Where(p =>p.Login.ToUpper() == login.ToUpper()).ToList(); }}

	/// <summary>
	/// The only static method here, and it compares login without upper-casing, so case handling is
	/// left to the database comparison.
	/// </summary>
	public static List<string> GetVisibleActiveSecProfiles(string login)
	{
		using (var context = new JalvoVan.Framework.ProfileManager.ProfileManagerEntities())
		{
			// Joins each active user profile to its profile definition on Perfil equals Codigo. It
			// keeps only non-primary profiles whose definition has MostraDesignacao set, and
			// selects the Designacao text.
			IQueryable<string> designacoes =
			from per in context.VW_UserActiveProfiles
			join perfV in context.VW_Profiles on per.Perfil equals perfV.Codigo
			where per.Login == login && perfV.MostraDesignacao == true && per.Principal == false
			select perfV.Designacao;
			// Distinct collapses shared names, so two secondary profiles with the same designation
			// give one string.
			return designacoes.Distinct().ToList();
		}
	}

	public JalvoVan.Framework.ProfileManager.VW_UserPrimaryProfile GetSPUserPrimaryProfile(string login)
	{
        using (var context = new JalvoVan.Framework.ProfileManager.ProfileManagerEntities()) { return context.VW_UserPrimaryProfile.Where(p => p.Login.ToUpper() == login.ToUpper()).FirstOrDefault(); }
	}

	public JalvoVan.Framework.ProfileManager.VW_SP_UserPrimaryProfile GetSharePointPrimaryProfile(string login)
	{
        using (var context = new JalvoVan.Framework.ProfileManager.ProfileManagerEntities()) { return context.VW_SP_UserPrimaryProfile.Where(p => p.Login.ToUpper() == login.ToUpper()).FirstOrDefault(); }
    }


	public List<JalvoVan.Framework.ProfileManager.VW_SP_UserSecundaryProfiles> GetSharePointSecundaryProfile(string login) { using (var context = new JalvoVan.Framework.ProfileManager.ProfileManagerEntities()) { return context.VW_SP_UserSecundaryProfiles.Where(p =>p.Login.ToUpper() == login.ToUpper()).ToList(); }}

	public JalvoVan.Framework.ProfileManager.VW_SP_UserImpersonation GetUserImpersonation(string authUser)
	{
        // Only rows with Ativo true count, so an inactive impersonation entry for authUser yields
        // null.
        using (var context = new JalvoVan.Framework.ProfileManager.ProfileManagerEntities()) { return context.VW_SP_UserImpersonation.Where(p => p.AuthUser.ToUpper() == authUser.ToUpper() && p.Ativo == true).FirstOrDefault(); }
    }
}}
