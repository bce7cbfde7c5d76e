/*
 * Exercises the doctor's side of the client managers after SignIn. It covers roles and workplaces,
 * editing the own profile and clinic service prices, the request to become a doctor, clients and
 * their visits, schedule intervals, and the payments list. Some tests change the signed-in
 * account's Expert flag or mark a visit paid in the server state S, then check how the managers
 * react. FreeSlot supplies a free, not yet passed slot from the coming week, and tests that book
 * choose the service that matches that slot's job id.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Managers.Meta;
using Rennobex.Core.BusinessLayer.Models.Meta;
using Xunit;

namespace Rennobex.Tests
{
    public class DoctorTests : ServerTest
    {
        /// <summary>
        /// Captured once, so every date window in this class is built from the same day.
        /// </summary>
        static readonly DateTime Today = DateTime.Today;

        /// <summary>
        /// Loads the signed-in doctor's schedule for the seven days from today and returns the
        /// first slot with state Empty that has not passed. First throws if there is none, which
        /// fails the caller.
        /// </summary>
        static async Task<ModelListSchedule> FreeSlot()
        {
            var mine = new ManagerListScheduleMy();
            Assert.Equal(HttpStatusCode.Accepted, await mine.LoadSchedule(Today, Today.AddDays(7)));
            return mine.ListModelSchedule.First(x => x.StateCode == "Empty" && x.IsPassed == 0);
        }

        [Fact]
        public async Task RolesClinicsProfileServicesAndRequest()
        {
            await SignIn();
            // The role comes back as the plain string "clinic", and the clinics where this doctor
            // works as the id list "1".
            Assert.Equal("clinic", await ManagerMetaRole.MyRoleListGet());
            await ManagerListClinic.LoadData();
            // The two job ids 11 and 12 are the values the booking tests compare a slot's
            // ExpertJobId against.
            Assert.Equal(new[] { 11, 12 }, ManagerListClinic.ListModelClinicWhereIWork.Select(c => c.ExpertJobId));
            Assert.Equal("1", await ManagerListClinicMy.ClinicWhereIWorkListGet());

            // The edit passes back the education and skill read from MyExpertGet, with nulls in
            // most other places. Only degree and languages are then checked, through the public
            // doctor details.
            var me = await ManagerExpertData.MyExpertGet();
            Assert.Equal(("Кандидат медицинских наук", 2005), (me.Degree, me.ExperienceBeginDate.Year));
            Assert.Equal(HttpStatusCode.Accepted, await ManagerExpertData.MyExpertEdit(new DateTime(2003, 5, 1), "Доктор наук", me.Education, null, null, me.Skill,
                null, null, null, null, null, null, null, null, null, null, "Русский", null));
            var details = new ManagerExpertDetails();
            await details.LoadDataOnly(1);
            Assert.Equal(("Доктор наук", "Русский"), (details.ExpertDetails.ExpertDegree, details.ExpertDetails.ExpertLanguages));

            // Clinic 1 lists four services. This doctor may change the price of 101, which shows
            // as 1700 on the first row after reloading, but gets Forbidden for 301. With 5 and
            // "tourism" the list starts with the tourism service.
            var services = new ManagerListClinicService();
            await services.LoadServicesFromMyClinic(1);
            Assert.Equal(new[] { 101, 102, 301, 302 }, services.ListModelServices.Select(s => s.ClinicServiceId));
            Assert.Equal(HttpStatusCode.Accepted, await ManagerListClinicMy.ClinicRoleClinicServiceEdit(101, 1700));
            Assert.Equal(HttpStatusCode.Forbidden, await ManagerListClinicMy.ClinicRoleClinicServiceEdit(301, 1));
            await services.LoadServicesFromMyClinic(1);
            Assert.Equal(1700f, services.ListModelServices[0].Amount);
            await services.LoadServicesFromMyClinic(5, "tourism");
            Assert.Equal("Лечение за рубежом", services.ListModelServices[0].ServiceName);

            // No request exists before the first one. Location "999" gives NotFound and "3" is
            // accepted. Speciality ids "1,2" come back as names joined by comma and space, and the
            // two coordinates come back as decimals, the first as longitude and the second as
            // latitude.
            Assert.Null(await ManagerRegistrationDoctor.MyRequestGet());
            Assert.Equal(HttpStatusCode.NotFound, await ManagerRegistrationDoctor.WannaBeExpert("Моя клиника", 49.12, 55.79, "999", "Казань, ул. Баумана, 1", "Хочу принимать", "1,2", "1"));
            Assert.Equal(HttpStatusCode.Accepted, await ManagerRegistrationDoctor.WannaBeExpert("Моя клиника", 49.12, 55.79, "3", "Казань, ул. Баумана, 1", "Хочу принимать", "1,2", "1"));
            var request = await ManagerRegistrationDoctor.MyRequestGet();
            Assert.Equal(("Моя клиника", "Терапевт, Кардиолог", 3), (request.ClinicName, request.Specialities, request.LocationId));
            Assert.Equal((49.12m, 55.79m), (request.ClinicLongitude, request.ClinicLatitude));

            // Clearing the Expert flag on the signed-in account in S makes MyExpertGet return
            // null.
            S.ByLogin(Login).Expert = 0;
            Assert.Null(await ManagerExpertData.MyExpertGet());
        }

        [Fact]
        public async Task ClientsAndTheirVisits()
        {
            await SignIn();
            // ExpertClientAdd returns the new client, whose id is used for the edit, the order and
            // the deletes.
            var client = await ManagerExpertClient.ExpertClientAdd("Олег", "Сидоров", null, "+7 900 000-00-00");
            Assert.Equal(HttpStatusCode.Accepted, await ManagerExpertClient.ExpertClientEdit(client.ClientId, "Олег", "Сидоров", "Ильич", "+7 900 000-00-01"));
            await ManagerExpertClient.ExpertClientAdd("Анна", "Белова", null, "+7 900 000-00-02");
            var clients = new ManagerListClients();
            // LoadClients(1, 1) yields only the edited client, with the middle name set by the
            // edit, and LoadClients(2, 1) yields none.
            await clients.LoadClients(1, 1);
            Assert.Equal("Ильич", clients.ListModelClients.Single().MiddleName);
            await clients.LoadClients(2, 1);
            Assert.Empty(clients.ListModelClients);

            var slot = await FreeSlot();
            // The service must match the slot's job: 101 for job 11, otherwise 301.
            var job = slot.ExpertJobId == 11 ? "101" : "301";
            Assert.Equal(HttpStatusCode.Accepted, await ManagerExpertClient.ClientOrderAdd(client.ClientId, slot.ScheduleId, job));
            // Booking the same slot twice gives Conflict, and the static MessageException then
            // holds the server's message.
            Assert.Equal(HttpStatusCode.Conflict, await ManagerExpertClient.ClientOrderAdd(client.ClientId, slot.ScheduleId, job));
            Assert.Equal("This time is already taken", ManagerExpertClient.MessageException.Message);
            var item = await new ManagerListScheduleMy().LoadScheduleForItemDetail(slot.ScheduleId);
            // The slot detail shows the client's name, the edited contact and IsOwnedClient 1, and
            // the doctor's schedule marks the slot Booked.
            Assert.Equal(("Олег", 1, "+7 900 000-00-01"), (item.ClientFirstName, item.IsOwnedClient, item.ClientContactInfo));
            var doctor = new ManagerScheduleDoctor();
            await doctor.LoadData(Today, Today.AddDays(7));
            Assert.Equal("Booked", doctor.ListModelSchedule.Single(x => x.ScheduleId == slot.ScheduleId).StateCode);

            // A client with a booking cannot be deleted (Conflict). Deleting the order by its
            // PotentialId first lets the delete succeed and returns the slot to Empty.
            Assert.Equal(HttpStatusCode.Conflict, await ManagerExpertClient.ExpertClientDelete(client.ClientId));
            Assert.Equal(HttpStatusCode.Accepted, await ManagerExpertClient.ClientOrderDelete(item.PotentialId));
            Assert.Equal(HttpStatusCode.Accepted, await ManagerExpertClient.ExpertClientDelete(client.ClientId));
            Assert.Equal("Empty", (await new ManagerListScheduleMy().LoadScheduleForItemDetail(slot.ScheduleId)).StateCode);
        }

        [Fact]
        public async Task ScheduleIntervalsAddAndDelete()
        {
            await SignIn();
            // Forty days ahead keeps these slots outside the seven-day windows that FreeSlot and
            // the checks at the end use.
            var day = Today.AddDays(40);
            var schedule = new ManagerListSchedule();
            // Two days of 18:00 to 20:00 in 30-minute steps give four slots a day (18:00, 18:30,
            // 19:00, 19:30), so eight in all.
            Assert.Equal(HttpStatusCode.Accepted, await schedule.ScheduleIntervalAdd(day, day.AddDays(1), day.AddHours(18), day.AddHours(20), 30, "101", "1,2,3,4,5,6,7", 11));
            // A second add for one day with service "301" on job 11 is refused with BadRequest and
            // adds nothing, as the count of eight shows.
            Assert.Equal(HttpStatusCode.BadRequest, await schedule.ScheduleIntervalAdd(day, day, day.AddHours(18), day.AddHours(20), 30, "301", "1", 11));
            var doctor = new ManagerScheduleDoctor();
            await doctor.LoadData(day, day.AddDays(2));
            Assert.Equal(8, doctor.ListModelSchedule.Count);
            // Deleting one slot leaves seven, and ScheduleIntervalDelete over the same two days
            // removes the rest.
            Assert.Equal(HttpStatusCode.Accepted, await schedule.ScheduleDelete(doctor.ListModelSchedule[0].ScheduleId));
            await doctor.LoadData(day, day.AddDays(2));
            Assert.Equal(7, doctor.ListModelSchedule.Count);
            Assert.Equal(HttpStatusCode.Accepted, await schedule.ScheduleIntervalDelete(day, day.AddDays(1), 11));
            await doctor.LoadData(day, day.AddDays(2));
            Assert.Empty(doctor.ListModelSchedule);
            // The near week still has slots, so the interval delete stayed within its range.
            var mine = new ManagerListScheduleMy();
            await mine.LoadSchedule(Today, Today.AddDays(7));
            Assert.NotEmpty(mine.ListModelSchedule);
            await mine.LoadSchedule(day, day.AddDays(2));
            Assert.Empty(mine.ListModelSchedule);
        }

        [Fact]
        public async Task PaymentsList()
        {
            await SignIn();
            var slot = await FreeSlot();
            // Service 102 for job 11, otherwise 302; the amount expected later follows this
            // choice, 1000 or 2000.
            var service = slot.ExpertJobId == 11 ? 102 : 302;
            Assert.Equal(HttpStatusCode.Accepted, await new ManagerOrder().AddOrder(slot.ScheduleId, service.ToString()));
            // Booking creates a payment record with a positive id.
            Assert.True((await ManagerPayment.LoadData(slot.ScheduleId)).PaymentId > 0);
            var payments = new ManagerListPayments();
            var from = Today.AddDays(-1).ToString("yyyy-MM-dd");
            var to = Today.AddDays(1).ToString("yyyy-MM-dd");
            await payments.LoadPayments(from, to);
            // While unpaid, the booking is absent from the payments list for yesterday to
            // tomorrow.
            Assert.Empty(payments.ListModelPayments);
            // With the Expert flag cleared the list is Forbidden; the flag is set back to 1 so the
            // rest runs as a doctor.
            S.ByLogin(Login).Expert = 0;
            Assert.Equal(HttpStatusCode.Forbidden, await payments.LoadPayments(from, to));
            S.ByLogin(Login).Expert = 1;

            // Once S marks the visit paid it appears with last name and amount, and a window from
            // nine to two days ago excludes it.
            S.MarkPaid(slot.ScheduleId);
            await payments.LoadPayments(from, to);
            Assert.Equal(("Петров", service == 102 ? 1000m : 2000m), (payments.ListModelPayments.Single().LastName, payments.ListModelPayments.Single().Amount));
            await payments.LoadPayments(Today.AddDays(-9).ToString("yyyy-MM-dd"), Today.AddDays(-2).ToString("yyyy-MM-dd"));
            Assert.Empty(payments.ListModelPayments);
        }
    }
}
