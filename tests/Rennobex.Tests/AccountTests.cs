/*
 * Calls the client managers and ApiTalker directly against the server. The tests cover sign-in,
 * registration with activation, password recovery and change, the profile image, family members,
 * push tokens, the captcha after failed logins, and the refusal of calls without a valid token.
 * Codes and captcha answers that the server would send are read from its state S, for example
 * S.ByLogin(login).Code. The managers keep their results and their last error in members, which
 * the tests read right after each call.
 */
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using LorraVel.Core.Managers;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.DataAccessLayer;
using Xunit;

namespace Rennobex.Tests
{
    public class AccountTests : ServerTest
    {
        [Fact]
        public async Task SignIn_GivesATokenThatOpensTheProfile()
        {
            await SignIn();
            var client = new ManagerClient();
            // LoadData uses the token from SignIn; Accepted means the profile fields read below
            // were filled.
            Assert.Equal(HttpStatusCode.Accepted, await client.LoadData());
            Assert.Equal("Алексей", client.Client.ClientFirstName);
            Assert.Equal("Москва", client.Client.LocationName);
        }

        [Fact]
        public async Task RegisterThenActivate()
        {
            var talker = new ApiTalker();
            Assert.Equal(HttpStatusCode.Accepted, await talker.Registrate("+79991112233", "new@rennobex.example", "secret1", "Сидоров", "Иван"));
            // The same phone with another email is refused with Conflict, so the phone alone
            // blocks a second account.
            Assert.Equal(HttpStatusCode.Conflict, await talker.Registrate("+79991112233", "other@rennobex.example", "secret1", "Сидоров", "Иван"));
            // Before activation the login fails, and the reason is kept in the talker's error
            // message.
            Assert.NotEqual(HttpStatusCode.Accepted, await talker.Login("new@rennobex.example", "secret1"));
            Assert.Contains("not activated", ((ManagerExceptionObj)talker).MessageException);

            var code = S.ByLogin("+79991112233").Code;
            // A wrong code is refused with Forbidden and leaves the account inactive, so the right
            // code still works on the next call.
            Assert.Equal(HttpStatusCode.Forbidden, await talker.Activate("new@rennobex.example", "000"));
            Assert.Equal(HttpStatusCode.Accepted, await talker.Activate("new@rennobex.example", code));
            await SignIn("+79991112233", "secret1");
        }

        [Fact]
        public async Task ForgotAndChangePassword()
        {
            var talker = new ApiTalker();
            // An unknown login yields NotFound, with the message on the static
            // ApiTalker.MessageException.
            Assert.Equal(HttpStatusCode.NotFound, await talker.ForgotPassword("nobody@rennobex.example"));
            Assert.Contains("No account", ApiTalker.MessageException.Message);

            Assert.Equal(HttpStatusCode.Accepted, await talker.ForgotPassword(Login));
            Assert.Equal(HttpStatusCode.Accepted, await talker.ForgotPasswordConfirm(Login, S.ByLogin(Login).Code, "fresh-1"));
            // After the confirmed reset the old password is refused.
            Assert.Equal(HttpStatusCode.Forbidden, await talker.Login(Login, Password));
            await SignIn(Login, "fresh-1");

            // ChangePassword acts on the signed-in session and checks the current password first.
            Assert.Equal(HttpStatusCode.Forbidden, await talker.ChangePassword("wrong", "fresh-2", "fresh-2"));
            Assert.Equal(HttpStatusCode.Accepted, await talker.ChangePassword("fresh-1", "fresh-2", "fresh-2"));
            await SignIn(Login, "fresh-2");
        }

        [Fact]
        public async Task ProfileEditWithImage()
        {
            await SignIn();
            var image = await ImageManager.ImageAdd(new byte[] { 1, 2, 3 });
            var url = await ImageManager.ImageUrlGet(image);
            // The uploaded bytes come back unchanged from the URL the server gives for the image
            // id.
            Assert.Equal(new byte[] { 1, 2, 3 }, await Http.GetByteArrayAsync(url));

            Assert.Equal(HttpStatusCode.Accepted, await ManagerClient.EditClient("Алекс", "Петров", "Н.", null, null, image));
            var client = new ManagerClient();
            await client.LoadData();
            Assert.Equal("Алекс", client.Client.ClientFirstName);
            Assert.Equal(url, client.Client.ClientImageUrl);
        }

        [Fact]
        public async Task FamilyAddAndRemoveWithCode()
        {
            await SignIn();
            Assert.Equal(HttpStatusCode.Accepted, await FamilyManager.FamilyListGet());
            // The list holds the account holder first, then Маша; FamilyNames, checked below,
            // leaves the holder out.
            Assert.Equal(new[] { "Алексей", "Маша" }, FamilyManager.ListFamilyItems.Select(f => f.FirstName));

            Assert.Equal(HttpStatusCode.Accepted, await FamilyManager.ChildAdd("Петя", "Петров", null, "111-222-333 44"));
            await FamilyManager.FamilyListGet();
            Assert.Equal("Маша, Петя", FamilyManager.FamilyNames);

            var child = FamilyManager.ListFamilyItems.Last();
            Assert.Equal(HttpStatusCode.Accepted, await FamilyManager.RemoveFamilyMemberRequest(child));
            // Removal takes two steps: the request makes the server issue a code, and only a
            // confirm with that code removes the member. A wrong code gives Forbidden and the
            // message "Wrong code".
            Assert.Equal(HttpStatusCode.Forbidden, await FamilyManager.RemoveFamilyMemberConfirm(child, "0"));
            Assert.Equal("Wrong code", FamilyManager.MessageException.Message);
            Assert.Equal(HttpStatusCode.Accepted, await FamilyManager.RemoveFamilyMemberConfirm(child, S.ByLogin(Login).Code));
            // The count is back to two without another FamilyListGet call.
            Assert.Equal(2, FamilyManager.ListFamilyItems.Count);
        }

        [Fact]
        public async Task PushTokenIsKept()
        {
            // Without a session the token is refused and not stored, so only the later call adds
            // an entry.
            Assert.Equal(HttpStatusCode.Unauthorized, await ManagerPushNot.SendToken("device-1", "pns-1", "gcm", false, "Pixel"));
            await SignIn();
            Assert.Equal(HttpStatusCode.Accepted, await ManagerPushNot.SendToken("device-1", "pns-1", "gcm", true, "Pixel", "Phone"));
            var token = Assert.Single(S.Push);
            Assert.Equal("pns-1", token["PNSToken"]);
            // The tablet flag is kept as the string "1".
            Assert.Equal("1", token["IsTablet"]);
        }

        [Fact]
        public async Task WrongPasswordThenCaptcha()
        {
            var talker = new ApiTalker();
            var captcha = new ManagerCaptcha();
            // An empty id means no captcha is needed.
            Assert.Equal("", await captcha.CaptchaNeed());
            for (var i = 0; i < 3; i++)
                Assert.Equal(HttpStatusCode.Forbidden, await talker.Login(Login, "wrong"));
            Assert.Equal("Wrong login or password", ((ManagerExceptionObj)talker).MessageException);

            var id = await captcha.CaptchaNeed();
            Assert.NotEmpty(await captcha.CaptchaGet(id));
            // Once a captcha is due, the right password alone is refused. The id is fetched again,
            // then sent with its answer taken from S.Captchas.
            Assert.Equal(HttpStatusCode.Forbidden, await talker.Login(Login, Password));
            id = await captcha.CaptchaNeed();
            Assert.Equal(HttpStatusCode.Accepted, await talker.Login(Login, Password, id, S.Captchas[id]));
            // A successful login clears the captcha requirement.
            Assert.Equal("", await captcha.CaptchaNeed());
        }

        [Fact]
        public async Task PersonalCallsWithoutTokenAreRefused()
        {
            var client = new ManagerClient();
            Assert.Equal(HttpStatusCode.Unauthorized, await client.LoadData());
            // A forged token is refused just like a missing one.
            ApiHelper.Token = "forged";
            Assert.Equal(HttpStatusCode.Unauthorized, await FamilyManager.FamilyListGet());
            // The storage call returns null instead of a status and sets a message asking the user
            // to sign in.
            Assert.Null(await Rennobex.Core.BusinessLayer.Managers.Storage.ManagerStorage.LS());
            Assert.Contains("Sign in", Rennobex.Core.BusinessLayer.Managers.Storage.ManagerStorage.MessageException.Message);
        }
    }
}
