/*
 * Drives the booking flow against the seeded server: open slots of an expert, the calendar and
 * slot details, and tentative visits that hold a slot only once published. It also covers orders,
 * the client's visits and favourites, room chat with an attached file, and the payment page.
 * Booked signs in and orders a free slot, which is the starting point for the last three tests.
 * Slot reloads a week of schedule, so each check sees the server's current state.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using NorreRia.HTTP;
using NorreRia.Transport;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Managers.Storage;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.BusinessLayer.Models.Meta;
using Rennobex.Core.DataAccessLayer;
using Xunit;

namespace Rennobex.Tests
{
    public class VisitTests : ServerTest
    {
        /// <summary>
        /// With scheduleId 0 it picks the first slot that is neither busy nor past; otherwise it
        /// looks for that exact slot, and First throws if the week from today does not hold it.
        /// </summary>
        static async Task<ModelSchedule> Slot(long scheduleId = 0, int expertId = 3)
        {
            var schedule = new ManagerSchedule();
            Assert.Equal(HttpStatusCode.Accepted, await schedule.LoadData(expertId, DateTime.Today, DateTime.Today.AddDays(7)));
            return schedule.ListModelSchedule.First(x => scheduleId == 0 ? x.IsBusy == 0 && x.IsPassed == 0 : x.ScheduleId == scheduleId);
        }

        static async Task<ModelSchedule> Booked()
        {
            await SignIn();
            var slot = await Slot();
            Assert.Equal(HttpStatusCode.Accepted, await new ManagerOrder().AddOrder(slot.ScheduleId, "201"));
            return slot;
        }

        [Fact]
        public async Task ScheduleCalendarAndBooking()
        {
            // Runs before any sign-in, so schedules and slot details are readable while signed
            // out.
            var slot = await Slot();
            var calendar = new ManagerScheduleCalendar();
            await calendar.LoadData(DateTime.Today, DateTime.Today.AddDays(7), 3);
            // Calendar days and slot times are compared as local dates; the seed gives expert 3
            // eight slots on the chosen slot's day.
            Assert.Equal(8, calendar.ListModelScheduleCalendar.Single(d => d.Day.ToLocalTime() == slot.BeginTime.ToLocalTime().Date).TotalCount);
            var details = await ManagerScheduleDetailed.LoadData(slot, new ModelExpert { ExpertId = 3 });
            Assert.Equal("Медцентр Невский", details.ClinicName);
            Assert.Equal(1200m, details.Services.Records.Cast<ModelServiceInScheduleItem>().Single(s => s.ClinicServiceId == 202).Amount);
            await ManagerScheduleService.LoadData(slot);
            // The service ids 201, 202 and 204 listed here are the ones the orders below send.
            Assert.Equal(new long[] { 201, 202, 204 }, ManagerScheduleService.ListModelScheduleService.Select(s => s.ScheduleServiceId));

            // While signed out, PotentialAdd returns 0 instead of an id.
            Assert.Equal(0, await ManagerPotential.PotentialAdd(3, 201, "x", null, null, slot.ScheduleId));
            await SignIn();
            var potential = await ManagerPotential.PotentialAdd(3, 201, "Болит голова", null, null, slot.ScheduleId);
            // An added but unpublished visit does not mark the slot busy; only publishing does.
            Assert.Equal(0, (await Slot(slot.ScheduleId)).IsBusy);
            Assert.Equal(HttpStatusCode.Accepted, await ManagerPotential.PotentialPublish(potential));
            var booked = await Slot(slot.ScheduleId);
            Assert.Equal((1, 1, "Booked"), (booked.IsBusy, booked.IsBusyCurrent, booked.StateCode));
            // Once the slot is held, a second add returns 0 and leaves the reason in
            // MessageException.
            Assert.Equal(0, await ManagerPotential.PotentialAdd(3, 201, "Ещё раз", null, null, slot.ScheduleId));
            Assert.Equal("This time is already taken", ManagerPotential.MessageException.Message);
            Assert.Equal(HttpStatusCode.Accepted, await ManagerPotential.PotentialDelete(potential));
            Assert.Equal(0, (await Slot(slot.ScheduleId)).IsBusy);

            var order = new ManagerOrder();
            // Service ids go as one comma-separated string. The note with & and Cyrillic must come
            // back unchanged in StrData, which shows it survives parameter encoding.
            Assert.Equal(HttpStatusCode.Accepted, await order.AddOrder(slot.ScheduleId, "202,204", null, "Повторно & срочно"));
            Assert.Equal("Повторно & срочно", (await ManagerScheduleDetailed.LoadData(slot.ScheduleId)).StrData);
            // A second order on a slot that already has one is refused with Conflict until
            // DeleteOrder frees the slot.
            Assert.Equal(HttpStatusCode.Conflict, await order.AddOrder(slot.ScheduleId, "201"));
            Assert.Equal(HttpStatusCode.Accepted, await order.DeleteOrder(slot.ScheduleId));
            Assert.Equal(0, (await Slot(slot.ScheduleId)).IsBusy);
        }

        [Fact]
        public async Task MyVisitsAndFavourites()
        {
            var slot = await Booked();
            var mine = new ManagerScheduleClient();
            await mine.LoadData(true);
            // The visit just booked with expert 3 comes after a seeded one with expert 4; the old
            // visits further on hold only expert 4's.
            Assert.Equal(new[] { 4, 3 }, mine.ListModelSchedule.Select(v => v.ExpertId));
            Assert.Equal("Медцентр Невский", mine.ListModelSchedule[1].ClinicName);

            var experts = new ManagerExpert();
            await experts.LoadVisitsCurrent();
            // Current visits come grouped per expert, each group carrying its visits as a nested
            // Potentials table.
            var visit = (ModelPotential)experts.ListModelCurrent.Single(e => e.ExpertId == 3).Potentials.Records.Single();
            Assert.Equal((slot.ScheduleId, "Booked"), (visit.ScheduleId, visit.PotentialStateCode));
            await experts.LoadVisitsOld(20, 0);
            Assert.Equal(4, experts.ListModelOld.Single().ExpertId);
            await experts.LoadVisitsCurrent(potentialId: visit.PotentialId);
            Assert.Equal(3, experts.CurrentPotential.ExpertId);

            Assert.Equal(HttpStatusCode.Accepted, await ManagerWorkWithFavorites.AddToFavorites(2));
            Assert.Equal(HttpStatusCode.Accepted, await ManagerWorkWithFavorites.AddClinicToFavorites(2));
            // An expert id the seed lacks is answered with NotFound.
            Assert.Equal(HttpStatusCode.NotFound, await ManagerWorkWithFavorites.AddToFavorites(99));
            await experts.LoadFavorites(20, 0);
            Assert.Equal(1, experts.ListModelFavorites.Single(e => e.ExpertId == 2).InFavorites);
            var favourites = new ManagerListFavorites();
            await favourites.LoadFavorites();
            await favourites.LoadFavoritesClinics();
            Assert.Equal((2, 2), (favourites.ListModelFavorites.Single().ExpertId, favourites.ListModelFavoritesClinics.Single().ClinicId));
            var search = new ManagerClinicSearch();
            await search.LoadFavoritesClinics(1);
            Assert.Equal("Медцентр Невский", search.ListModelFavoritesClinics.Single().ClinicName);

            await ManagerWorkWithFavorites.RemoveFromFavorites(2);
            await ManagerWorkWithFavorites.RemoveClinicFromFavorites(2);
            await favourites.LoadFavorites();
            await favourites.LoadFavoritesClinics();
            // Concat over object joins the two lists, so one assertion checks that both are empty
            // after removal.
            Assert.Empty(favourites.ListModelFavorites.Concat<object>(favourites.ListModelFavoritesClinics));
        }

        [Fact]
        public async Task RoomMessagesWithAttachment()
        {
            var slot = await Booked();
            var rooms = new ManagerListRooms();
            await rooms.LoadRooms();
            var room = rooms.ListModelRooms.Single(r => r.ScheduleId == slot.ScheduleId);
            Assert.Contains(room.Members.Records.Cast<ModelRoomMembers>(), m => m.ExpertId == 3 && m.LastName == "Козлов");

            var chat = new ManagerMessage();
            var bytes = new byte[] { 7, 8, 9 };
            // The file is uploaded first and its share is passed to AddMessage; the same share is
            // later read through storage to compare bytes.
            var share = await chat.RoomAttachFile("scan.txt", bytes, room.RoomId);
            Assert.True(await chat.AddMessage(room.RoomId, ModelMessage.MessageType.Public, "Здравствуйте", 0, new[] { share }) > 0);
            // An unknown room id makes AddMessage return 0 rather than a message id.
            Assert.Equal(0, await chat.AddMessage(12345, ModelMessage.MessageType.Public, "Чужая комната", 0));
            await chat.LoadData(room.RoomId);
            var message = chat.MessageList.Single();
            Assert.Equal(("Здравствуйте", "Алексей"), (message.Body, message.ClientFromFirstName));
            Assert.Equal("scan.txt", ((ModelMessageFile)message.Attachments.Records.Single()).Name);
            Assert.Equal(bytes, await ManagerStorage.ShareGet(share));
            // Passing the already loaded message as well still leaves exactly one message, so
            // nothing is added twice.
            await chat.LoadData(room.RoomId, message);
            Assert.Single(chat.MessageList);
        }

        [Fact]
        public async Task PaymentAnswersUnpaid()
        {
            var slot = await Booked();
            var payment = await ManagerPayment.LoadData(slot.ScheduleId);
            Assert.True(payment.PaymentId > 0);
            var page = await Http.GetStringAsync(payment.PaymentUrl);
            // An order that was never paid shows the failure text on the payment page, not the
            // confirmation text.
            Assert.Contains(ManagerPayment.PaymentFailed, page);
            Assert.DoesNotContain(ManagerPayment.PaymentConfirmed, page);

            // Builds a FakePay request by hand from the base parameters and a ScheduleId; the
            // server refuses it with a "not valid" message.
            var fake = new Parameters("&");
            ApiHelper.AddBaseParameters(fake, true);
            fake.Add("ScheduleId", slot.ScheduleId);
            var answer = await new TalkerAsync().Post(ApiHelper.Url + "FakePay", fake.GetParameters());
            Assert.NotEqual(HttpStatusCode.Accepted, answer.Status);
            Assert.Contains("not valid", answer.Message);

            var details = await ManagerScheduleDetailed.LoadData(slot.ScheduleId);
            Assert.Equal((1, 0), (details.IsPayOrdered, details.IsPayed));
            // A free slot with no order gets no payment, so PaymentId is 0.
            Assert.Equal(0, (await ManagerPayment.LoadData((await Slot()).ScheduleId)).PaymentId);
        }
    }
}
