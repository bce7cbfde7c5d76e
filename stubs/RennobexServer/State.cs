// Stands in for the Rennobex API server: its in-memory state, loaded from seed.json at start.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace RennobexServer
{
    public class Country { public int Id; public string Name, NameEn, Code; }
    public class City { public int Id, Country; public string Name, NameEn, Region, Postal; public float Lat, Lon; }
    public class Named { public int Id; public string Name; }
    public class ClinicService { public int Id, Service; public decimal Amount; public string Entrance, Interaction; }
    public class Review { public long Id; public int Account, Rating; public string Author, Text, Source; public DateTime Time; }

    public class Clinic
    {
        public int Id, City, BrandId;
        public string Name, Description, Phone, Address, Category, Group = "record", Web, Brand;
        public float Lat, Lon;
        public List<string[]> Hours = new List<string[]>();   // [day 1=Monday..7=Sunday, "08:00", "20:00"]
        public List<ClinicService> Services = new List<ClinicService>();
        public List<Review> Reviews = new List<Review>();
    }

    public class Rule { public int[] Days; public string From, To; public int Minutes = 30, Weeks = 3, Back = 7; }
    public class Job { public int Id, Clinic; public int[] Specialities = new int[0], Services = new int[0]; public Rule Rule; }
    public class DoctorClient { public int Id, Expert; public string First, Last, Middle, Contact; }

    public class Doctor
    {
        public int Id;
        public string First, Last, Middle, Web, Status = "active", StatusName, Guuid = Guid.NewGuid().ToString();
        public DateTime Since;
        public Dictionary<string, string> Info = new Dictionary<string, string>();   // ModelMyExpert text fields by name
        public List<string> Links = new List<string>();
        public List<Job> Jobs = new List<Job>();
        public List<Review> Reviews = new List<Review>();
        public string Name { get { return string.Join(" ", new[] { Last, First, Middle }.Where(n => !string.IsNullOrEmpty(n))); } }
    }

    public class Member { public string Guuid = Guid.NewGuid().ToString(), First, Last, Middle, Snils, Image; }

    public class Account : Member
    {
        public int Id, City, Expert;
        public int[] Clinics = new int[0];               // clinics this account administers (role "clinic")
        public string Email, Phone, Password, Hash, Address, Code;
        public bool Active;
        public HashSet<int> FavExperts = new HashSet<int>(), FavClinics = new HashSet<int>();
        public List<Member> Family = new List<Member>();
        public Dictionary<string, string> Request;       // WannaBeExpert
        public bool Is(string login)
        {
            return !string.IsNullOrEmpty(login) && (string.Equals(login, Email, StringComparison.OrdinalIgnoreCase) || login == Phone);
        }
    }

    public class Slot
    {
        public long Id; public int Expert, Job, Clinic; public DateTime Begin, End; public List<int> Services; public Visit Visit;
        public bool Passed { get { return Begin < DateTime.Now; } }
    }

    public class Visit
    {
        public long Id; public int Account, Client, Expert, ClinicService;
        public string Patient, Description, Shares, State = "Progress";
        public DateTime Created = DateTime.Now, Last = DateTime.Now;
        public Slot Slot; public Room Room; public List<int> Services = new List<int>();
        public bool PayOrdered, Paid;
        public bool Finished { get { return Slot != null && Slot.Passed; } }
    }

    public class Message
    {
        public long Id, Parent; public int From; public short Type, Rate;
        public string FromGuuid, First, Last, Middle, Body; public DateTime Time = DateTime.Now;
        public List<FileItem> Files = new List<FileItem>();
    }

    public class Room { public long Id; public Visit Visit; public List<Message> Messages = new List<Message>(); }
    public class FileItem { public string Guid = System.Guid.NewGuid().ToString(), Parent, Name, Share; public int Owner; public bool IsDir; public byte[] Bytes; }
    public class Payment { public long Id; public Visit Visit; public decimal Amount; public DateTime Time = DateTime.Now; public bool Paid; public string FailUrl; }
    public class News { public string Id, Title, Date, Lead, LongLead, Subtitle, Text; }
    public class SeedVisit { public string Login; public int Expert, Day; }   // the expert's last slot before today + Day

    public class State
    {
        public List<Country> Countries = new List<Country>();
        public List<City> Cities = new List<City>();
        public List<Named> Specialities = new List<Named>(), Services = new List<Named>();
        public List<Clinic> Clinics = new List<Clinic>();
        public List<Doctor> Doctors = new List<Doctor>();
        public List<News> News = new List<News>();
        public List<Account> Accounts = new List<Account>();
        public List<SeedVisit> SeedVisits = new List<SeedVisit>();

        public List<Slot> Slots = new List<Slot>();
        public List<Visit> Visits = new List<Visit>();
        public List<Room> Rooms = new List<Room>();
        public List<FileItem> Files = new List<FileItem>();
        public List<Payment> Payments = new List<Payment>();
        public List<DoctorClient> Clients = new List<DoctorClient>();
        public List<Dictionary<string, string>> Push = new List<Dictionary<string, string>>();
        public Dictionary<string, int> Tokens = new Dictionary<string, int>(), Failures = new Dictionary<string, int>();
        public Dictionary<string, string> Captchas = new Dictionary<string, string>();
        public Dictionary<string, byte[]> Images = new Dictionary<string, byte[]>();
        long _next = 1000;

        public long Next() { return ++_next; }

        public static State Load(string path)
        {
            var options = new JsonSerializerOptions { IncludeFields = true, PropertyNameCaseInsensitive = true, ReadCommentHandling = JsonCommentHandling.Skip };
            var s = JsonSerializer.Deserialize<State>(File.ReadAllText(path), options);
            foreach (var a in s.Accounts)
                a.Hash = Hash(a.Password);
            var today = DateTime.Today;
            foreach (var d in s.Doctors)
                foreach (var j in d.Jobs.Where(j => j.Rule != null))
                    for (var day = today.AddDays(-j.Rule.Back); day < today.AddDays(7 * j.Rule.Weeks); day = day.AddDays(1))
                        if (j.Rule.Days.Contains(Day(day)))
                            s.AddSlots(d.Id, j, day + Time(j.Rule.From), day + Time(j.Rule.To), j.Rule.Minutes, j.Services.ToList());
            foreach (var v in s.SeedVisits)
            {
                var a = s.Accounts.First(x => x.Is(v.Login));
                var slot = s.Slots.Where(x => x.Expert == v.Expert && x.Begin < today.AddDays(v.Day)).OrderBy(x => x.Begin).Last();
                s.Book(new Visit { Id = s.Next(), Account = a.Id, Patient = a.Guuid, Expert = v.Expert, ClinicService = slot.Services[0], Slot = slot, Services = slot.Services.Take(1).ToList() }, true);
            }
            return s;
        }

        public void AddSlots(int expert, Job job, DateTime from, DateTime to, int minutes, List<int> services)
        {
            for (var t = from; t.AddMinutes(minutes) <= to; t = t.AddMinutes(minutes))
                if (!Slots.Any(x => x.Expert == expert && x.Begin < t.AddMinutes(minutes) && t < x.End))
                    Slots.Add(new Slot { Id = Next(), Expert = expert, Job = job.Id, Clinic = job.Clinic, Begin = t, End = t.AddMinutes(minutes), Services = services });
        }

        /// <summary>Publishes a visit: its slot turns booked and a chat room is opened.</summary>
        public void Book(Visit v, bool seed = false)
        {
            if (v.Slot != null)
            {
                if (v.Slot.Visit != null && v.Slot.Visit != v)
                    throw new ApiError(409, "This time is already taken");
                if (v.Slot.Passed && !seed)
                    throw new ApiError(409, "This time has passed");
                v.Slot.Visit = v;
            }
            v.State = "Booked";
            v.Last = DateTime.Now;
            if (!Visits.Contains(v))
                Visits.Add(v);
            if (v.Room == null)
                Rooms.Add(v.Room = new Room { Id = Next(), Visit = v });
        }

        /// <summary>Cancels a visit: its slot turns free again.</summary>
        public void Cancel(Visit v)
        {
            if (v.Slot != null && v.Slot.Visit == v)
                v.Slot.Visit = null;
            Visits.Remove(v);
            Rooms.Remove(v.Room);
        }

        /// <summary>For a test's own in-process call only: nothing in the API makes a payment pass.</summary>
        public void MarkPaid(long scheduleId)
        {
            var v = Slots.First(x => x.Id == scheduleId).Visit;
            v.Paid = true;
            foreach (var p in Payments.Where(p => p.Visit == v))
                p.Paid = true;
        }

        public static int Day(DateTime d) { return d.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)d.DayOfWeek; }
        public static TimeSpan Time(string hhmm) { return TimeSpan.ParseExact(hhmm, "hh\\:mm", CultureInfo.InvariantCulture); }

        public static string Hash(string password)
        {
            return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes("SALT_PREFIX" + password + "SALT_SUFFIX"))).ToLowerInvariant();
        }

        public static string Code() { return Random.Shared.Next(100000, 1000000).ToString(); }

        public Account ByToken(string token)
        {
            int id;
            return token != null && Tokens.TryGetValue(token, out id) ? Accounts.FirstOrDefault(a => a.Id == id && a.Active) : null;
        }

        public Account ByLogin(string login) { return Accounts.FirstOrDefault(a => a.Is(login)); }
        public City City(int id) { return Cities.FirstOrDefault(c => c.Id == id); }
        public Clinic Clinic(int id) { return Clinics.FirstOrDefault(c => c.Id == id) ?? throw new ApiError(404, "No clinic " + id); }
        public Doctor Doctor(int id) { return Doctors.FirstOrDefault(d => d.Id == id) ?? throw new ApiError(404, "No doctor " + id); }
        public Slot Slot(long id) { return Slots.FirstOrDefault(x => x.Id == id) ?? throw new ApiError(404, "No schedule " + id); }
        public string ServiceName(int id) { return Services.FirstOrDefault(x => x.Id == id)?.Name; }
        public string SpecialityName(int id) { return Specialities.FirstOrDefault(x => x.Id == id)?.Name; }
        public Job Job(Slot x) { return Doctor(x.Expert).Jobs.First(j => j.Id == x.Job); }

        public Tuple<Clinic, ClinicService> ClinicService(int id)
        {
            foreach (var c in Clinics)
                foreach (var cs in c.Services.Where(cs => cs.Id == id))
                    return Tuple.Create(c, cs);
            throw new ApiError(404, "No clinic service " + id);
        }

        public decimal Cost(Slot x) { return x.Services.Select(id => ClinicService(id).Item2.Amount).DefaultIfEmpty().Min(); }
        public static float Rating(List<Review> reviews) { return reviews.Any() ? (float)reviews.Average(r => r.Rating) : 0; }

        /// <summary>The patient of a visit: the doctor's own client, a family member or the account itself.</summary>
        public Member Patient(Visit v)
        {
            if (v.Client != 0)
            {
                var c = Clients.FirstOrDefault(x => x.Id == v.Client);
                return new Member { Guuid = null, First = c?.First, Last = c?.Last, Middle = c?.Middle };
            }
            var a = Accounts.FirstOrDefault(x => x.Id == v.Account);
            return a == null ? new Member() : a.Family.FirstOrDefault(m => m.Guuid == v.Patient) ?? a;
        }
    }
}
