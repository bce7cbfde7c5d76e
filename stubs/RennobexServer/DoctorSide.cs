// Stands in for the Rennobex API server: the doctor's and the clinic's calls, and the plain pages (news, payment, about).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using Microsoft.AspNetCore.Http;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.BusinessLayer.Models.Meta;
using static RennobexServer.Server;

namespace RennobexServer
{
    static class DoctorSide
    {
        public static void Map()
        {
            On("api/ExpertClientAdd.jaxis", r =>
            {
                var c = new DoctorClient { Id = (int)r.S.Next(), Expert = r.Expert.Id };
                Edit(r, c);
                r.S.Clients.Add(c);
                return Ok(One<ModelClientThatWasAdded>(m => m.ClientId = c.Id));
            });
            On("api/ExpertClientEdit.jaxis", r => { Edit(r, MyClient(r)); return Ok(); });
            On("api/ExpertClientDelete.jaxis", r =>
            {
                var c = MyClient(r);
                if (r.S.Visits.Any(v => v.Client == c.Id))
                    throw new ApiError(409, "The client has visits; cancel them first");
                r.S.Clients.Remove(c);
                return Ok();
            });
            On("api/ClientListGet.jaxis", r => Ok(Rows<ModelClientList, DoctorClient>(r.S.Clients.Where(c => c.Expert == r.Expert.Id).OrderBy(c => c.Last).Page(r), (m, c) =>
            {
                m.ClientId = c.Id; m.FirstName = c.First; m.LastName = c.Last; m.MiddleName = c.Middle; m.ContactInfo = c.Contact;
            })));
            On("api/ClientOrderAdd.jaxis", ClientOrderAdd);
            On("api/ClientOrderDelete.jaxis", r =>
            {
                var id = r.Long("PotentialId");
                r.S.Cancel(r.S.Visits.FirstOrDefault(v => v.Id == id && v.Expert == r.Expert.Id) ?? throw new ApiError(404, "No visit " + id));
                return Ok();
            });
            On("api/ExpertScheduleListGet.jaxis", r =>
            {
                var from = r.Date("BeginTime") ?? DateTime.Today;
                var to = r.Date("EndTime") ?? from.AddDays(1);
                return Ok(Rows<ModelListSchedule, Slot>(r.S.Slots.Where(x => x.Expert == r.Expert.Id && x.Begin >= from && x.Begin < to).OrderBy(x => x.Begin), (m, x) =>
                {
                    FillSlot(m, x, r);
                    m.ScheduleId = x.Id; m.ExpertJobId = x.Job;
                }));
            });
            On("api/ExpertScheduleGet.jaxis", r =>
            {
                var x = MySlot(r);
                return Ok(One<ModelScheduleItem>(m =>
                {
                    FillSlot(m, x, r);
                    m.ClientContactInfo = x.Visit == null ? null : x.Visit.Client != 0 ? r.S.Clients.First(c => c.Id == x.Visit.Client).Contact : r.S.Accounts.FirstOrDefault(a => a.Id == x.Visit.Account)?.Phone;
                    m.Specialities = Rows<ModelSpecialities, int>(r.S.Job(x).Specialities, (s, id) => { s.SpecialityId = id; s.SpecialityName = r.S.SpecialityName(id); });
                    m.Services = Visits.Services(r.S, x.Visit?.Services ?? x.Services);
                }));
            });
            On("api/ScheduleIntervalAdd.jaxis", IntervalAdd);
            On("api/ScheduleIntervalDelete.jaxis", r =>
            {
                var job = MyJob(r);
                var from = r.Date("DateFrom").Value.Date;
                var to = r.Date("DateTo").Value.Date;
                r.S.Slots.RemoveAll(x => x.Job == job.Id && x.Visit == null && x.Begin.Date >= from && x.Begin.Date <= to);
                return Ok();
            });
            On("api/ScheduleDelete.jaxis", r =>
            {
                var x = MySlot(r);
                if (x.Visit != null)
                    throw new ApiError(409, "This time is booked; cancel the visit first");
                r.S.Slots.Remove(x);
                return Ok();
            });
            On("api/ExpertPaymentListGet.jaxis", r =>
            {
                var from = r.Date("DateFrom") ?? DateTime.MinValue;
                var to = (r.Date("DateTo") ?? DateTime.Today).Date.AddDays(1);
                var expert = r.Expert;
                return Ok(Rows<ModelPaymentList, Payment>(r.S.Payments.Where(p => p.Paid && p.Visit.Expert == expert.Id && p.Time >= from && p.Time < to), (m, p) =>
                {
                    var patient = r.S.Patient(p.Visit);
                    m.OrderId = p.Id.ToString(); m.LastName = patient.Last; m.FirstName = patient.First; m.MiddleName = patient.Middle; m.RegDate = p.Time;
                    m.Amount = p.Amount; m.Currency = "RUB";
                }));
            });
            On("api/ClinicServiceListGet.jaxis", ClinicServices, false);
            On("api/ClinicRoleClinicServiceEdit.jaxis", r =>
            {
                var found = r.S.ClinicService(r.Int("ClinicServiceId"));
                if (!r.Me.Clinics.Contains(found.Item1.Id))
                    throw new ApiError(403, "This account does not manage the clinic " + found.Item1.Name);
                var amount = r.Dec("Amount");
                found.Item2.Amount = amount > 0 ? amount : throw new ApiError(400, "A price is above zero");
                return Ok();
            });
            On("api/WannaBeExpert.jaxis", r =>
            {
                if (r.S.City(r.Int("LocationId")) == null)
                    throw new ApiError(404, "No city " + r["LocationId"]);
                r.Me.Request = new Dictionary<string, string>(r.F) { ["Id"] = r.S.Next().ToString() };
                return Ok();
            });
            On("api/MyRequestGet.jaxis", MyRequest);
            On("admin/ClinicWhereIWorkListGet.jaxis", r => Ok(Rows<ModelListClinic, Job>(r.Expert.Jobs, (m, j) => { m.ClinicId = j.Clinic; m.Name = r.S.Clinic(j.Clinic).Name; m.ExpertJobId = j.Id; })));
            On("admin/MyExpertGet.jaxis", r => Ok(One<ModelMyExpert>(m =>
            {
                var d = r.Expert;
                m.ExpertId = d.Id; m.ExperienceBeginDate = d.Since; m.Webname = d.Web;
                foreach (var key in Catalog.InfoKeys.Where(d.Info.ContainsKey))
                    typeof(ModelMyExpert).GetProperty(key).SetValue(m, d.Info[key]);
            })));
            On("admin/MyExpertEdit.jaxis", r =>
            {
                var d = r.Expert;
                d.Since = r.Date("ExperienceBeginDate") ?? d.Since;
                foreach (var key in Catalog.InfoKeys)
                    if (r[key] == null)
                        d.Info.Remove(key);
                    else
                        d.Info[key] = r[key];
                return Ok();
            });
            On("admin/MyRoleListGet.jaxis", r => Ok(Rows<ModelMetaRole, string>(new[] { "client", r.Me.Expert != 0 ? "expert" : null, r.Me.Clinics.Any() ? "clinic" : null }.Where(x => x != null),
                (m, role) => { m.RoleId = role.Length; m.RoleName = role; m.RoleDescription = "The " + role + "'s pages"; })));
        }

        static void Edit(Req r, DoctorClient c)
        {
            c.First = r.Need("FirstName"); c.Last = r["LastName"]; c.Middle = r["MiddleName"]; c.Contact = r["ContactInfo"];
        }

        static DoctorClient MyClient(Req r)
        {
            var id = r.Int("ClientId");
            return r.S.Clients.FirstOrDefault(c => c.Id == id && c.Expert == r.Expert.Id) ?? throw new ApiError(404, "No client " + id);
        }

        static Slot MySlot(Req r)
        {
            var x = r.S.Slot(r.Long("ScheduleId"));
            return x.Expert == r.Expert.Id ? x : throw new ApiError(403, "Not your schedule");
        }

        static Job MyJob(Req r)
        {
            var id = r.Int("ExpertJobId");
            return r.Expert.Jobs.FirstOrDefault(j => j.Id == id) ?? throw new ApiError(404, "No job " + id);
        }

        /// <summary>The fields ModelListSchedule and ModelScheduleItem share.</summary>
        static void FillSlot(dynamic m, Slot x, Req r)
        {
            var v = x.Visit;
            var state = Visits.StateOf(v);
            var patient = v == null ? new Member() : r.S.Patient(v);
            m.BeginTime = x.Begin; m.EndTime = x.End; m.ClientId = v == null ? 0 : v.Client != 0 ? v.Client : v.Account; m.ClientFirstName = patient.First;
            m.ClientLastName = patient.Last; m.ClientMiddleName = patient.Middle; m.Amount = v == null ? r.S.Cost(x) : Visits.Amount(r.S, v); m.StrData = v?.Description;
            m.PotentialId = v?.Id ?? 0L; m.IsPayOrdered = v != null && v.PayOrdered ? 1 : 0; m.IsPayed = v != null && v.Paid ? 1 : 0; m.StateId = state.Item1;
            m.StateCode = state.Item2; m.StateName = state.Item3; m.RoomId = v?.Room?.Id ?? 0L; m.IsPassed = x.Passed ? 1 : 0; m.IsOwnedClient = v != null && v.Client != 0 ? 1 : 0;
        }

        static IResult ClientOrderAdd(Req r)
        {
            var x = MySlot(r);
            var client = MyClient(r);
            var services = r.Ids("ClinicServiceId") ?? x.Services.Take(1).ToList();
            if (!services.Any() || services.Except(x.Services).Any())
                throw new ApiError(400, "These services are not given at this time: " + r["ClinicServiceId"]);
            r.S.Book(new Visit { Id = r.S.Next(), Client = client.Id, Expert = x.Expert, ClinicService = services[0], Services = services, Description = r["Description"], Slot = x });
            return Ok();
        }

        static IResult IntervalAdd(Req r)
        {
            var job = MyJob(r);
            var days = r.Ids("Days") ?? new List<int> { 1, 2, 3, 4, 5, 6, 7 };
            var services = r.Ids("Services") ?? job.Services.ToList();
            if (services.Except(job.Services).Any())
                throw new ApiError(400, "These services are not of this job: " + r["Services"]);
            var minutes = r.Int("Duration");
            if (minutes < 5)
                throw new ApiError(400, "A visit lasts 5 minutes or more");
            var t0 = r.Date("TimeFrom").Value.TimeOfDay;
            var t1 = r.Date("TimeTo").Value.TimeOfDay;
            for (var day = r.Date("DateFrom").Value.Date; day <= r.Date("DateTo").Value.Date; day = day.AddDays(1))
                if (days.Contains(State.Day(day)))
                    r.S.AddSlots(r.Expert.Id, job, day + t0, day + t1, minutes, services);
            return Ok();
        }

        static IResult ClinicServices(Req r)
        {
            var d = r.S.Doctor(r.Int("ExpertId"));
            var group = r["ServiceGroupCode"];
            var rows = d.Jobs.Select(j => r.S.Clinic(j.Clinic)).Where(c => group == null || c.Group == group)
                .SelectMany(c => c.Services.Where(cs => d.Jobs.Any(j => j.Clinic == c.Id && j.Services.Contains(cs.Id))).Select(cs => Tuple.Create(c, cs))).Distinct();
            return Ok(Rows<ModelListClinicService, Tuple<Clinic, ClinicService>>(rows, (m, x) =>
            {
                m.ServiceId = x.Item2.Service; m.ServiceName = m.ClinicServiceName = r.S.ServiceName(x.Item2.Service); m.ClinicServiceId = x.Item2.Id;
                m.Amount = (float)x.Item2.Amount; m.ClinicId = x.Item1.Id; m.ClinicName = x.Item1.Name; m.EnteranceTypeCode = m.EnteranceTypeName = x.Item2.Entrance;
                m.InteractionTypeCode = m.InteractionTypeName = x.Item2.Interaction;
            }));
        }

        static IResult MyRequest(Req r)
        {
            var q = r.Me.Request;
            var table = new NorreRia.Transport.Table<ModelMyRequest>();
            if (q == null)
                return Ok(table);
            Func<string, string, string> names = (field, kind) => string.Join(", ", (q.GetValueOrDefault(field) ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries)
                .Select(id => kind == "s" ? r.S.SpecialityName(int.Parse(id)) : r.S.ServiceName(int.Parse(id))));
            var m = (ModelMyRequest)table.AddRecord();
            m.ClientRequestId = long.Parse(q["Id"]); m.ClientId = r.Me.Id; m.ClientFirstName = r.Me.First; m.ClientLastName = r.Me.Last; m.ClientMiddleName = r.Me.Middle;
            m.ClientGuuid = r.Me.Guuid; m.ClinicName = q.GetValueOrDefault("ClinicName"); m.ClinicLongitude = decimal.Parse(q["Longitude"], System.Globalization.CultureInfo.InvariantCulture);
            m.ClinicLatitude = decimal.Parse(q["Latitude"], System.Globalization.CultureInfo.InvariantCulture); m.ClinicAddress = q.GetValueOrDefault("ClinicAddress");
            m.Specialities = names("SpecialityIdList", "s"); m.Services = names("ServiceIdList", "v"); m.LocationId = int.Parse(q["LocationId"]); m.Count = 1;
            return Ok(table);
        }
    }

    /// <summary>The plain pages: news (the wiki text ManagerNews parses), the payment page, about/terms/license/privacy.</summary>
    static class Pages
    {
        public static IResult Get(Req r, string path)
        {
            var parts = path.Split('/');
            if (parts[0] == "news")
            {
                if (parts.Length == 1)
                    return Text("====== News ======\n" + string.Concat(r.S.News.Select(n => "  - [[news:rennobex:" + n.Id + "|" + n.Title + "]]\n")));
                var news = parts.Length == 3 && parts[1] == "images"
                    ? r.S.News.FirstOrDefault(n => (n.Id.LastIndexOf('_') < 0 ? n.Id : n.Id.Substring(0, n.Id.LastIndexOf('_'))) + ".jpg" == parts[2])
                    : r.S.News.FirstOrDefault(n => n.Id == parts[1]);
                if (news == null)
                    return null;
                if (parts.Length == 3)
                    return Accounts.Picture(r, news.Title);
                return Text("====== " + news.Title + " ======\n''" + news.Date + "''\n== " + news.Lead + " ==\n=== " + news.LongLead + " ===\n==== " + news.Subtitle
                            + " ====\n" + news.Text + "\n==== Rennobex ====\n");
            }
            if (parts[0] == "pay" && parts.Length == 2)
            {
                var p = r.S.Payments.FirstOrDefault(x => x.Id.ToString() == parts[1]);
                if (p == null)
                    return null;
                var fail = WebUtility.HtmlEncode(p.FailUrl);
                return Html("Payment " + p.Id, "<p>Visit payment, " + p.Amount + " RUB.</p><p>This server stands in for the Rennobex API server and takes no payments: "
                            + "the payment ends unpaid.</p><p><a href=\"" + fail + "\">Back to the app</a></p>", "<meta http-equiv=\"refresh\" content=\"3;url=" + fail + "\">");
            }
            var titles = new Dictionary<string, string> { ["about"] = "About Rennobex", ["terms"] = "Terms of use", ["license"] = "License", ["privacy"] = "Privacy policy" };
            return parts.Length == 1 && titles.ContainsKey(parts[0])
                ? Html(titles[parts[0]], "<p>" + titles[parts[0]] + " of Rennobex, the service for finding clinics and doctors and booking visits.</p>"
                                         + "<p>This page is served by the stand-in for the Rennobex API server.</p>", "")
                : null;
        }

        static IResult Text(string text) { return Results.Text(text, "text/plain", Encoding.UTF8); }

        static IResult Html(string title, string body, string head)
        {
            return Results.Text("<!DOCTYPE html><html><head><meta charset=\"utf-8\">" + head + "<title>" + title + "</title></head><body><h1>" + title + "</h1>" + body + "</body></html>",
                "text/html", Encoding.UTF8);
        }
    }
}
