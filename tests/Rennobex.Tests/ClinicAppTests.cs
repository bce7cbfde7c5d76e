/*
 * Drives the app through Run with text commands and checks the screen dumps it returns. Entry 0 is
 * the starting screen and entry k is the screen after the k-th command. The scenarios cover clinic
 * search by name and speciality on the phone and by city on the tablet, clinic details and
 * doctors, favourite clinics, medical tourism search by country, and opening a clinic from its map
 * marker. A leading true selects the tablet layout, as the tablet activity names in the asserts
 * show.
 */
using Xunit;

namespace Rennobex.Tests
{
    public class ClinicAppTests : AppTest
    {
        [Fact]
        public void FindsClinicsByNameThenBySpecialityOnTheListAndAsMarkers()
        {
            // Drawer row 2 opens the clinic map, and the name search picks list row 1. The second
            // round presses the neutral button on the clinic field before choosing speciality row
            // 0. Screens: 1 is the map with every marker, 5 and 6 the list and map after the name
            // search, 11 the chosen speciality, 12 and 13 its list and map.
            var screens = Run("item tabViewMenu 2", "tap et_clinic", "item listView1 1", "dialog positive", "tap buttonSearch",
                "tab 0", "tap et_clinic", "dialog neutral", "tap et_choose_specialties", "item listView1 0", "dialog positive", "tap buttonSearch", "tab 0");
            Assert.StartsWith("activity GmapSearchClinicActivity", screens[1]);
            Assert.Contains("marker 3: Семейная клиника Арбат", screens[1]);

            Assert.StartsWith("activity ListClinicActivity", screens[5]);
            Assert.Contains("clinicListView: ListView (1 rows)", screens[5]);
            Assert.Contains("0: Клиника Здоровье | Москва, ул. Тверская, 10", screens[5]);
            Assert.Contains("marker 0: Клиника Здоровье", screens[6]);
            // Only found clinics keep markers, so marker 1 must be gone after the name search, and
            // marker 2 after the speciality search.
            Assert.DoesNotContain("marker 1", screens[6]);

            Assert.Contains("et_choose_specialties: EditText \"Кардиолог\"", screens[11]);
            Assert.Contains("clinicListView: ListView (2 rows)", screens[12]);
            Assert.Contains("1: Медцентр Невский", screens[12]);
            Assert.Contains("marker 1: Медцентр Невский", screens[13]);
            Assert.DoesNotContain("marker 2", screens[13]);
        }

        [Fact]
        public void TabletFindsClinicsInTheChosenCityInTheGridAndAsMarkers()
        {
            // On the tablet the search dialog opens with the cost cap at 10000, and city row 1 is
            // chosen. After the end date field the neutral and then negative buttons are pressed.
            // Screen 8 then shows the two clinics in that city in the grid and as markers.
            var screens = Run(true, "item tabViewMenu 2", "menu action_search", "tap etSCCity", "item listView1 1", "dialog positive",
                "tap etSCDateEnd", "dialog neutral", "dialog negative");
            Assert.StartsWith("activity GmapSearchClinicTabletActivity", screens[1]);
            Assert.Contains("GridView1: GridView (4 rows)", screens[1]);
            Assert.Contains("etSCPriceMax: EditText \"10000\"", screens[2]);
            Assert.Contains("etSCCity: EditText \"Москва\"", screens[5]);
            Assert.Contains("GridView1: GridView (2 rows)", screens[8]);
            Assert.Contains("0: Клиника Здоровье", screens[8]);
            Assert.Contains("1: Семейная клиника Арбат", screens[8]);
            Assert.Contains("marker 1: Семейная клиника Арбат", screens[8]);
            Assert.DoesNotContain("marker 2", screens[8]);
        }

        [Fact]
        public void ClinicFromTheListShowsItsDetailsAndItsDoctors()
        {
            // Drawer row 2, the list tab and clinic row 1 give the details on screen 3; tab 2
            // gives the doctors who work there on screen 4.
            var screens = Run("item tabViewMenu 2", "tab 1", "item clinicListView 1", "tab 2");
            Assert.StartsWith("activity ClinicInfoActivity \"Clinic details\"", screens[3]);
            Assert.Contains("doctorFIOtextView: TextView \"Медцентр Невский\"", screens[3]);
            Assert.Contains("1: Clinic address | Санкт-Петербург, Невский пр., 50", screens[3]);
            Assert.StartsWith("activity ListDoctorsFromClinicActivity", screens[4]);
            Assert.Contains("listView: ListView (2 rows)", screens[4]);
            Assert.Contains("0: Смирнова Анна | Кардиолог", screens[4]);
            Assert.Contains("1: Козлов Дмитрий | Невролог", screens[4]);
        }

        [Theory]
        [InlineData(false, "tab 1", "item clinicListView 1", "item listView 0", "listView: ListView (1 rows)")]
        [InlineData(true, "screen", "item GridView1 1", "item gridView 0", "gridView: GridView (1 rows)")]
        public void FavouriteClinicShowsInMyClinicsAndLeavesItWhenRemoved(bool tablet, string showList, string openClinic, string openFavourite, string oneFavourite)
        {
            // Signs in through drawer row 5, so screen 4 carries the sign-in toast. The favourite
            // button is tapped on a clinic reached from drawer row 8, and again on the same clinic
            // opened from My clinics, which drawer row 2 opens after sign-in. Back then returns to
            // My clinics, now empty. The list commands differ between phone and tablet because the
            // tablet shows clinics in a grid.
            var screens = Run(tablet, "item tabViewMenu 5", "type edtTxt_Login " + Login, "type edtTxt_Password " + Password, "tap btn_SignIn",
                "item tabViewMenu 8", showList, openClinic, "tap doctorAddToFavoriteButton", "item tabViewMenu 2", openFavourite, "tap doctorAddToFavoriteButton", "back");
            Assert.Contains("toast: Signed in", screens[4]);
            Assert.StartsWith("activity MyClinicsActivity \"My clinics\"", screens[9]);
            Assert.Contains(oneFavourite, screens[9]);
            Assert.Contains("0: Медцентр Невский", screens[9]);
            Assert.Contains("doctorFIOtextView: TextView \"Медцентр Невский\"", screens[10]);
            Assert.StartsWith("activity MyClinicsActivity", screens[12]);
            Assert.Contains("txt_encouragement_back: TextView \"You have no favorite clinics\"", screens[12]);
        }

        [Theory]
        [InlineData(false, "listView: ListView (1 rows)")]
        [InlineData(true, "listViewDoctors: GridView (1 rows)")]
        public void MedicalTourismSearchByCountryListsItsDoctors(bool tablet, string oneDoctor)
        {
            // Drawer row 3 opens medical tourism, and the country is chosen in a dialog. After the
            // second positive press, screen 6 lists the one doctor, and screen 7 maps that
            // doctor's clinic.
            var screens = Run(tablet, "item tabViewMenu 3", "menu menuSearch", "tap edit_text_country", "item listView1 0", "dialog positive", "dialog positive", "tab 0");
            Assert.Contains("edit_text_country: EditText \"Израиль\"", screens[5]);
            Assert.Contains(oneDoctor, screens[6]);
            Assert.Contains("0: Cohen David | Онколог | Tel Aviv Medical Center", screens[6]);
            Assert.Contains("marker 0: Tel Aviv Medical Center", screens[7]);
        }

        [Fact]
        public void ClinicMarkerThenItsInfoWindowOpenTheClinic()
        {
            // The first tap on a marker only opens its info window; tapping the same marker again
            // opens the clinic's details.
            var screens = Run("item tabViewMenu 2", "marker 1", "marker 1");
            Assert.Contains("marker 1: Медцентр Невский", screens[2]);
            Assert.Contains("info window open", screens[2]);
            Assert.StartsWith("activity ClinicInfoActivity", screens[3]);
            Assert.Contains("Медцентр Невский", screens[3]);
        }
    }
}
