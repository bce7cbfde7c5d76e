/*
 * Drives the patient's path through the app with Run's screen dumps, then checks the server state
 * S for the visit, review, file and payment records the app created or left. Command lists are
 * kept as reusable pieces and joined with Commands: sign-in from the drawer or after a redirect,
 * and the route to tomorrow's schedule of the first doctor. Screen indexes in each test count
 * across all pieces. Some tests seed S before Run, with a file or two booked visits, so the app
 * sees them on its first load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RennobexServer;
using Xunit;

namespace Rennobex.Tests
{
    /// <summary>A doctor's details and reviews, booking a visit, the request form, my visits and payment, from the start screen.</summary>
    public class DoctorVisitAppTests : AppTest
    {
        /// <summary>
        /// Used where the app has already opened the sign-in screen itself; its three steps take
        /// three screens.
        /// </summary>
        static readonly string[] SignInForm = { "type edtTxt_Login " + Login, "type edtTxt_Password " + Password, "tap btn_SignIn" };
        /// <summary>
        /// Drawer row 5 opens sign-in first, so this piece takes four screens, and screen 4 is the
        /// first after sign-in.
        /// </summary>
        static readonly string[] DrawerSignIn = new[] { "item tabViewMenu 5" }.Concat(SignInForm).ToArray();

        /// <summary>Орлова Мария (first in the list) sees patients every day from 09:00 to 12:00; tomorrow is the schedule's day 1.</summary>
        static readonly string[] OrlovaTomorrow = { "tap btnSearch", "item listView 0", "item DoctorScheduleCalendar 1" };

        /// <summary>
        /// Flattens the pieces, in order, into one command array for Run.
        /// </summary>
        static string[] Commands(params IEnumerable<string>[] parts)
        {
            return parts.SelectMany(p => p).ToArray();
        }

        [Fact]
        public void DoctorDetailsShowTheScheduleInfoClinicsOnTheMapAndReviews()
        {
            // Doctor row 2 from an unfiltered search opens details with a 90-row calendar; tabs 1
            // to 3 are info, the clinics' map and reviews.
            var screens = Run("tap btnSearch", "item listView 2", "tab 1", "tab 2", "tab 3");
            Assert.Contains("activity DoctorScheduleActivity \"Doctor details\"", screens[2]);
            Assert.Contains("doctorFIOtextView: TextView \"Иванов Пётр\"", screens[2]);
            Assert.Contains("DoctorScheduleCalendar: GridView (90 rows)", screens[2]);

            Assert.Contains("activity DoctorInfoActivity", screens[3]);
            Assert.Contains("0: Specialization | Терапевт", screens[3]);
            Assert.Contains("About doctor | Терапевт с двадцатилетним опытом.", screens[3]);
            Assert.Contains("Clinic name | Клиника Здоровье (Многопрофильная)", screens[3]);
            Assert.Contains("Clinic name | Семейная клиника Арбат (Семейная)", screens[3]);

            Assert.Contains("activity GmapSomePointActivity", screens[4]);
            // Only coordinate prefixes are checked, so later digits and their formatting do not
            // matter.
            Assert.Contains(": Клиника Здоровье (55.76", screens[4]);
            Assert.Contains(": Семейная клиника Арбат (55.74", screens[4]);

            Assert.Contains("activity ReviewActivity", screens[5]);
            Assert.Contains("ListView: ListView (2 rows)", screens[5]);
            Assert.Contains("Виктор Л. | 06/01/2025 | Rennobex | Всё объяснил.", screens[5]);
            Assert.Contains("Анна К. | 02/10/2025 | Rennobex | Внимательный врач.", screens[5]);
        }

        [Fact]
        public void ReviewIsWrittenAndThenListed()
        {
            // Four sign-in screens come first, then the search, doctor row 0 and the reviews tab
            // (screen 7, one review). The review dialog opens empty with OK. After rating 4, text
            // and OK the dialog is gone, and the list has two rows, the new one last with today's
            // date in invariant MM/dd/yyyy.
            var screens = Run(Commands(DrawerSignIn, new[] { "tap btnSearch", "item listView 0", "tab 3", "menu menuItemMakeReview",
                "type ratingBar 4", "type reviewEditText Внимательна к детям", "dialog positive", "tab 0", "tap doctorFIOtextView" }));
            Assert.Contains("ListView: ListView (1 rows)", screens[7]);
            Assert.Contains("reviewEditText: EditText \"\"", screens[8]);
            Assert.Contains("button positive: OK", screens[8]);
            Assert.DoesNotContain("dialog ", screens[11]);
            Assert.Contains("ListView: ListView (2 rows)", screens[11]);
            Assert.Contains("1: Алексей Петров | " + DateTime.Today.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + " | Rennobex | Внимательна к детям", screens[11]);
            // The server keeps rating 4 on doctor 4 from account 1, the signed-in account; tapping
            // the name from tab 0 opens the chat.
            Assert.Equal(4, S.Doctors.Single(d => d.Id == 4).Reviews.Single(r => r.Account == 1).Rating);
            Assert.Contains("activity ChatActivity", screens[13]);
        }

        [Fact]
        public void VisitIsBookedAfterSignInThenCancelledAndTheTimeIsFreeAgain()
        {
            // Tomorrow's slot list has nine rows, 09:00 to 11:40 in 20-minute steps, so row 2 is
            // 09:40. Booking before sign-in redirects to sign-in with a toast, so the same row is
            // chosen again after the three sign-in steps (screen 8). Patient row 1, service row 0
            // and a comment are set, and the visit is booked (16) and then cancelled (17).
            var screens = Run(Commands(OrlovaTomorrow, new[] { "item DoctorScheduleTiming 2", "tap DoctorScheduleVisitButton" }, SignInForm,
                new[] { "item DoctorScheduleTiming 2", "tap DoctorScheduleVisitButton", "item spinnerPatients 1", "tap spinnerChooseSevices", "item listView1 0",
                    "dialog positive", "type editTextComment Кашель три дня", "tap btnSubmitVisit", "tap btnCancelVisit",
                    "back", "item DoctorScheduleCalendar 1", "item DoctorScheduleTiming 2", "tap DoctorScheduleVisitButton" }));
            Assert.Contains("DoctorScheduleTiming: ListView (9 rows)", screens[3]);
            Assert.Contains("2: 09:40", screens[3]);
            Assert.Contains("toast: Please sign in to book a visit", screens[5]);
            Assert.Contains("activity SignInActivity", screens[5]);
            Assert.Contains("toast: Signed in", screens[8]);

            Assert.Contains("activity SubmitVisitAcivity \"Book a visit\"", screens[10]);
            Assert.Contains("at 09:40\"", screens[10]);
            Assert.Contains("txtClinic: TextView \"Семейная клиника Арбат\"", screens[10]);
            Assert.Contains("spinnerPatients: Spinner \"Петрова Маша", screens[11]);
            Assert.Contains("0: Первичный приём", screens[12]);
            Assert.Contains("spinnerChooseSevices: Spinner \"Первичный приём\"", screens[14]);

            Assert.Contains("toast: The visit is booked", screens[16]);
            Assert.Contains("editTextComment: EditText \"Кашель три дня\"", screens[16]);
            Assert.Contains("btnSubmitVisit: Button \"Cancel visit\"", screens[16]);
            Assert.Contains("toast: The visit is cancelled", screens[17]);
            Assert.Contains("btnSubmitVisit: Button \"Book a visit\"", screens[17]);

            // After going back and choosing the same day and time again, the booking screen opens
            // for 09:40, so the time is free, and S holds no unfinished visit with doctor 4.
            Assert.Contains("activity SubmitVisitAcivity", screens[21]);
            Assert.Contains("at 09:40\"", screens[21]);
            Assert.DoesNotContain(S.Visits, v => v.Expert == 4 && !v.Finished);
        }

        [Fact]
        public void TabletBookingTakesTheTimeSoItCannotBeBookedAgain()
        {
            // The tablet calendar shows one month, so when tomorrow falls in the next month the
            // next-month button comes first.
            var tomorrow = DateTime.Today.AddDays(1);
            var month = new DateTime(tomorrow.Year, tomorrow.Month, 1);
            var day = new List<string>();
            if (tomorrow.Month != DateTime.Today.Month)
            {
                day.Add("tap rennobex_calendar_next_button");
            }

            // Cell index in a Monday-first grid: (DayOfWeek + 6) % 7 turns Sunday 0 into 6 and
            // Monday 1 into 0, giving the cells before day 1, and Day - 1 adds the place within
            // the month. For a month starting on Wednesday (3) and tomorrow the 5th: 2 + 4 = 6.
            day.Add("item rennobex_calendar_grid " + (((int)month.DayOfWeek + 6) % 7 + tomorrow.Day - 1));
            // Grid row 0 opens the first doctor, then the day, the time cell and btnGoToVisit
            // follow. Before sign-in this leads to the sign-in screen; after it, to booking.
            var screens = Run(true, Commands(new[] { "item gdh_gridview 0" }, day, new[] { "tap textViewTimeItemLine6", "tap btnGoToVisit" }, SignInForm,
                new[] { "tap textViewTimeItemLine6", "tap btnGoToVisit", "tap btnSubmitVisit", "back", "tap textViewTimeItemLine6", "tap btnGoToVisit" }));
            // Screen n is the schedule after the day tap: one command for the grid plus the day
            // commands.
            var n = day.Count + 1;
            Assert.Contains("activity DoctorScheduleTabletActivity", screens[n]);
            Assert.Contains("viewAvailable_Schedules1: ListView (3 rows)", screens[n]);
            Assert.Contains("0: 09:00 | 09:20 | 09:40", screens[n]);
            Assert.Contains("activity SignInActivity", screens[n + 2]);
            Assert.Contains("toast: Please sign in", screens[n + 2]);
            // n + 7 follows the three sign-in steps and the second time tap and go button; n + 8
            // books and n + 9 goes back.
            Assert.Contains("activity SubmitVisitAcivity", screens[n + 7]);
            Assert.Contains("at 09:40\"", screens[n + 7]);
            Assert.Contains("toast: The visit is booked", screens[n + 8]);
            Assert.Contains("activity DoctorScheduleTabletActivity", screens[n + 9]);
            // Choosing the same time again now stays on the schedule, because the time is taken.
            // The single open visit with doctor 4 in S starts at 09:40 tomorrow.
            Assert.Contains("activity DoctorScheduleTabletActivity", screens[n + 11]);
            Assert.DoesNotContain("SubmitVisitAcivity", screens[n + 11]);
            Assert.Equal(tomorrow.AddHours(9).AddMinutes(40), S.Visits.Single(v => v.Expert == 4 && !v.Finished).Slot.Begin);
        }

        [Fact]
        public void RequestFormWithAnAttachedDocumentIsPublished()
        {
            // Seeds a top-level file owned by account 1, so the document picker has something to
            // show.
            S.Files.Add(new FileItem { Owner = 1, Parent = "", Name = "analysis.pdf", Bytes = new byte[] { 1, 2, 3 } });
            // Doctor row 3 opens the medical tourism request form, prefilled with clinic and
            // service and with no files. Picking the document attaches it, back shows its name on
            // the form, and send publishes the request.
            var screens = Run(Commands(DrawerSignIn, new[] { "tap btnSearch", "item listView 3", "tap visitDoctorFormFiles", "menu menuItemLoadFileFromStorage",
                "item lvAnimalAppointment 0", "back", "type visitDoctorFormComment Прошу консультацию", "tap visitDoctorFormSendRequestButton" }));
            Assert.Contains("activity VisitDoctorMedicalTourismActivity", screens[6]);
            Assert.Contains("visitDoctorFormClinic: EditText \"Tel Aviv Medical Center\"", screens[6]);
            Assert.Contains("visitDoctorFormService: EditText \"Лечение за рубежом\"", screens[6]);
            Assert.Contains("visitDoctorFormFiles: EditText \"No files attached\"", screens[6]);
            Assert.Contains("listView: ListView (0 rows)", screens[7]);
            Assert.Contains("activity MyDocumentsActivity", screens[8]);
            Assert.Contains("0: analysis.pdf", screens[8]);
            Assert.Contains("toast: File analysis.pdf attached", screens[9]);
            Assert.Contains("0: analysis.pdf | Remove", screens[9]);
            Assert.Contains("visitDoctorFormFiles: EditText \"analysis.pdf\"", screens[10]);
            Assert.Contains("toast: Request sent", screens[12]);

            // S holds exactly one visit with doctor 5, Booked with the typed comment and service
            // 401. Its Shares equal the seeded file's Share, which links the file to the request.
            var visit = S.Visits.Single(v => v.Expert == 5);
            Assert.Equal(("Booked", "Прошу консультацию", 401), (visit.State, visit.Description, visit.ClinicService));
            Assert.Equal(S.Files.Single(f => f.Name == "analysis.pdf").Share, visit.Shares);
        }

        [Fact]
        public void MyCurrentAndPastVisitsAreListed()
        {
            // Books the first two future slots of doctor 3 for account 1 directly in S before the
            // app starts; the current visits list is expected to show those two in slot order.
            var slots = S.Slots.Where(x => x.Expert == 3 && !x.Passed).Take(2).ToList();
            foreach (var slot in slots)
                S.Book(new Visit { Id = S.Next(), Account = 1, Patient = S.Accounts[0].Guuid, Expert = 3, ClinicService = 202, Slot = slot, Services = { 202 } });
            var screens = Run(Commands(DrawerSignIn, new[] { "item tabViewMenu 1", "tab 1", "tab 2" }));
            Assert.Contains("activity MyFavoritesActivity \"My visits\"", screens[5]);
            Assert.Contains("activity MyCurrentVisitsActivity", screens[6]);
            Assert.Contains("listView: ListView (2 rows)", screens[6]);
            // Visit times use invariant MM/dd/yyyy HH:mm:ss. The past visits tab holds one visited
            // entry, checked only by its time of day.
            Assert.Contains("0: Козлов Дмитрий | Невролог | Speciality: Повторный приём | 0 | Visit time: "
                + slots[0].Begin.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + " | Booked", screens[6]);
            Assert.Contains("1: Козлов Дмитрий | Невролог | Speciality: Повторный приём | 0 | Visit time: "
                + slots[1].Begin.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + " | Booked", screens[6]);
            Assert.Contains("activity MyOldVisitsActivity", screens[7]);
            Assert.Contains("listView: ListView (1 rows)", screens[7]);
            Assert.Contains("0: Орлова Мария | Педиатр | Speciality: Первичный приём | 1 | Visit time: ", screens[7]);
            Assert.Contains(" 11:40:00 | Visited", screens[7]);
        }

        [Fact]
        public void PaymentIsAttemptedAndRefused()
        {
            // Four sign-in screens and three to reach tomorrow's slots, then time row 2 and the
            // visit button; screen 10 is the booking and 11 the payment attempt.
            var screens = Run(Commands(DrawerSignIn, OrlovaTomorrow, new[] { "item DoctorScheduleTiming 2", "tap DoctorScheduleVisitButton", "tap btnSubmitVisit", "tap PayVisit" }));
            Assert.Contains("toast: The visit is booked", screens[10]);
            Assert.Contains("toast: The payment failed", screens[11]);
            Assert.Contains("activity SubmitVisitAcivity", screens[11]);
            // The refused payment leaves the visit unpaid, with an unpaid payment record attached
            // to it.
            var visit = S.Visits.Single(v => v.Expert == 4 && !v.Finished);
            Assert.False(visit.Paid);
            Assert.Contains(S.Payments, p => p.Visit == visit && !p.Paid);
        }
    }
}
