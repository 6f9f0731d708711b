/*
 * Checks the profile, impersonation, photo and unit lookups against the test database. Each test
 * builds a fresh BLLUserProfiles or BLLUserPhoto, or calls static BLL methods, and compares the
 * results with known rows. The photo test writes, replaces and deletes its own login's photo, so
 * it leaves no row behind when it passes. The class's collection attribute puts it in the
 * database's xUnit collection, whose tests are not run in parallel with one another.
 */
using System.Drawing;
using System.Linq;
using JalvoVan.Framework.ProfileManager;
using Xunit;

namespace JalvoVan.Tests
{
    [Collection(Database.Name)]
    public class ProfileManagerTests
    {
        private const string Login = Database.Login;

        [Fact]
        public void DirectoryProfilesOfAPersonAreRead()
        {
            var profiles = new BLLUserProfiles();
            // This login's three profiles are the primary TECNICO and the secondary COORD and
            // VOGAL checked below.
            Assert.Equal(3, profiles.GetUserProfiles("UTILIZADOR.TESTE").Count);
            Assert.Equal("TECNICO", profiles.GetUserPrimaryProfile(Login).Perfil);
            // The order is sorted so the check does not depend on the order in which the rows come
            // back.
            Assert.Equal(new[] { "COORD", "VOGAL" }, profiles.GetUserSecondaryProfile(Login).Select(p => p.Perfil).OrderBy(p => p));
            Assert.Equal(new[] { "COORD" }, profiles.GetUserActiveSecondaryProfile(Login).Select(p => p.Perfil));
            // Two is one primary plus the one active secondary, COORD, found just above.
            Assert.Equal(2, profiles.GetUserActiveProfiles(Login).Count);
            // The static method returns display names, not profile codes.
            Assert.Equal(new[] { "Coordenador de Equipa" }, BLLUserProfiles.GetVisibleActiveSecProfiles(Login));

            VW_UserPrimaryProfile primary = profiles.GetSPUserPrimaryProfile(Login);
            Assert.Equal("P1001", primary.CodigoPessoa);
            Assert.Equal("DSI - Direção de Serviços de Informática", primary.DisplayUnidade);
            Assert.Equal("2020", profiles.GetSharePointPrimaryProfile(Login).AnoEntidade);
            Assert.Equal("Coordenador de Equipa", profiles.GetSharePointSecundaryProfile(Login).Single().DesignacaoPerfilSecundario);
        }

        [Fact]
        public void ActiveImpersonationOfAnAuthenticatedUserIsFound()
        {
            // The administrator's active impersonation names Login as the user taken on, while
            // Login itself impersonates no one and gets null.
            Assert.Equal(Login, new BLLUserProfiles().GetUserImpersonation("ADMIN.TESTE").ImpersonateUser);
            Assert.Null(new BLLUserProfiles().GetUserImpersonation(Login));
        }

        [Fact]
        public void UserPhotoIsWrittenReadReplacedAndDeleted()
        {
            const string login = "foto.teste";
            byte[] red = Jpeg(Color.Red, 8), blue = Jpeg(Color.Blue, 4);

            BLLUserPhoto.UpdateUserPhotoImageByLogin(login, red, null);
            // The photo is written under a lower-case login and read under an upper-case one, so
            // the lookup must ignore case; xUnit compares the byte arrays element by element.
            Assert.Equal(red, new BLLUserPhoto().GetUserPhotoByLogin("FOTO.TESTE").Photo);

            // The third argument is the photo being replaced, here the red one written above.
            BLLUserPhoto.UpdateUserPhotoImageByLogin(login, blue, red);
            // The blue image is 4×4 and the red one 8×8, so this size proves that the replacement
            // took effect.
            Assert.Equal(new Size(4, 4), new BLLUserPhoto().GetUserPhotoImageByLogin(login).Size);

            BLLUserPhoto.DeleteUserPhotoImageByLogin(login);
            Assert.Null(new BLLUserPhoto().GetUserPhotoByLogin(login));
        }

        [Fact]
        public void UnitIsFoundByItsCode()
        {
            VW_Unidades unit = BLLUnidades.GetInfoUnidade("DSI");
            Assert.Equal("Direção de Serviços de Informática", unit.NomeUnidade);
            // Following the unit's parent code leads to the top unit.
            Assert.Equal("Universidade", BLLUnidades.GetInfoUnidade(unit.CodigoUnidadeMae).NomeUnidade);
            // An unknown code yields null rather than an exception.
            Assert.Null(BLLUnidades.GetInfoUnidade("NENHUMA"));
        }

        /// <summary>
        /// Builds a square JPEG of one colour, so two photos can be told apart by their pixel size.
        /// </summary>
        private static byte[] Jpeg(Color color, int size)
        {
            using (var bmp = new Bitmap(size, size))
            {
                // The Graphics is disposed before encoding, so the fill is finished when the
                // bitmap is saved.
                using (var g = Graphics.FromImage(bmp)) g.Clear(color);
                return ImageUtils.imageToByteArrayJpeg(bmp);
            }
        }
    }
}
