/*
 * Checks doctor search in the app, from a start screen with Map and Doctors tabs: search by
 * surname, speciality and city, sorting, the empty result, the tablet grid and where the drawer
 * rows lead. Each test gives scripted commands and reads screens[n] as the screen after the n-th
 * command.
 */
using Xunit;

namespace Rennobex.Tests
{
    public class DoctorSearchAppTests : AppTest
    {
        [Fact]
        public void StartsOnDoctorSearchAndFindsBySurnameThenBySpeciality()
        {
            // A surname search finds one doctor, and the Map tab then shows markers for that
            // doctor's two clinics only. The surname is then typed empty, so the later search
            // filters by speciality row 1 alone.
            var screens = Run("tab 1", "tab 0", "type etSearchLastname Иванов", "tap btnSearch",
                "tab 0", "type etSearchLastname ", "tap etSearchSpeciality", "item listView1 1", "dialog positive", "tap btnSearch");
            Assert.StartsWith("activity GmapSearchExpertActivity", screens[0]);
            Assert.Contains("tabText: TextView \"Map\"", screens[0]);
            Assert.Contains("tabText: TextView \"Doctors\"", screens[0]);
            Assert.Contains("listView: ListView (5 rows)", screens[1]);

            Assert.Contains("activity ListExpertActivity", screens[4]);
            Assert.Contains("listView: ListView (1 rows)", screens[4]);
            Assert.Contains("0: Иванов Пётр", screens[4]);
            Assert.Contains("marker 0: Клиника Здоровье", screens[5]);
            Assert.Contains("marker 1: Семейная клиника Арбат", screens[5]);
            Assert.DoesNotContain("marker 2", screens[5]);

            Assert.Contains("listView: ListView (1 rows)", screens[10]);
            Assert.Contains("0: Козлов Дмитрий | Невролог", screens[10]);
        }

        [Fact]
        public void SearchesInTheChosenCityAndSortsByCost()
        {
            // City row 2 is Санкт-Петербург. The first positive button closes the picker and the
            // second runs the search. Sort option 0 then sets the order checked at screens[8].
            var screens = Run("menu menuSearch", "tap search_doctor_et_city", "item listView1 2", "dialog positive", "dialog positive",
                "menu menuSort", "dialog item 0", "dialog positive");
            Assert.Contains("search_doctor_et_city: EditText \"Санкт-Петербург\"", screens[4]);
            Assert.Contains("Козлов Дмитрий | Невролог", screens[5]);
            Assert.DoesNotContain("Иванов Пётр", screens[5]);
            Assert.DoesNotContain("Орлова Мария", screens[5]);
            Assert.Contains("0: Смирнова Анна", screens[8]);
            Assert.Contains("1: Козлов Дмитрий", screens[8]);
        }

        [Fact]
        public void PickersKeepTheChecksMadeBeforeAndAfterTheFilter()
        {
            // Rows 0 and 2 are checked unfiltered and row 0 under the filter невр; clearing the
            // filter must keep the earlier checks, so all three specialities remain. The search
            // dialog's picker keeps two the same way. For the city, picking under a filter ends
            // with Москва alone.
            var screens = Run("tap etSearchSpeciality", "item listView1 0", "type etFilter невр", "item listView1 0", "type etFilter ", "item listView1 2", "dialog positive",
                "menu menuSearch", "tap search_doctor_et_speciality", "item listView1 0", "type etFilter невр", "item listView1 0", "dialog positive",
                "tap search_doctor_et_city", "item listView1 2", "dialog positive", "tap search_doctor_et_city", "type etFilter моск", "item listView1 0", "dialog positive");
            Assert.Contains("etSearchSpeciality: EditText \"Кардиолог, Невролог, Онколог\"", screens[7]);
            Assert.Contains("search_doctor_et_speciality: EditText \"Кардиолог, Невролог\"", screens[13]);
            Assert.Contains("search_doctor_et_city: EditText \"Москва\"", screens[20]);
        }

        [Fact]
        public void SearchWithNoMatchShowsTheEmptyState()
        {
            // An unmatched surname gives a Nothing found toast, and the Doctors tab then shows the
            // empty state with no rows.
            var screens = Run("type etSearchLastname Несуществующий", "tap btnSearch", "tab 1");
            Assert.Contains("toast: Nothing found", screens[2]);
            Assert.StartsWith("activity ListExpertActivity", screens[3]);
            Assert.Contains("txt_encouragement_back: TextView \"Nothing found\"", screens[3]);
            Assert.Contains("listView: ListView (0 rows)", screens[3]);
        }

        [Fact]
        public void TabletShowsTheFoundDoctorsInAGridAndSortsThem()
        {
            // With true as the first argument, the start screen is expected to be the tablet
            // activity, showing all five doctors in a grid. Sort option 0 then reorders rows 0 and
            // 4.
            var screens = Run(true, "menu menuSort", "dialog item 0", "dialog positive");
            Assert.StartsWith("activity GmapSearchExpertTabletActivity", screens[0]);
            Assert.Contains("gdh_gridview: GridView (5 rows)", screens[0]);
            Assert.Contains("0: Смирнова Анна", screens[3]);
            Assert.Contains("4: Cohen David", screens[3]);
        }

        [Fact]
        public void DrawerRowsLeadWhereTheirCaptionsSay()
        {
            // Each back returns to the start screen before the next row is opened, so screens 1,
            // 3, 5 and 7 show what rows 0, 2, 3 and 5 open. Tapping the server address sends a
            // VIEW intent for its about page.
            var screens = Run("item tabViewMenu 0", "back", "item tabViewMenu 2", "back", "item tabViewMenu 3", "back",
                "item tabViewMenu 5", "back", "tap tabMenu_serverUrl");
            Assert.Contains("0: News", screens[0]);
            Assert.Contains("2: Map of clinics", screens[0]);
            Assert.Contains("3: Medical tourism", screens[0]);
            Assert.Contains("5: Sign in", screens[0]);
            Assert.StartsWith("activity LentaOfNewsActivity", screens[1]);
            Assert.StartsWith("activity GmapSearchExpertActivity", screens[2]);
            Assert.StartsWith("activity GmapSearchClinicActivity", screens[3]);
            Assert.StartsWith("activity GmapSearchMedicalTourismActivity", screens[5]);
            Assert.StartsWith("activity SignInActivity", screens[7]);
            Assert.Contains("intent: android.intent.action.VIEW " + System.Environment.GetEnvironmentVariable("RENNOBEX_API_URL") + "about", screens[9]);
        }
    }
}
