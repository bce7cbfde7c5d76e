/*
 * Drives the app with scripted commands and checks the text dump of each screen: sign-in with a
 * wrong password and a captcha, registration and activation, password recovery, profile and
 * family, documents, chats, news and pushes. The asserts read screens[n] as the screen after the
 * n-th command, with screens[0] as the start screen. Tests that need an account start from
 * SignedIn, so their own commands begin at screens[5]. Where the app needs a code or captcha known
 * only at run time, a lambda passed first supplies it for the {0} in a command.
 */
using System;
using System.IO;
using System.Linq;
using RennobexServer;
using Xunit;

namespace Rennobex.Tests
{
    /// <summary>Sign in, registration, password recovery, profile and family, documents, chats, news and pushes, from the drawer of the start screen.</summary>
    public class AccountAppTests : AppTest
    {
        /// <summary>
        /// Opens drawer row 5 (Sign in), types Login and Password and taps btn_SignIn, then appends
        /// the test's commands. With these four in front, screens[5] is the first screen after
        /// sign-in.
        /// </summary>
        static string[] SignedIn(params string[] commands)
        {
            return new[] { "item tabViewMenu 5", "type edtTxt_Login " + Login, "type edtTxt_Password " + Password, "tap btn_SignIn" }.Concat(commands).ToArray();
        }

        [Fact]
        public void WrongPasswordIsRefusedThenACaptchaIsAskedAndSignInSucceeds()
        {
            // The lambda takes the first stored captcha for the {0} of the captcha command. The
            // three taps give screens 4 to 6: the first wrong password shows only a toast with no
            // dialog, and by the third tap a captcha dialog is up. The right password and the
            // captcha then sign in at screens[9].
            var screens = Run(() => S.Captchas.Values.FirstOrDefault(), "item tabViewMenu 5", "type edtTxt_Login " + Login, "type edtTxt_Password wrong",
                "tap btn_SignIn", "tap btn_SignIn", "tap btn_SignIn", "type edtTxt_Password " + Password, "type editTextCaptcha {0}", "dialog positive");
            Assert.Contains("5: Sign in", screens[0]);
            Assert.Contains("activity SignInActivity \"Sign in\"", screens[1]);
            Assert.Contains("toast: Service error Wrong login or password", screens[4]);
            Assert.DoesNotContain("dialog", screens[4]);
            Assert.Contains("dialog \"Enter the text from the picture\"", screens[6]);

            // After sign-in the start screen is back, drawer row 0 holds the user's name and row 3
            // My documents, and no Sign in row is left.
            Assert.Contains("activity GmapSearchExpertActivity", screens[9]);
            Assert.Contains("toast: Signed in", screens[9]);
            Assert.Contains("0: Алексей\nПетров", screens[9]);
            Assert.Contains("3: My documents", screens[9]);
            Assert.DoesNotContain("Sign in", screens[9].Replace("toast: Signed in", ""));
        }

        [Fact]
        public void RegistersActivatesWithThePrintedCodeAndSignsIn()
        {
            // The lambda finds the account registered with this e-mail and gives its Code, or null
            // while no such account exists, for the {0} of the activation command.
            var screens = Run(() => S.Accounts.FirstOrDefault(a => a.Email == "olga@example.org")?.Code, "item tabViewMenu 6",
                "type editTextRegSurname Соколова", "type editTextRegName Ольга", "type editTextRegPhone +79990000002", "type editTextRegEmail olga@example.org",
                "type editTextRegPassword olga2025", "tap buttonRegistrate", "type editTextActCode {0}", "tap buttonActivate", "item tabViewMenu 5", "tap btn_SignIn");
            // Tapping buttonRegistrate opens activation with the phone filled in, and activating
            // returns to the start screen. The sign-in screen then already has the phone as login,
            // and a bare tap on btn_SignIn (command 11, with nothing typed) is expected to sign in
            // as the new user.
            Assert.Contains("activity RegistrationActivity \"Registration\"", screens[1]);
            Assert.Contains("activity RegistrationActivity \"Account activation\"", screens[7]);
            Assert.Contains("editTextActPhone: EditText \"+79990000002\"", screens[7]);
            Assert.Contains("activity GmapSearchExpertActivity", screens[9]);
            Assert.Contains("edtTxt_Login: EditText \"+79990000002\"", screens[10]);
            Assert.Contains("toast: Signed in", screens[11]);
            Assert.Contains("0: Ольга\nСоколова", screens[11]);
        }

        [Fact]
        public void RecoversThePasswordWithThePrintedCodeAndSignsInWithTheNewOne()
        {
            // The first account's code fills the {0}, and the new password must then work for a
            // fresh sign-in in commands 9 to 11.
            var screens = Run(() => S.Accounts[0].Code, "item tabViewMenu 5", "menu Recovery", "type editTextPhoneNumber " + Login, "tap buttonForgotPassword",
                "type editTextConfirmCode {0}", "type editTextNewPassword novyi2025", "type editTextConfirmPassword novyi2025", "tap buttonChangePassword",
                "type edtTxt_Login " + Login, "type edtTxt_Password novyi2025", "tap btn_SignIn");
            Assert.Contains("activity PasswordRecovery \"Password recovery\"", screens[2]);
            // Right after buttonForgotPassword the code field is still empty, so the code has to
            // come from the {0} command. A successful change goes back to SignInActivity with a
            // toast.
            Assert.Contains("editTextConfirmCode: EditText \"\"", screens[4]);
            Assert.Contains("activity SignInActivity", screens[8]);
            Assert.Contains("toast: The password has been changed", screens[8]);
            Assert.Contains("toast: Signed in", screens[11]);
        }

        [Fact]
        public void EditsTheProfileAndAddsAChild()
        {
            // Once signed in, drawer row 0 opens the user's own profile. listViewFamily row 2 is
            // the add row at that point, since the one family member sits in row 1.
            var screens = Run(SignedIn("item tabViewMenu 0", "tap buttonProfileEdit", "type editTextProfileMidname Петрович", "type editTextProfileSnils 123-456-789 64", "tap buttonProfileSave",
                "item listViewFamily 2", "type editTextProfileSurmame Петров", "type editTextProfileName Ваня", "type editTextProfileSnils 111-222-333 44", "tap buttonProfileSave",
                "tap buttonProfileEdit"));
            Assert.Contains("activity ClientProfileActivity \"My profile\"", screens[5]);
            Assert.Contains("textViewProfileName: TextView \"Петров Алексей Николаевич\"", screens[5]);
            Assert.Contains("1: Петрова Маша", screens[5]);
            // Editing starts from the saved middle name, and after saving, the new one shows in
            // the full name at screens[9].
            Assert.Contains("editTextProfileMidname: EditText \"Николаевич\"", screens[6]);
            Assert.Contains("textViewProfileName: TextView \"Петров Алексей Петрович\"", screens[9]);
            Assert.Contains("activity ClientProfileActivity \"New family member\"", screens[10]);
            // With the child added the list has four rows: the child in row 2 and the add row
            // moved to row 3. Editing the own profile afterwards must still show the account's
            // SNILS, not the child's.
            Assert.Contains("listViewFamily: ListView (4 rows)", screens[14]);
            Assert.Contains("2: Петров Ваня", screens[14]);
            Assert.Contains("3: Add family member", screens[14]);
            Assert.Contains("editTextProfileSnils: EditText \"123-456-789 64\"", screens[15]);
        }

        [Fact]
        public void MakesAFolderUploadsRenamesAndDeletesAFile()
        {
            // A folder with a fresh random name keeps the picked file's name fixed as analiz
            // krovi.txt, which the toast and list are checked against.
            var file = Path.Combine(Path.GetTempPath(), "rennobex-test-" + Guid.NewGuid().ToString("N"), "analiz krovi.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "Гемоглобин 140");
            var screens = Run(SignedIn("item tabViewMenu 3", "menu my_documents_menu_action_create", "type renameFileName Анализы", "dialog positive",
                "pick " + file, "menu my_documents_menu_action_upload", "longitem lvAnimalAppointment 1", "dialog item 0", "type renameFileName Кровь.txt", "dialog positive",
                "longitem lvAnimalAppointment 1", "dialog item 1", "dialog positive"));
            // The temporary folder is removed as soon as Run returns, before the asserts.
            Directory.Delete(Path.GetDirectoryName(file), true);
            Assert.Contains("activity MyDocumentsActivity", screens[5]);
            Assert.Contains("This folder is empty", screens[5]);
            // The new folder is row 0 and the upload row 1, so both long presses on row 1 reach
            // the file. Its dialog offers rename at item 0 and Delete at item 1.
            Assert.Contains("activity MyDocumentsActivity \"My files\"", screens[8]);
            Assert.Contains("0: Анализы", screens[8]);
            Assert.Contains("toast: File analiz krovi.txt added", screens[10]);
            Assert.Contains("1: analiz krovi.txt", screens[10]);
            Assert.Contains("item 1: Delete", screens[11]);
            Assert.Contains("1: Кровь.txt", screens[14]);
            // Delete first asks for confirmation naming the renamed file, and afterwards only the
            // folder is left.
            Assert.Contains("FileNameTextView: TextView \"Кровь.txt\"", screens[16]);
            Assert.Contains("lvAnimalAppointment: ListView (1 rows)\n    0: Анализы", screens[17]);
        }

        [Fact]
        public void OpensMyChatWithTheDoctorAndSendsAMessage()
        {
            // Drawer row 4 opens the chats, and the first chat starts with no messages. After
            // sending, the message is listed under the sender's first name and the input is
            // cleared.
            var screens = Run(SignedIn("item tabViewMenu 4", "item messages 0", "type edit_text_message Здравствуйте, доктор", "tap button_send"));
            Assert.Contains("activity MyClientChatsActivity \"My chats\"", screens[5]);
            Assert.Contains("0: Орлова Мария Игоревна | Service: chat with doctor", screens[5]);
            Assert.Contains("activity ChatActivity", screens[6]);
            Assert.Contains("list_view_messages: ListView (0 rows)", screens[6]);
            Assert.Contains("0: Алексей | Здравствуйте, доктор", screens[8]);
            Assert.Contains("edit_text_message: EditText \"\"", screens[8]);
        }

        [Fact]
        public void ListsTheNewsAndOpensOne()
        {
            // Signed out, drawer row 0 opens the news. Each row reads title, date and lead joined
            // by a bar, and row 1 opens the second article.
            var screens = Run("item tabViewMenu 0", "item lentaListView 1");
            Assert.Contains("activity LentaOfNewsActivity \"News\"", screens[1]);
            Assert.Contains("lentaListView: ListView (2 rows)", screens[1]);
            Assert.Contains("0: Онлайн-консультации | 2025-10-15 | Врач по видеосвязи", screens[1]);
            Assert.Contains("textViewNameLenta: TextView \"Открылась клиника Арбат\"", screens[2]);
            Assert.Contains("textViewLentaTextLongLead: TextView \"На Арбате открылась семейная клиника с педиатром.\"", screens[2]);
        }

        [Fact]
        public void ANewsTitleWithABarIsListedWithTheOthers()
        {
            // This title holds a bar, the same separator the rows use between title, date and
            // lead. It must still count as one more row beside the two that
            // ListsTheNewsAndOpensOne expects.
            S.News.Insert(0, new News { Id = "holidays_3", Title = "Приём | праздники", Date = "2025-12-20", Lead = "Часы работы", LongLead = "В праздники клиники работают до 15:00.",
                Subtitle = "Расписание", Text = "Запись в приложении Rennobex." });
            var screens = Run("item tabViewMenu 0");
            Assert.Contains("lentaListView: ListView (3 rows)", screens[1]);
        }

        [Fact]
        public void APushOpensTheVisitOrReviewItNamesOrTheStartScreen()
        {
            // Push values are links on the address in RENNOBEX_API_URL: visit/ with a slot id,
            // news, or a visit link with /review.
            var api = Environment.GetEnvironmentVariable("RENNOBEX_API_URL");
            // Single throws unless exactly one visit exists at this point, so this link to the
            // existing visit is built ahead of the booking below.
            var visit = api + "visit/" + S.Visits.Single().Slot.Id;
            var slot = S.Slots.First(x => x.Expert == 4 && !x.Passed);
            // Books expert 4 on that expert's first slot not yet passed, so the first push names a
            // visit that can still be cancelled.
            S.Book(new Visit { Id = S.Next(), Account = 1, Patient = S.Accounts[0].Guuid, Expert = 4, ClinicService = 301, Slot = slot, Services = { 301 } });
            var screens = Run(SignedIn("push message=Visit value=" + api + "visit/" + slot.Id, "tap btnCancelVisit",
                "push message=News value=" + api + "news", "push message=Review value=" + visit + "/review",
                "push message=Visit value=" + api + "visit/999999"));
            // The visit push opens the visit with a Cancel visit button. Cancelling must clear
            // Visit on the same slot object this test holds.
            Assert.Contains("activity SubmitVisitAcivity", screens[5]);
            Assert.Contains("Орлова Мария", screens[5]);
            Assert.Contains("txtClinic: TextView \"Семейная клиника Арбат\"", screens[5]);
            Assert.Contains("btnSubmitVisit: Button \"Cancel visit\"", screens[5]);
            Assert.Contains("toast: The visit is cancelled", screens[6]);
            Assert.Null(slot.Visit);
            // A News push leads to the start screen and a Review push to the review screen for the
            // existing visit. visit/999999 still opens SubmitVisitAcivity.
            Assert.Contains("activity GmapSearchExpertActivity", screens[7]);
            Assert.Contains("activity ExpertReviewActivity", screens[8]);
            Assert.Contains("Орлова Мария", screens[8]);
            Assert.Contains("activity SubmitVisitAcivity", screens[9]);
        }
    }
}
