// Stands in for the Rennobex API server: countries, cities, specialities, services, clinics, doctors, reviews, favourites.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.AspNetCore.Http;
using NorreRia.GIS;
using NorreRia.Transport;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using static RennobexServer.Server;

namespace RennobexServer
{
    static class Catalog
    {
        public static readonly string[] InfoKeys =
        {
            "Degree", "Education", "WorkPlace", "WorkList", "Skill", "SertificateSpeciality", "MedicalCategory", "Residency", "PostgraduateStudies",
            "Doctorate", "AcademicTitle", "RefresherCourses", "RefresherCoursesAbroad", "ProfessionalAssociations", "Publications", "Languages", "MediaWork"
        };

        public static void Map()
        {
            On("api/CountryListGet.jaxis", r => Ok(Rows<ModelCountry, Country>(r.S.Countries.Where(c => r["ServiceGroupCode"] == null || Clinics(r).Any(k => r.S.City(k.City).Country == c.Id)).OrderBy(c => c.Name),
                (m, c) => { m.CountryId = c.Id; m.Name = c.Name; m.NameEn = c.NameEn; m.Code = c.Code; })), false);
            On("api/LocationListGet.jaxis", r => Ok(Rows<ModelLocationCity, City>(r.S.Cities.Where(c => r["IsWithClinics"] != "1" || Clinics(r).Any(k => k.City == c.Id)).OrderBy(c => c.Name), FillCity(r))), false);
            On("api/GeoIpGet.jaxis", GeoIp, false);
            On("api/SpecialityListGet.jaxis", r => Ok(Rows<ModelSpecialities, Named>(r.S.Specialities.Where(x => r["ServiceGroupCode"] == null
                || Clinics(r).Any(c => Jobs(r.S).Any(dj => dj.Item2.Clinic == c.Id && dj.Item2.Specialities.Contains(x.Id)))).OrderBy(x => x.Name),
                (m, x) => { m.SpecialityId = x.Id; m.SpecialityName = x.Name; })), false);
            On("api/ServiceListGet.jaxis", r => Ok(Rows<ModelService, Named>(r.S.Services.Where(x => r["ServiceGroupCode"] == null || Clinics(r).Any(c => c.Services.Any(cs => cs.Service == x.Id))).OrderBy(x => x.Name),
                (m, x) => { m.ServiceId = x.Id; m.ServiceName = x.Name; })), false);
            On("api/ClinicListGet.jaxis", r => Ok(Rows<ModelClinics, Clinic>(Clinics(r).Where(c => r.Int("LocationId", 0) == 0 || c.City == r.Int("LocationId")).OrderBy(c => c.Name), (m, c) => FillClinic(m, c, r))), false);
            On("api/ClinicGet.jaxis", ClinicGet, false);
            On("api/ClinicSearch.jaxis", ClinicSearch, false);
            On("api/ExpertSearch.jaxis", ExpertSearch, false);
            On("api/ExpertGet.jaxis", ExpertGet, false);
            On("api/ClinicResponseListGet.jaxis", r => Ok(Reviews<ModelClinicReview>(r, r.S.Clinic(r.Int("ClinicId")).Reviews, (m, x, n) =>
            {
                m.ClinicResponseId = (int)x.Id; m.ClientId = x.Account; m.ClientFirstName = x.Author; m.ClinicResponseRating = x.Rating;
                m.ClinicResponseText = x.Text; m.ClinicResponseTime = x.Time; m.Count = n;
            })), false);
            On("api/ClinicResponseAdd.jaxis", r => AddReview(r, r.S.Clinic(r.Int("ClinicId")).Reviews, "ClinicResponseRating", "ClinicResponseText"));
            On("api/ClinicResponseDelete.jaxis", r => DeleteReview(r, r.S.Clinics.SelectMany(c => c.Reviews.Select(x => Tuple.Create(c.Reviews, x))), "ClinicResponseId"));
            On("api/ExpertExtResponseListGet.jaxis", r => Ok(Reviews<ModelDoctorReviewExt>(r, r.S.Doctor(r.Int("ExpertId")).Reviews, (m, x, n) =>
            {
                m.MessageTime = x.Time; m.RateSource = x.Source ?? "Rennobex"; m.Body = x.Text; m.Author = x.Author;
            })), false);
            On("api/ExpertResponseListGet.jaxis", r => Ok(Reviews<ModelDoctorReview>(r, r.S.Doctor(r.Int("ExpertId")).Reviews, (m, x, n) =>
            {
                m.MessageId = (int)x.Id; m.ExpertId = r.Int("ExpertId"); m.MessageTime = x.Time; m.Rate = x.Rating; m.Body = x.Text;
                m.ClientFromId = x.Account; m.FirstName = x.Author; m.Count = n;
            })), false);
            On("api/ExpertResponseAdd.jaxis", r => AddReview(r, r.S.Doctor(r.Int("ExpertId")).Reviews, "ExpertResponseRating", "ExpertResponseText"));
            On("api/ExpertResponseDelete.jaxis", r => DeleteReview(r, r.S.Doctors.SelectMany(d => d.Reviews.Select(x => Tuple.Create(d.Reviews, x))), "ExpertResponseId"));
            On("api/AddToFavorites.jaxis", r => Favourite(r.Me.FavExperts, r.S.Doctor(r.Int("ExpertId")).Id, true));
            On("api/RemoveFromFavorites.jaxis", r => Favourite(r.Me.FavExperts, r.Int("ExpertId"), false));
            On("api/AddClinicToFavorites.jaxis", r => Favourite(r.Me.FavClinics, r.S.Clinic(r.Int("ClinicId")).Id, true));
            On("api/RemoveClinicFromFavorites.jaxis", r => Favourite(r.Me.FavClinics, r.Int("ClinicId"), false));
            On("api/FavoritesListGet.jaxis", r => Experts(r, r.S.Doctors.Where(d => r.Me.FavExperts.Contains(d.Id)), null));
            On("api/FavoriteClinicsListGet.jaxis", r => Ok(Rows<ModelClinics, Clinic>(r.S.Clinics.Where(c => r.Me.FavClinics.Contains(c.Id)).Page(r), (m, c) => FillClinic(m, c, r))));
        }

        public static IEnumerable<Tuple<Doctor, Job>> Jobs(State s) { return s.Doctors.SelectMany(d => d.Jobs.Select(j => Tuple.Create(d, j))); }

        /// <summary>The clinics of the ServiceGroupCode sent ("record", "tourism"), or all.</summary>
        static IEnumerable<Clinic> Clinics(Req r) { return r.S.Clinics.Where(c => r["ServiceGroupCode"] == null || c.Group == r["ServiceGroupCode"]); }

        static Action<ModelLocationCity, City> FillCity(Req r)
        {
            return (m, c) =>
            {
                var country = r.S.Countries.First(x => x.Id == c.Country);
                m.LocationId = c.Id; m.LocationName = c.Name; m.LocationLongitude = c.Lon; m.LocationLatitude = c.Lat; m.NameEn = c.NameEn; m.PostalCode = c.Postal;
                m.Region = c.Region; m.CountryId = (short)country.Id; m.CountryName = country.Name; m.CountryNameEn = country.NameEn; m.CountryCode = country.Code;
            };
        }

        /// <summary>This stand-in has no GeoIP database: every address is placed in the seed's first city.</summary>
        static IResult GeoIp(Req r)
        {
            r.Need("Ip");
            var c = r.S.Cities.First();
            return Ok(One<ModelGeoIp>(g =>
            {
                g.CountryCode = r.S.Countries.First(x => x.Id == c.Country).Code; g.Longitude = c.Lon; g.Latitude = c.Lat; g.LocationId = c.Id; g.LocationName = c.Name;
            }));
        }

        public static Table<ModelClinicWorkTime> WorkTime(Clinic c)
        {
            return Rows<ModelClinicWorkTime, string[]>(c.Hours, (w, h) => { w.Day = int.Parse(h[0]); w.TimeStart = h[1]; w.TimeFinish = h[2]; });
        }

        public static string WorkTimeText(Clinic c)
        {
            return string.Join("\n", ApiHelper.ConvertToClinicWorkTimeStringSingle(new ModelClinicSpecialityIds { ClinicWorkTime = WorkTime(c) }).Select(w => w.WorkTimeFull));
        }

        static int Fav(Req r, HashSet<int> set, int id) { return r.Me != null && set.Contains(id) ? 1 : 0; }
        static IEnumerable<Doctor> DoctorsAt(Req r, Clinic c) { return r.S.Doctors.Where(d => d.Jobs.Any(j => j.Clinic == c.Id)); }

        public static void FillClinic(ModelClinics m, Clinic c, Req r)
        {
            m.ClinicId = c.Id; m.ClinicName = c.Name; m.ClinicDescription = c.Description; m.ClinicContact = c.Phone; m.ClinicLongitude = c.Lon; m.ClinicLatitude = c.Lat;
            m.ClinicAddress = c.Address; m.LocationId = c.City; m.ClinicImageUrl = m.ClinicImageMinUrl = r.Image("clinic-" + c.Id); m.ExpertsCount = DoctorsAt(r, c).Count();
            m.ClinicWorkTime = WorkTimeText(c); m.ClinicWebName = c.Web; m.InFavorites = Fav(r, r.Me?.FavClinics, c.Id);
        }

        static IResult ClinicGet(Req r)
        {
            var c = r.S.Clinic(r.Int("ClinicId"));
            return Ok(One<ModelClinicDetails>(m =>
            {
                m.ClinicId = c.Id; m.ClinicName = c.Name; m.ClinicImageUrl = r.Image("clinic-" + c.Id); m.ClinicRating = State.Rating(c.Reviews); m.ClinicResponsesCount = c.Reviews.Count;
                m.LocationId = c.City; m.LocationName = r.S.City(c.City)?.Name; m.ClinicAddress = c.Address; m.ClinicContact = c.Phone; m.ClinicLongitude = c.Lon;
                m.ClinicLatitude = c.Lat; m.ClinicDescription = c.Description; m.BrandName = c.Brand; m.BrandId = c.BrandId; m.ClinicWorkTime = WorkTimeText(c);
                m.ClinicWebName = c.Web; m.InFavorites = Fav(r, r.Me?.FavClinics, c.Id); m.CategoryName = c.Category;
            }));
        }

        static int? Hour(string v) { return v == null ? (int?)null : int.Parse(v.Substring(0, 2), CultureInfo.InvariantCulture); }

        /// <summary>Do the clinic services of a job fit ServicesIdList, CostMin and CostMax?</summary>
        static bool ServicesFit(Req r, Clinic c, IEnumerable<int> clinicServices)
        {
            var ids = r.Ids("ServicesIdList");
            var min = r["CostMin"] == null ? decimal.MinValue : r.Dec("CostMin");
            var max = r["CostMax"] == null ? decimal.MaxValue : r.Dec("CostMax");
            return c.Services.Any(cs => (clinicServices == null || clinicServices.Contains(cs.Id)) && (ids == null || ids.Contains(cs.Service)) && cs.Amount >= min && cs.Amount <= max);
        }

        /// <summary>Has the job a free coming slot in DateFrom..DateTo, on ClinicWorkDays, within TimeFrom..TimeTo?</summary>
        static bool SlotsFit(Req r, Job j, bool withDaysAndTimes)
        {
            var from = r.Date("DateFrom");
            var to = r.Date("DateTo");
            var days = withDaysAndTimes ? r.Ids("ClinicWorkDays") : null;
            var h0 = withDaysAndTimes ? Hour(r["TimeFrom"]) : null;
            var h1 = withDaysAndTimes ? Hour(r["TimeTo"]) : null;
            if (from == null && to == null && days == null && h0 == null && h1 == null)
                return true;
            return r.S.Slots.Any(x => x.Job == j.Id && x.Visit == null && !x.Passed && (from == null || x.Begin.Date >= from.Value.Date) && (to == null || x.Begin.Date <= to.Value.Date)
                && (days == null || days.Contains(State.Day(x.Begin))) && (h0 == null || x.Begin.Hour >= h0) && (h1 == null || x.End <= x.Begin.Date.AddHours(h1.Value)));
        }

        static bool NameFits(string name, string asked)
        {
            return asked == null || asked.Split(' ', StringSplitOptions.RemoveEmptyEntries).All(w => name != null && name.Contains(w, StringComparison.OrdinalIgnoreCase));
        }

        static IResult ClinicSearch(Req r)
        {
            var ids = r.Ids("ClinicIdList");
            var specs = r.Ids("SpecialityIdList");
            var days = r.Ids("ClinicWorkDays");
            var h0 = Hour(r["TimeFrom"]) ?? 0;
            var h1 = Hour(r["TimeTo"]) ?? 24;
            var found = r.S.Clinics.Where(c => (r.Int("LocationId", 0) == 0 || c.City == r.Int("LocationId")) && (ids == null || ids.Contains(c.Id)) && NameFits(c.Name, r["ClinicName"])
                    && (r["InFavorites"] == null || r.Me != null && r.Me.FavClinics.Contains(c.Id))
                    && (r["ServicesIdList"] == null && r["CostMin"] == null && r["CostMax"] == null || ServicesFit(r, c, null))
                    && c.Hours.Any(h => (days == null || days.Contains(int.Parse(h[0]))) && State.Time(h[1]).TotalHours < h1 && State.Time(h[2]).TotalHours > h0)
                    && (specs == null && r["ExpertName"] == null && r["DateFrom"] == null && r["DateTo"] == null
                        || DoctorsAt(r, c).Any(d => NameFits(d.Name, r["ExpertName"]) && d.Jobs.Any(j => j.Clinic == c.Id && (specs == null || j.Specialities.Intersect(specs).Any()) && SlotsFit(r, j, false)))))
                .OrderByDescending(c => State.Rating(c.Reviews)).ThenBy(c => c.Name).ToList();
            return Ok(Rows<ModelClinicSearch, Clinic>(found.Page(r), (m, c) =>
            {
                m.ClinicId = c.Id; m.ClinicName = c.Name; m.ClinicDescription = c.Description; m.ClinicContact = c.Phone; m.ClinicLongitude = c.Lon; m.ClinicLatitude = c.Lat;
                m.ClinicAddress = c.Address; m.LocationId = c.City; m.ClinicImageUrl = m.ClinicImageMinUrl = r.Image("clinic-" + c.Id); m.ExpertsCount = DoctorsAt(r, c).Count();
                m.ClinicWebName = c.Web; m.LocationName = r.S.City(c.City)?.Name; m.ClinicRating = State.Rating(c.Reviews); m.ResponsesCount = c.Reviews.Count;
                m.InFavorites = Fav(r, r.Me?.FavClinics, c.Id); m.Count = found.Count; m.Urls = One<ModelUrl>(u => u.urls = r.Image("clinic-" + c.Id));
                m.ClinicCategory = c.Category; m.ClinicWorkTime = WorkTime(c);
            }));
        }

        static bool JobFits(Req r, Job j)
        {
            var c = r.S.Clinic(j.Clinic);
            var clinics = r.Ids("ClinicIdList");
            var specs = r.Ids("SpecialityIdList");
            var countries = r.Ids("CountryId");
            return (r["ServiceGroupCode"] == null || c.Group == r["ServiceGroupCode"]) && (r.Int("LocationId", 0) == 0 || c.City == r.Int("LocationId"))
                && (countries == null || countries.Contains(r.S.City(c.City).Country)) && (clinics == null || clinics.Contains(c.Id))
                && (specs == null || j.Specialities.Intersect(specs).Any()) && ServicesFit(r, c, j.Services) && SlotsFit(r, j, true);
        }

        static IResult ExpertSearch(Req r)
        {
            var content = r.Int("ContentType", 0);
            if (content == 0 && r["PotentialId"] == null)
            {
                var found = r.S.Doctors.Where(d => NameFits(d.Name, r["ExpertName"]) && d.Jobs.Any(j => JobFits(r, j)));
                return Experts(r, Sort(r, found), null);
            }
            if (r.Me == null)
                throw new ApiError(401, "Sign in first: the token is missing or not valid");
            if (content == 1)
                return Experts(r, r.S.Doctors.Where(d => r.Me.FavExperts.Contains(d.Id)), null);
            var potential = r.Int("PotentialId", 0);
            var mine = r.S.Visits.Where(v => v.Account == r.Me.Id && (potential != 0 ? v.Id == potential : v.Finished == (content == 3))).ToList();
            return Experts(r, null, mine);
        }

        static IEnumerable<Doctor> Sort(Req r, IEnumerable<Doctor> found)
        {
            Func<Doctor, double> key;
            switch (r.Int("SortOrder", 0))
            {
                case 2:
                    key = d => (double)MinCost(r.S, d);
                    break;
                case 4:
                    var lat = double.Parse(r.Need("LatitudeCurrent"), CultureInfo.InvariantCulture);
                    var lon = double.Parse(r.Need("LongitudeCurrent"), CultureInfo.InvariantCulture);
                    key = d => d.Jobs.Min(j => ProjectionEngine.CalcDistanceExactly(lat, lon, r.S.Clinic(j.Clinic).Lat, r.S.Clinic(j.Clinic).Lon));
                    break;
                case 5:
                    key = d => r.S.Slots.Where(x => x.Expert == d.Id && x.Visit == null && !x.Passed).Select(x => x.Begin.Ticks).DefaultIfEmpty(long.MaxValue).Min();
                    break;
                default:
                    key = d => -State.Rating(d.Reviews);
                    break;
            }
            var sorted = found.OrderBy(key).ThenBy(d => d.Name);
            return r.Int("SortDirection", 0) == 1 ? sorted.Reverse() : sorted;
        }

        static decimal MinCost(State s, Doctor d)
        {
            return d.Jobs.SelectMany(j => j.Services.Select(id => s.ClinicService(id).Item2.Amount)).DefaultIfEmpty().Min();
        }

        static Table<ModelSpecialitiesDoctor> Specialities(State s, Doctor d)
        {
            return Rows<ModelSpecialitiesDoctor, int>(d.Jobs.SelectMany(j => j.Specialities).Distinct(), (m, id) => { m.SpecialityId = id; m.Name = s.SpecialityName(id); });
        }

        public static void FillClinicIds(ModelClinicSpecialityIds m, Clinic c)
        {
            m.ClinicId = c.Id; m.ClinicWebName = c.Web; m.ClinicName = c.Name; m.ClinicLongitude = (decimal)c.Lon; m.ClinicLatitude = (decimal)c.Lat;
            m.PhoneNumber = c.Phone; m.ClinicCategory = c.Category; m.ClinicWorkTime = WorkTime(c);
        }

        static Table<ModelClinicSpecialityIds> ClinicsOf(State s, Doctor d)
        {
            return Rows<ModelClinicSpecialityIds, int>(d.Jobs.Select(j => j.Clinic).Distinct(), (m, id) => FillClinicIds(m, s.Clinic(id)));
        }

        /// <summary>One row a doctor; for visits, one row a visit, holding that visit alone.</summary>
        static IResult Experts(Req r, IEnumerable<Doctor> doctors, IEnumerable<Visit> visits)
        {
            var all = visits == null ? doctors.Select(d => Tuple.Create(d, (Visit)null)).ToList() : visits.Select(v => Tuple.Create(r.S.Doctor(v.Expert), v)).ToList();
            return Ok(Rows<ModelExpert, Tuple<Doctor, Visit>>(all.Page(r), (e, row) =>
            {
                var d = row.Item1;
                e.ExpertId = d.Id; e.ExpertFirstName = d.First; e.ExpertLastName = d.Last; e.ExpertMiddleName = d.Middle; e.ExpertExperience = DateTime.Today.Year - d.Since.Year;
                e.ExpertRating = State.Rating(d.Reviews); e.ExpertResponsesCount = d.Reviews.Count; e.ExpertMinCost = (float)MinCost(r.S, d); e.ExpertImageUrl = r.Image("expert-" + d.Id);
                e.Count = all.Count; e.ExpertWebName = d.Web; e.InFavorites = Fav(r, r.Me?.FavExperts, d.Id); e.StatusCode = d.Status; e.StatusName = d.StatusName;
                e.Links = Rows<ModelLink, string>(d.Links, (l, x) => l.Link = x); e.Clinics = ClinicsOf(r.S, d); e.Agents = new Table<ModelAgent>();
                e.Specialities = Specialities(r.S, d);
                e.Potentials = Rows<ModelPotential, Visit>(row.Item2 == null ? new Visit[0] : new[] { row.Item2 }, (p, v) => Visits.FillPotential(p, v, r.S));
            }));
        }

        static IResult ExpertGet(Req r)
        {
            var d = r.S.Doctor(r.Int("ExpertId"));
            return Ok(One<ModelExpertDetails>(e =>
            {
                e.ExpertId = d.Id; e.ExpertFirstName = d.First; e.ExpertLastName = d.Last; e.ExpertMiddleName = d.Middle; e.ExpertExperience = DateTime.Today.Year - d.Since.Year;
                foreach (var key in InfoKeys.Where(d.Info.ContainsKey))
                    typeof(ModelExpertDetails).GetProperty("Expert" + key).SetValue(e, d.Info[key]);
                e.Description = d.Info.GetValueOrDefault("Description"); e.ExpertImageUrl = r.Image("expert-" + d.Id); e.ExpertRating = State.Rating(d.Reviews);
                e.ExpertResponsesCount = d.Reviews.Count; e.ExpertWebName = d.Web; e.ExpertMinCost = (float)MinCost(r.S, d); e.InFavorites = Fav(r, r.Me?.FavExperts, d.Id);
                e.StatusCode = d.Status; e.StatusName = d.StatusName; e.Links = Rows<ModelLink, string>(d.Links, (l, x) => l.Link = x); e.Clinics = ClinicsOf(r.S, d);
                e.Specialities = Specialities(r.S, d);
            }));
        }

        static Table<T> Reviews<T>(Req r, List<Review> reviews, Action<T, Review, int> fill) where T : Record
        {
            return Rows<T, Review>(reviews.OrderByDescending(x => x.Time).Page(r), (m, x) => fill(m, x, reviews.Count));
        }

        static IResult AddReview(Req r, List<Review> reviews, string rating, string text)
        {
            var value = r.Int(rating);
            if (value < 1 || value > 5)
                throw new ApiError(400, "The rating goes from 1 to 5");
            reviews.Add(new Review { Id = r.S.Next(), Account = r.Me.Id, Author = (r.Me.First + " " + r.Me.Last).Trim(), Rating = value, Text = r.Need(text), Time = DateTime.Now });
            return Ok();
        }

        static IResult DeleteReview(Req r, IEnumerable<Tuple<List<Review>, Review>> all, string idField)
        {
            var id = r.Long(idField);
            var found = all.FirstOrDefault(x => x.Item2.Id == id) ?? throw new ApiError(404, "No review " + id);
            if (found.Item2.Account != r.Me.Id)
                throw new ApiError(403, "Only its author deletes a review");
            found.Item1.Remove(found.Item2);
            return Ok();
        }

        static IResult Favourite(HashSet<int> set, int id, bool add)
        {
            if (add)
                set.Add(id);
            else
                set.Remove(id);
            return Ok();
        }
    }
}
