// Stands in for the Rennobex API server: schedules, booking (orders and potentials), payment, chat rooms and messages.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using NorreRia.Transport;
using Rennobex.Core.BusinessLayer.Contracts;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.BusinessLayer.Models.Meta;
using Rennobex.Core.BusinessLayer.Models.Storage;
using static RennobexServer.Server;

namespace RennobexServer
{
    /// <summary>The row of MessageAdd's answer (ManagerMessage reads it with its private AddMessageResponseHolder).</summary>
    public class ModelMessageId : Record
    {
        public ModelMessageId() : base(typeof(ModelMessageId)) { }
        public ModelMessageId(Record columns) : base(typeof(ModelMessageId), columns) { }
        [Field(0)] public long MessageId { get; set; }
    }

    static class Visits
    {
        public static void Map()
        {
            On("api/ScheduleListGet.jaxis", r => Ok(Rows<ModelSchedule, Slot>(Slots(r, true), (m, x) => FillSchedule(m, x, r))), false);
            On("api/ScheduleCalendarListGet.jaxis", r => Ok(Rows<ModelScheduleCalendar, IGrouping<DateTime, Slot>>(Slots(r).GroupBy(x => x.Begin.Date), (m, day) =>
            {
                m.Day = day.Key; m.TotalCount = day.Count(); m.FreeCount = day.Count(x => x.Visit == null && !x.Passed);
            })), false);
            On("api/MyScheduleListGet.jaxis", MySchedule);
            On("api/ScheduleGet.jaxis", ScheduleGet, false);
            On("api/ScheduleServiceListGet.jaxis", r => Ok(Rows<ModelScheduleService, int>(r.S.Slot(r.Long("ScheduleId")).Services, (m, id) =>
            {
                var cs = r.S.ClinicService(id).Item2;
                m.ScheduleServiceId = cs.Id; m.Amount = (float)cs.Amount; m.ServiceName = r.S.ServiceName(cs.Service); m.ServiceId = cs.Service;
            })), false);
            On("api/OrderAdd.jaxis", OrderAdd);
            On("api/OrderDelete.jaxis", r => { r.S.Cancel(MySlotVisit(r)); return Ok(); });
            On("api/PotentialAdd.jaxis", PotentialAdd);
            On("api/PotentialEdit.jaxis", r =>
            {
                var v = MyPotential(r);
                v.Description = r["Description"] ?? v.Description;
                v.Shares = r["ShareGuids"] ?? v.Shares;
                v.Last = DateTime.Now;
                return Ok();
            });
            On("api/PotentialPublish.jaxis", r => { r.S.Book(MyPotential(r)); return Ok(); });
            On("api/PotentialDelete.jaxis", r => { r.S.Cancel(MyPotential(r)); return Ok(); });
            On("api/Pay.jaxis", Pay);
            On("api/FakePay", r => throw new ApiError(402, "The payment is not valid: this stand-in server takes no payments"));
            On("api/MyRoomListGet.jaxis", r => Ok(Rows<ModelRoom, Room>(r.S.Rooms.Where(x => Member(r, x)).OrderByDescending(x => x.Id), (m, x) => FillRoom(m, x, r))));
            On("api/MessageListGet.jaxis", MessageList);
            On("api/MessageAdd.jaxis", MessageAdd);
            On("api/RoomAttachFile.jaxis", AttachFile);
        }

        /// <summary>A doctor's slots from DateFrom to DateTo; with until, DateTo is where the span ends (the app asks one day as day, day + 1).</summary>
        static IEnumerable<Slot> Slots(Req r, bool until = false)
        {
            var expert = r.S.Doctor(r.Int("ExpertId"));
            var from = r.Date("DateFrom") ?? DateTime.Today;
            var to = r.Date("DateTo") ?? from;
            if (until && to.Date > from.Date)
                to = to.AddDays(-1);
            var clinic = r.Int("ClinicId", 0);
            var speciality = r.Int("SpecialityId", 0);
            return r.S.Slots.Where(x => x.Expert == expert.Id && x.Begin.Date >= from.Date && x.Begin.Date <= to.Date && (clinic == 0 || x.Clinic == clinic)
                && (speciality == 0 || r.S.Job(x).Specialities.Contains(speciality))).OrderBy(x => x.Begin);
        }

        static bool Mine(Req r, Visit v) { return v != null && r.Me != null && v.Account == r.Me.Id; }

        /// <summary>State of a visit as PotentialStateId, StateCode, StateName.</summary>
        public static Tuple<short, string, string> StateOf(Visit v)
        {
            if (v == null)
                return Tuple.Create((short)ScheduleStateCode.Empty, "Empty", "Free");
            if (v.State == "Progress")
                return Tuple.Create((short)ScheduleStateCode.Empty, "Progress", "Being filled in");
            return v.Finished ? Tuple.Create((short)ScheduleStateCode.Visited, "Visited", "Visited") : Tuple.Create((short)ScheduleStateCode.Booked, "Booked", "Booked");
        }

        static void FillSchedule(ModelSchedule m, Slot x, Req r)
        {
            var mine = Mine(r, x.Visit);
            var state = StateOf(mine ? x.Visit : null);
            m.BeginTime = x.Begin; m.EndTime = x.End; m.Cost = (float)r.S.Cost(x); m.ClinicId = x.Clinic; m.IsBusy = x.Visit == null ? 0 : 1; m.IsBusyCurrent = mine ? 1 : 0;
            m.ScheduleId = x.Id; m.IsPayOrdered = mine && x.Visit.PayOrdered ? 1 : 0; m.IsPayed = mine && x.Visit.Paid ? 1 : 0; m.PotentialStateId = state.Item1;
            m.StateCode = state.Item2; m.StateName = state.Item3; m.IsPassed = x.Passed ? 1 : 0;
            m.Specialities = Rows<ModelSpecialityId, int>(r.S.Job(x).Specialities, (s, id) => s.SpecialityId = id);
        }

        static Table<ModelSpecialities> Specialities(Req r, Slot x)
        {
            return Rows<ModelSpecialities, int>(r.S.Job(x).Specialities, (s, id) => { s.SpecialityId = id; s.SpecialityName = r.S.SpecialityName(id); });
        }

        public static Table<ModelServiceInScheduleItem> Services(State s, IEnumerable<int> ids)
        {
            return Rows<ModelServiceInScheduleItem, int>(ids, (m, id) =>
            {
                var cs = s.ClinicService(id).Item2;
                m.ClinicServiceId = cs.Id; m.Name = s.ServiceName(cs.Service); m.Amount = cs.Amount;
            });
        }

        static IResult MySchedule(Req r)
        {
            var mine = r.S.Visits.Where(v => v.Account == r.Me.Id && v.Slot != null && v.State != "Progress").OrderBy(v => v.Slot.Begin).ToList();
            return Ok(Rows<ModelScheduleClient, Visit>(mine.Page(r), (m, v) =>
            {
                var d = r.S.Doctor(v.Expert);
                var c = r.S.Clinic(v.Slot.Clinic);
                var state = StateOf(v);
                var patient = r.S.Patient(v);
                m.ScheduleId = v.Slot.Id; m.ExpertImageImage = r.Image("expert-" + d.Id); m.ExpertId = d.Id; m.ExpertFirstName = d.First; m.ExpertLastName = d.Last;
                m.ExpertMiddleName = d.Middle; m.ClinicId = c.Id; m.ClinicName = c.Name; m.ClinicAddress = c.Address; m.BeginTime = v.Slot.Begin;
                m.ClinicRating = State.Rating(c.Reviews); m.RoomId = (int)(v.Room?.Id ?? 0); m.Count = mine.Count; m.ExpertWebName = d.Web; m.ClinicWebName = c.Web;
                m.IsPayOrdered = v.PayOrdered ? 1 : 0; m.IsPayed = v.Paid ? 1 : 0; m.StateId = state.Item1; m.StateCode = state.Item2; m.StateName = state.Item3;
                m.ExpertRating = State.Rating(d.Reviews); m.ExpertResponsesCount = d.Reviews.Count; m.Guuid = v.Patient; m.Amount = Amount(r.S, v);
                m.Specialities = Specialities(r, v.Slot); m.ClientFirstName = patient.First; m.ClientLastName = patient.Last; m.ClientMiddleName = patient.Middle;
            }));
        }

        public static decimal Amount(State s, Visit v)
        {
            return v.Services.Select(id => s.ClinicService(id).Item2.Amount).DefaultIfEmpty(v.Slot == null ? 0 : s.Cost(v.Slot)).Sum();
        }

        static IResult ScheduleGet(Req r)
        {
            var x = r.S.Slot(r.Long("ScheduleId"));
            var d = r.S.Doctor(x.Expert);
            var c = r.S.Clinic(x.Clinic);
            var v = Mine(r, x.Visit) ? x.Visit : null;
            var state = StateOf(v);
            return Ok(One<ModelScheduleDetailed>(m =>
            {
                m.BeginTime = x.Begin; m.EndTime = x.End; m.ExpertId = d.Id; m.ExpertFirstName = d.First; m.ExpertLastName = d.Last; m.ExpertMiddleName = d.Middle;
                m.ExpertImageUrl = r.Image("expert-" + d.Id); m.Cost = (float)r.S.Cost(x); m.StrData = v?.Description; m.ClinicId = c.Id; m.ClinicName = c.Name;
                m.ClinicAddress = c.Address; m.ClinicContact = c.Phone; m.ClinicWorkTime = Catalog.WorkTimeText(c); m.ClinicLongitude = c.Lon; m.ClinicLatitude = c.Lat;
                m.ClinicRating = State.Rating(c.Reviews); m.ExpertRating = State.Rating(d.Reviews); m.IsBusy = x.Visit == null ? 0 : 1; m.IsBusyCurrent = v == null ? 0 : 1;
                m.ExpertWebName = d.Web; m.ClinicWebName = c.Web; m.IsPayOrdered = v != null && v.PayOrdered ? 1 : 0; m.IsPayed = v != null && v.Paid ? 1 : 0;
                m.PotentialStateId = state.Item1; m.StateCode = state.Item2; m.StateName = state.Item3; m.Guuid = v?.Patient; m.RoomId = v?.Room?.Id ?? 0;
                m.IsPassed = x.Passed ? 1 : 0; m.PotentialId = v?.Id ?? 0; m.Specialities = Specialities(r, x); m.Services = Services(r.S, x.Services);
            }));
        }

        /// <summary>The patient of a new visit: the account itself or one of its family (Guuid).</summary>
        static string Patient(Req r)
        {
            var guuid = r["Guuid"] ?? r.Me.Guuid;
            if (guuid != r.Me.Guuid && r.Me.Family.All(m => m.Guuid != guuid))
                throw new ApiError(404, "No family member " + guuid);
            return guuid;
        }

        static IResult OrderAdd(Req r)
        {
            var x = r.S.Slot(r.Long("ScheduleId"));
            var services = r.Ids("ScheduleServiceIdList") ?? x.Services.Take(1).ToList();
            if (!services.Any() || services.Except(x.Services).Any())
                throw new ApiError(400, "These services are not given at this time: " + r["ScheduleServiceIdList"]);
            r.S.Book(new Visit
            {
                Id = r.S.Next(), Account = r.Me.Id, Patient = Patient(r), Expert = x.Expert, ClinicService = services[0], Services = services, Description = r["StrData"], Slot = x
            });
            return Ok();
        }

        static Visit MySlotVisit(Req r)
        {
            var v = r.S.Slot(r.Long("ScheduleId")).Visit;
            if (!Mine(r, v))
                throw new ApiError(404, "You have no visit at this time");
            return v;
        }

        static Visit MyPotential(Req r)
        {
            var id = r.Long("PotentialId");
            return r.S.Visits.FirstOrDefault(v => v.Id == id && Mine(r, v)) ?? throw new ApiError(404, "No visit " + id);
        }

        static IResult PotentialAdd(Req r)
        {
            var d = r.S.Doctor(r.Int("ExpertId"));
            var service = r.Int("ClinicServiceId");
            if (!d.Jobs.Any(j => j.Services.Contains(service)))
                throw new ApiError(400, "The doctor does not give the clinic service " + service);
            Slot x = null;
            if (r.Long("ScheduleId", 0) != 0)
            {
                x = r.S.Slot(r.Long("ScheduleId"));
                if (x.Expert != d.Id || !x.Services.Contains(service))
                    throw new ApiError(400, "This time is not for this doctor and service");
                if (x.Visit != null)
                    throw new ApiError(409, "This time is already taken");
            }
            var v = new Visit
            {
                Id = r.S.Next(), Account = r.Me.Id, Patient = Patient(r), Expert = d.Id, ClinicService = service, Services = { service },
                Description = r.Need("Description").Trim(), Shares = r["ShareGuids"], Slot = x
            };
            r.S.Visits.Add(v);
            return Ok(One<ModelPotentialId>(p =>
            {
                p.PotentialId = v.Id; p.ClientId = r.Me.Id; p.ScheduleId = x?.Id ?? 0; p.Createdate = v.Created; p.Lastdate = v.Last; p.Description = v.Description;
                p.ClinicServiceId = service; p.ExpertId = d.Id;
            }));
        }

        public static void FillPotential(ModelPotential p, Visit v, State s)
        {
            var state = StateOf(v);
            var service = s.ClinicService(v.ClinicService);
            p.PotentialId = v.Id; p.Description = v.Description; p.ClinicServiceId = v.ClinicService; p.ClinicServiceName = s.ServiceName(service.Item2.Service);
            p.Createdate = v.Created; p.PotentialStateCode = state.Item2; p.PotentialStateName = state.Item3; p.IsFinished = v.Finished ? 1 : 0; p.ClinicId = service.Item1.Id;
            p.Attachments = Rows<ModelAttachments, string>((v.Shares ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries), (a, share) =>
            {
                var f = s.Files.FirstOrDefault(x => x.Share == share);
                a.Name = f?.Name; a.ShareGuid = share; a.Exists = (short)(f == null ? 0 : 1);
            });
            p.ScheduleId = v.Slot?.Id ?? 0; p.ScheduleBeginTime = v.Slot?.Begin ?? DateTime.MinValue;
        }

        static IResult Pay(Req r)
        {
            var v = MySlotVisit(r);
            if (v.Paid)
                throw new ApiError(409, "This visit is paid");
            var p = new Payment { Id = r.S.Next(), Visit = v, Amount = Amount(r.S, v), FailUrl = r.Need("FailUrl") };
            r.S.Payments.Add(p);
            v.PayOrdered = true;
            return Ok(One<ModelPayment>(m => { m.PaymentId = (int)p.Id; m.PaymentUrl = r.Base + "pay/" + p.Id; }));
        }

        static bool Member(Req r, Room x) { return x.Visit.Account == r.Me.Id || r.Me.Expert != 0 && x.Visit.Expert == r.Me.Expert; }

        static Room MyRoom(Req r)
        {
            var id = r.Long("RoomId");
            return r.S.Rooms.FirstOrDefault(x => x.Id == id && Member(r, x)) ?? throw new ApiError(404, "No room " + id);
        }

        static void FillRoom(ModelRoom m, Room x, Req r)
        {
            var last = x.Messages.LastOrDefault();
            var d = r.S.Doctor(x.Visit.Expert);
            var client = r.S.Patient(x.Visit);
            m.RoomId = x.Id; m.OptionTypeName = "Chat with the doctor"; m.OptionTypeCode = "expert-chat"; m.ScheduleId = x.Visit.Slot?.Id ?? 0;
            m.VisitTime = x.Visit.Slot?.Begin ?? x.Visit.Created; m.VisitTimeEnd = x.Visit.Slot?.End ?? x.Visit.Created; m.MessageCount = x.Messages.Count;
            m.LastMessageId = last?.Id ?? 0; m.LastMessageText = last?.Body; m.LastMessageTime = last?.Time ?? x.Visit.Created; m.LastMessageSenderGuuid = last?.FromGuuid;
            m.LastMessageAttachmentsExists = last != null && last.Files.Any() ? 1 : 0;
            m.Members = new Table<ModelRoomMembers>();
            // the other party first: the client's list names the doctor, the doctor's the client
            var doctorFirst = r.Me.Expert != x.Visit.Expert;
            var first = (ModelRoomMembers)m.Members.AddRecord();
            var second = (ModelRoomMembers)m.Members.AddRecord();
            var member = doctorFirst ? second : first;
            member.Guuid = client.Guuid; member.FirstName = client.First; member.LastName = client.Last; member.MiddleName = client.Middle; member.ImageUrl = r.Image(client.Image);
            member = doctorFirst ? first : second;
            member.Guuid = d.Guuid; member.FirstName = d.First; member.LastName = d.Last; member.MiddleName = d.Middle; member.ImageUrl = r.Image("expert-" + d.Id);
            member.Info = string.Join(", ", d.Jobs.SelectMany(j => j.Specialities).Distinct().Select(r.S.SpecialityName)); member.ExpertId = d.Id;
        }

        static IResult MessageList(Req r)
        {
            var x = MyRoom(r);
            var after = r.Date("MessageTime") ?? DateTime.MinValue;
            return Ok(Rows<ModelMessage, Message>(x.Messages.Where(m => m.Time.AddTicks(-(m.Time.Ticks % TimeSpan.TicksPerSecond)) > after), (m, msg) =>
            {
                m.MessageId = msg.Id; m.ParentMessageId = msg.Parent; m.ClientFromId = msg.From; m.ClientFromFirstName = msg.First; m.ClientFromLastName = msg.Last;
                m.ClientFromMiddleName = msg.Middle; m.ClientFromGuuid = msg.FromGuuid; m.StatusId = 1; m.MessageTypeId = msg.Type; m.MessageTime = msg.Time;
                m.Body = msg.Body; m.Rate = msg.Rate; m.IsConfirmed = 1;
                m.Attachments = Rows<ModelMessageFile, FileItem>(msg.Files, (a, f) => { a.ShareGuid = f.Share; a.Name = f.Name; });
            }));
        }

        static IResult MessageAdd(Req r)
        {
            var x = MyRoom(r);
            var asDoctor = x.Visit.Account != r.Me.Id;
            var d = r.S.Doctor(x.Visit.Expert);
            var files = (r["Attachments"] == null ? new string[0] : r["Attachments"].Split(','))
                .Select(share => r.S.Files.FirstOrDefault(f => f.Share == share) ?? throw new ApiError(404, "No file " + share)).ToList();
            var m = new Message
            {
                Id = r.S.Next(), Parent = r.Long("ParentMessageId", 0), From = r.Me.Id, Type = (short)r.Int("MessageTypeId", 0), Rate = (short)Math.Round(double.Parse(r["Rate"] ?? "0", System.Globalization.CultureInfo.InvariantCulture)),
                Body = r["Body"] ?? "", Files = files, FromGuuid = asDoctor ? d.Guuid : r.Me.Guuid,
                First = asDoctor ? d.First : r.Me.First, Last = asDoctor ? d.Last : r.Me.Last, Middle = asDoctor ? d.Middle : r.Me.Middle
            };
            if (m.Body == "" && !files.Any())
                throw new ApiError(400, "A message needs a text or a file");
            // the client asks for the messages after its last one's time, in whole seconds: each message gets a second of its own
            if (x.Messages.Any() && m.Time < x.Messages.Last().Time.AddSeconds(1))
                m.Time = x.Messages.Last().Time.AddSeconds(1);
            x.Messages.Add(m);
            return Ok(One<ModelMessageId>(h => h.MessageId = m.Id));
        }

        static IResult AttachFile(Req r)
        {
            MyRoom(r);
            var file = r.File("File");
            var f = new FileItem { Owner = r.Me.Id, Name = file.FileName, Bytes = Req.Bytes(file) };
            f.Share = Guid.NewGuid().ToString();
            r.S.Files.Add(f);
            return Ok(One<ModelMessageFile>(m => { m.ShareGuid = f.Share; m.Name = f.Name; }));
        }
    }
}
