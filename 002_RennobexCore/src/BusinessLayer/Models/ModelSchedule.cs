/*
 * Describes one schedule slot at a clinic: its time span, cost, clinic id, integer busy, payment
 * and passed flags, a state id, code and name, and a table of speciality ids. Through IBusyCurrent
 * it exposes IsBusyCurrent for reading and writing, so a ModelScheduleDetailed built from it can
 * keep a reference and change that flag on the slot itself.
 */
using System;
using Rennobex.Core.BusinessLayer.Contracts;
using Rennobex.Core.LocalizationConst;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models
{
    /// <summary>
    /// Расписание экспертов в отдельной клинике
    /// </summary>
    public class ModelSchedule : Record, IBusyCurrent
    {
        #region Fields

        [Field(0)]
        public DateTime BeginTime { get; set; }

        [Field(1)]
        public DateTime EndTime { get; set; }

        [Field(2)]
        public float Cost { get; set; }

        [Field(3)]
        public int ClinicId { get; set; }

        [Field(4)]
        public int IsBusy { get; set; }

        [Field(5)]
        public int IsBusyCurrent { get; set; }

        [Field(6)]
        public long ScheduleId { get; set; }

        [Field(7)]
        public int IsPayOrdered { get; set; }

        [Field(8)]
        public int IsPayed { get; set; }

        [Field(9)]
        public short PotentialStateId { get; set; }

        [Field(10)]
        public string StateCode { get; set; }

        [Field(11)]
        public string StateName { get; set; }

        [Field(12)]
        public int IsPassed { get; set; }

        [Field(13)]
        public Table<ModelSpecialityId> Specialities { get; set; }
        #endregion

        #region Other

        /// <summary>
        /// Short date of BeginTime, the localized In word, then the short time, both formatted by
        /// the current culture; ModelScheduleClient and ModelScheduleDetailed use the long date
        /// form instead.
        /// </summary>
        public string DateTimeFull
        {
            get { return BeginTime.ToString("d") + LocalizationHelper.Instance.In + BeginTime.ToString("t"); }
        }

        /// <summary>
        /// False only when IsBusy is 1 and IsBusyCurrent is 0; IsBusy 1 with IsBusyCurrent 1 gives
        /// true, and so does any IsBusy other than 1.
        /// </summary>
        public bool EditableForUser
        {
            get { return !(IsBusy == 1 && IsBusyCurrent == 0); }
        }

        #endregion

        #region Ctor

        public ModelSchedule() 
            : base(typeof(ModelSchedule)) 
            {}

        public ModelSchedule(Record columns) 
            : base(typeof(ModelSchedule), columns) 
            {}

        #endregion
    }
}
