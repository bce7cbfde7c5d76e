/*
 * Gathers one schedule slot into a record for display, with its expert, clinic location and
 * contact, state, payment flags, services and specialities. Besides the Record constructors, it
 * can be assembled from a ModelSchedule plus a ModelExpert, with the clinic looked up in
 * ManagerClinic, or from a ModelScheduleClient. In those two cases the source is stored in
 * ModelShedule, and IsBusyCurrently reads and writes that source's IsBusyCurrent. Each write also
 * toggles IsBusyChanged. Speciality names are built by ApiHelper and cached in a private field.
 */
using System;
using System.Linq;
using Rennobex.Core.BusinessLayer.Contracts;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Models.Meta;
using Rennobex.Core.DataAccessLayer;
using Rennobex.Core.LocalizationConst;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models
{
    public class ModelScheduleDetailed : Record, IBusyCurrent
    {
        #region Fields

        [Field(0)]
        public DateTime BeginTime { get; set; }

        [Field(1)]
        public DateTime EndTime { get; set; }

        [Field(2)]
        public int ExpertId { get; set; }

        [Field(3)]
        public string ExpertFirstName { get; set; }

        [Field(4)]
        public string ExpertLastName { get; set; }

        [Field(5)]
        public string ExpertMiddleName { get; set; }

        [Field(6)]
        public string ExpertImageUrl { get; set; }

        [Field(7)]
        public float Cost { get; set; }

        [Field(8)]
        public string StrData { get; set; }

        [Field(9)]
        public int ClinicId { get; set; }

        [Field(10)]
        public string ClinicName { get; set; }

        [Field(11)]
        public string ClinicAddress { get; set; }

        [Field(12)]
        public string ClinicContact { get; set; }

        [Field(13)]
        public string ClinicWorkTime { get; set; }

        [Field(14)]
        public float ClinicLongitude { get; set; }

        [Field(15)]
        public float ClinicLatitude { get; set; }

        [Field(16)]
        public float ClinicRating { get; set; }

        [Field(17)]
        public float ExpertRating { get; set; }

        [Field(18)]
        public int IsBusy { get; set; }

        [Field(19)]
        public int IsBusyCurrent { get; set; }

        [Field(20)]
        public string ExpertWebName { get; set; }

        [Field(21)]
        public string ClinicWebName { get; set; }

        [Field(22)]
        public int IsPayOrdered { get; set; }

        [Field(23)]
        public int IsPayed { get; set; }

        [Field(24)]
        public short PotentialStateId { get; set; }

        [Field(25)]
        public string StateCode { get; set; }

        [Field(26)]
        public string StateName { get; set; }

        [Field(27)]
        public string Guuid { get; set; }

        [Field(28)]
        public long RoomId { get; set; }

        [Field(29)]
        public int IsPassed { get; set; }

        [Field(30)]
        public long PotentialId { get; set; }

        [Field(31)]
        public Table<ModelSpecialities> Specialities { get; set; }
        [Field(32)]
        public Table<ModelServiceInScheduleItem> Services { get; set; }

        /// <summary>
        /// Актуальная запись для отображения на форме
        /// </summary>
        public IBusyCurrent ModelShedule { get; set; }

        #endregion

        #region Helper members

        /// <summary>
        /// Same layout as in ModelScheduleClient: long date, the localized In word, then the short
        /// time.
        /// </summary>
        public string DateTimeFull
        {
            get { return BeginTime.ToString("D") + LocalizationHelper.Instance.In + BeginTime.ToString("t"); }
        }
        
        /// <summary>
        /// Untagged; only the two copying constructors fill it from the source slot.
        /// </summary>
        public long ScheduleId { get; set; }

        /// <summary>
        /// Reads and writes go through ModelShedule, not through this record's Field 19
        /// IsBusyCurrent; with no source, as after the Record constructors, it reads 0 and writes
        /// are dropped.
        /// </summary>
        public int IsBusyCurrently
        {
            get { return ModelShedule == null ? 0 : ModelShedule.IsBusyCurrent; }
            set
            {
                if (ModelShedule != null) ModelShedule.IsBusyCurrent = value;
                // Flips on every set, even when the value is unchanged or ModelShedule is null, so
                // two sets in a row leave IsBusyChanged where it started.
                IsBusyChanged = !IsBusyChanged;
            }
        }

        /// <summary>
        /// Cache for SpecialityNames; null means the names are not computed yet.
        /// </summary>
        private string specialityNames;

        public string SpecialityNames
        {
            get
            {
                // Computed from Specialities only on the first read; a later change to
                // Specialities does not reach the cached text.
                if (specialityNames == null) specialityNames = ApiHelper.ToSpecialityNames(Specialities);
                return specialityNames;
            }
        }

        /// <summary>
        /// Для раздражения ListView, чтоб перерисовать информацию о состоянии интерфейса пользователя.
        /// </summary>
        public bool IsBusyChanged { get; private set; }

        public string Price
        {
            get
            {
                // Cost substituted into the localized RubFormat string.
                return string.Format(LocalizationHelper.Instance.RubFormat, Cost);
            }
        }

        /// <summary>
        /// Untagged and not set by any constructor here.
        /// </summary>
        public decimal Amount { get; set; }

        #endregion

        #region ctor

        public ModelScheduleDetailed()
            : base(typeof(ModelScheduleDetailed))
        {
        }

        public ModelScheduleDetailed(Record columns)
            : base(typeof(ModelScheduleDetailed), columns)
        {
        }

        /// <summary>
        /// Joins a clinic schedule slot with expert data. This record's own Specialities stays
        /// unset, while specialityNames is precomputed from the slot's speciality ids.
        /// </summary>
        public ModelScheduleDetailed(ModelSchedule shedule, ModelExpert expert)
            : base(typeof(ModelScheduleDetailed))
        {
            // Kept so that IsBusyCurrently reads and writes the slot's own flag.
            ModelShedule = shedule;
            ScheduleId = shedule.ScheduleId;
            ExpertImageUrl = expert.ExpertImageUrl;
            ExpertId = expert.ExpertId;
            ExpertFirstName = expert.ExpertFirstName;
            ExpertLastName = expert.ExpertLastName;
            ExpertMiddleName = expert.ExpertMiddleName;
            ExpertRating = expert.ExpertRating;
            ClinicId = shedule.ClinicId;
            // Takes the first clinic in ManagerClinic.ListModelClinics with a matching id; with no
            // match, ClinicName and ClinicAddress stay unset.
            var modelClinic = ManagerClinic.ListModelClinics.FirstOrDefault(c => c.ClinicId == ClinicId);
            if (modelClinic != null)
            {
                ClinicName = modelClinic.ClinicName;
                ClinicAddress = modelClinic.ClinicAddress;
            }
            specialityNames = ApiHelper.ToSpecialityNames(shedule.Specialities);
            BeginTime = shedule.BeginTime;
            IsPayOrdered = shedule.IsPayOrdered;
            IsPayed = shedule.IsPayed;
            Cost = shedule.Cost;
        }
        
        /// <summary>
        /// Copies from a client-side slot, which also becomes the IBusyCurrent source; that slot
        /// starts with IsBusyCurrent 1, so IsBusyCurrently reads 1 until it is changed.
        /// </summary>
        public ModelScheduleDetailed(ModelScheduleClient shedule)
            : base(typeof(ModelScheduleDetailed))
        {
            ModelShedule = shedule;
            ScheduleId = shedule.ScheduleId;
            ExpertImageUrl = shedule.ExpertImageUrl;
            ExpertId = shedule.ExpertId;
            ExpertFirstName = shedule.ExpertFirstName;
            ExpertLastName = shedule.ExpertLastName;
            ExpertMiddleName = shedule.ExpertMiddleName;
            ExpertRating = shedule.ExpertRating;
            ClinicId = shedule.ClinicId;
            ClinicName = shedule.ClinicName;
            ClinicAddress = shedule.ClinicAddress;
            Specialities = shedule.Specialities;
            // With no speciality table the cache stays null, and SpecialityNames computes it on
            // the first read.
            if(shedule.Specialities != null)
                specialityNames = ApiHelper.ToSpecialityNames(shedule.Specialities);
            BeginTime = shedule.BeginTime;
            IsPayOrdered = shedule.IsPayOrdered;
            IsPayed = shedule.IsPayed;
        }

        #endregion
    }
}
