/*
 * Calls the client-side catalog managers and checks what they load: city, country, speciality and
 * service lists, clinic search and details, doctor search with filters, sorting and paging, doctor
 * details, and reviews. Many of these managers keep their results in static lists, so each test
 * reads a list right after the load that fills it. Filter and Names turn a doctor search into an
 * ordered array of last names, and Clinics does the same for clinic search. The assertions
 * therefore compare order as well as content.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Managers.Meta;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using Xunit;

namespace Rennobex.Tests
{
    public class CatalogTests : ServerTest
    {
        /// <summary>
        /// Builds a doctor search over the fourteen days from today. Only the name, speciality
        /// list, hour range, maximum cost, country list and tourism flag vary; every other
        /// constructor argument is the same fixed value in each call. With no arguments it is the
        /// query the paging test pages through.
        /// </summary>
        static ManagerExpert Filter(string name = null, string specialities = null, int timeFrom = 0, int timeTo = 24, int costMax = 10000, bool tourism = false, string countries = null)
        {
            return new ManagerExpert(DateTime.Today, DateTime.Today.AddDays(14), timeFrom, timeTo, 0, 50, 0, costMax, false, name, specialities, null, 1, 0, 0, null, countries, null,
                tourism);
        }

        /// <summary>
        /// Fails the test unless the load reports Accepted, then returns last names in the order
        /// the manager holds them, so callers also check the server's ordering; limit and offset go
        /// straight to LoadData.
        /// </summary>
        static async Task<string[]> Names(ManagerExpert experts, int limit = 20, int offset = 0)
        {
            Assert.Equal(HttpStatusCode.Accepted, await experts.LoadData(limit, offset));
            return experts.ListModelExpert.Select(e => e.ExpertLastName).ToArray();
        }

        /// <summary>
        /// Runs the given search on a new manager each time, so no earlier result list carries
        /// over, and returns clinic names in result order.
        /// </summary>
        static async Task<string[]> Clinics(Func<ManagerClinicSearch, Task<HttpStatusCode>> search)
        {
            var manager = new ManagerClinicSearch();
            Assert.Equal(HttpStatusCode.Accepted, await search(manager));
            return manager.ListModelClinic.Select(c => c.ClinicName).ToArray();
        }

        [Fact]
        public async Task CityCountrySpecialityAndServiceLists()
        {
            // The city list is static on ManagerLocationCity, and the expected ids 0, 18 and 2
            // must come in exactly this order.
            await ManagerLocationCity.LoadData();
            Assert.Equal(new[] { 0, 18, 2 }, ManagerLocationCity.ListCityLocation.Select(c => c.LocationId));
            await ManagerLocationCity.LoadDataMedicalTourism(null, "tourism");
            Assert.Equal("Тель-Авив", ManagerLocationCity.ListCityLocationMedicalTourism[1].LocationName);
            // GeoIpGet maps the address to location id 18, the same id that appears in the city
            // list.
            Assert.Equal(18, await ManagerLocationCity.GeoIpGet("10.0.0.1"));

            // LoadData then GetBusinessEntities, and only then the static list is read;
            // specialities, services and clinics below follow the same order.
            var countries = new ManagerCountry();
            await countries.LoadData(true);
            countries.GetBusinessEntities();
            Assert.Equal("IL", ManagerCountry.ListModelCountries.Single().Code);
            await ManagerListCountry.LoadData();
            Assert.Equal(3, ManagerListCountry.ListModelCountry.Count);

            var specialities = new ManagerSpeciality();
            await specialities.LoadData();
            specialities.GetBusinessEntities();
            Assert.Equal(5, ManagerSpeciality.ListModelSpecialities.Count);
            // Loaded with true, the medical tourism speciality list holds a single entry.
            await ManagerListSpeciality.LoadData(true);
            Assert.Equal("Онколог", ManagerListSpeciality.ListModelSpecialityMedicalTourism.Single().SpecialityName);

            await ManagerListService.LoadData();
            // The plain service list leaves out the tourism service, while ManagerServices loaded
            // with true lists it first, ahead of the online consultation.
            Assert.DoesNotContain(ManagerListService.ListModelService, s => s.ServiceName == "Лечение за рубежом");
            var services = new ManagerServices();
            await services.LoadData(true);
            services.GetBusinessEntities();
            Assert.Equal(new[] { "Лечение за рубежом", "Онлайн-консультация" }, ManagerServices.ListModelServices.Select(s => s.ServiceName));
        }

        [Fact]
        public async Task ClinicListAndSearch()
        {
            var clinics = new ManagerClinic();
            await clinics.LoadData();
            clinics.GetBusinessEntities();
            Assert.Equal(4, ManagerClinic.ListModelClinics.Count);
            // Passing false and 18 narrows the list to two clinics; loaded with true, the medical
            // tourism list holds one clinic with id 4.
            await ManagerListClinics.LoadData(false, 18);
            Assert.Equal(new[] { "Клиника Здоровье", "Семейная клиника Арбат" }, ManagerListClinics.ListModelClinics.Select(c => c.ClinicName));
            await ManagerListClinics.LoadData(true);
            Assert.Equal(4, ManagerListClinics.ListModelClinicsMedicalTourism.Single().ClinicId);

            // Each search spans only today and checks one filter: a lowercase fragment matching a
            // capitalised name, speciality id 4, cost cap 900, weekday 7, hour from 20 within
            // location 2, and an unknown expert name giving an empty list.
            var today = DateTime.Today;
            Assert.Equal(new[] { "Медцентр Невский" }, await Clinics(m => m.ClinicSearch(today, today, clinicName: "невский")));
            Assert.Equal(new[] { "Семейная клиника Арбат" }, await Clinics(m => m.ClinicSearch(today, today, specialityIdList: "4")));
            Assert.Equal(new[] { "Клиника Здоровье", "Медцентр Невский" }, await Clinics(m => m.ClinicSearch(today, today, costMax: 900)));
            Assert.Equal(new[] { "Медцентр Невский", "Tel Aviv Medical Center" }, await Clinics(m => m.ClinicSearch(today, today, daysOfWeekIdList: "7")));
            Assert.Equal(new[] { "Медцентр Невский" }, await Clinics(m => m.ClinicSearch(today, today, timeFrom: 20, locationId: 2)));
            Assert.Empty(await Clinics(m => m.ClinicSearch(today, today, expertName: "Нет Такого")));
        }

        [Fact]
        public async Task ClinicDetails()
        {
            // Known clinic 1 loads with address, rating and three detail items; unknown id 99
            // returns NotFound as a status rather than throwing.
            var details = new ManagerClinicDetails();
            Assert.Equal(HttpStatusCode.Accepted, await details.LoadData(1));
            Assert.Equal("Москва, ул. Тверская, 10", details.ClinicDetails.ClinicAddress);
            Assert.Equal(4.5f, details.ClinicDetails.ClinicRating);
            Assert.Equal(3, details.ItemsDetails.Count);
            Assert.Equal(HttpStatusCode.NotFound, await new ManagerClinicDetails().LoadData(99));
        }

        [Fact]
        public async Task DoctorSearchFiltersSortsAndPages()
        {
            // The short constructor given 2 returns two doctors with no other filter set.
            Assert.Equal(new[] { "Смирнова", "Козлов" }, await Names(new ManagerExpert(2)));
            Assert.Equal(new[] { "Смирнова" }, await Names(Filter(specialities: "2")));
            Assert.Equal(new[] { "Козлов" }, await Names(Filter(timeFrom: 17)));
            // Tourism with country list "2" finds only the foreign doctor.
            Assert.Equal(new[] { "Cohen" }, await Names(Filter(tourism: true, countries: "2")));
            Assert.Empty(await Names(Filter(name: "Нет Такого")));

            // SortOrder is static on ApiHelper, so it affects every later search. It is set to 2
            // for the sorted cases and back to 0 at the end so other tests see the default order.
            ApiHelper.SortOrder = 2;
            // With order 2 and cost at most 2000, three doctors come back in this order; the
            // default cap of 10000 lets a fourth through.
            Assert.Equal(new[] { "Смирнова", "Козлов", "Иванов" }, await Names(Filter(costMax: 2000)));
            var paged = Filter();
            // The same manager is paged: limit 2 with offset 0 gives the first two, and offset 2
            // gives the next two in the same sorted order.
            Assert.Equal(new[] { "Смирнова", "Козлов" }, await Names(paged, 2, 0));
            Assert.Equal(new[] { "Иванов", "Орлова" }, await Names(paged, 2, 2));
            // After the two loads, CurrentResult is expected to hold four entries, and its first
            // entry to report a Count of 5.
            Assert.Equal(4, paged.CurrentResult.Count);
            Assert.Equal(5, paged.CurrentResult[0].Count);
            ApiHelper.SortOrder = 0;
        }

        [Fact]
        public async Task DoctorDetails()
        {
            var details = new ManagerExpertDetails();
            // LoadDataOnly fills ExpertDetails for doctor 1, whose clinic records are cast to
            // ModelClinicSpecialityIds to read their ids. ConvertToModelExpert carries the rating
            // into the list model, and LoadData with unknown id 99 returns NotFound.
            Assert.Equal(HttpStatusCode.Accepted, await details.LoadDataOnly(1));
            var doctor = details.ExpertDetails;
            Assert.Equal("Кандидат медицинских наук", doctor.ExpertDegree);
            Assert.Equal("Терапевт", doctor.SpecialityNames);
            Assert.Equal(new[] { 1, 3 }, doctor.Clinics.Records.Cast<ModelClinicSpecialityIds>().Select(c => c.ClinicId));
            Assert.Equal(1000f, doctor.ExpertMinCost);
            Assert.Equal(4.5f, ManagerExpertDetails.ConvertToModelExpert(doctor).ExpertRating);
            Assert.Equal(HttpStatusCode.NotFound, await details.LoadData(99));
        }

        [Fact]
        public async Task ReviewsReadAndWritten()
        {
            // Initialize is given a clinic model here and a doctor model further down; the same
            // LoadData and AddReview calls then work on that entity's reviews. Clinic 1 starts
            // with two.
            var clinic = ManagerReview.Initialize(new ModelClinics { ClinicId = 1 });
            await clinic.LoadData();
            Assert.Equal(2, clinic.CurrentResult.Count);
            // Adding a review before SignIn is refused with Unauthorized.
            Assert.Equal(HttpStatusCode.Unauthorized, await clinic.AddReview(5, "Отлично"));

            await SignIn();
            // After sign-in, a rating of 6 is rejected with BadRequest, while 5 here and 4 below
            // are accepted.
            Assert.Equal(HttpStatusCode.BadRequest, await clinic.AddReview(6, "Слишком"));
            Assert.Equal(HttpStatusCode.Accepted, await clinic.AddReview(5, "Отлично"));
            // A fresh manager reloads clinic 1, and the new review comes first, so the list is
            // newest first. Its author may delete it, but deleting the next, older review gives
            // Forbidden.
            var again = new ManagerClinicReview(1);
            await again.LoadData();
            Assert.Equal("Отлично", again.CurrentResult[0].Text);
            Assert.Equal(HttpStatusCode.Accepted, await again.DeleteReview(again.CurrentResult[0].IdReviewItem));
            Assert.Equal(HttpStatusCode.Forbidden, await again.DeleteReview(again.CurrentResult[1].IdReviewItem));

            // Doctor 2 has two reviews after the add.
            var doctor = ManagerReview.Initialize(new ModelExpert { ExpertId = 2 });
            Assert.Equal(HttpStatusCode.Accepted, await doctor.AddReview(4, "Помогла"));
            await doctor.LoadData();
            Assert.Equal(2, doctor.CurrentResultReviewExt.Count);
            // LoadReviews(2, 1) returns only the new review.
            var list = new ManagerListDoctorReviews();
            await list.LoadReviews(2, 1);
            Assert.Equal("Помогла", list.ListModelReview.Single().Body);
            // LoadResponses(2, 10) returns the ratings 4 and 5 in that order.
            var responses = new ManagerListReviews();
            await responses.LoadResponses(2, 10);
            Assert.Equal(new[] { 4, 5 }, responses.ListModelReviews.Select(r => r.Rate));
        }
    }
}
