/*
 * Builds a fixed list of seven localized weekday names and keeps it in a static list that any
 * caller can read. LoadDaysOfWeek fills a Table of ModelDayOfWeek records by column index, with
 * the name in column 1 and a numeric id in column 0. It then converts those records into the typed
 * list that replaces ListModelDayOfWeek. The static constructor starts the list empty, so readers
 * see no days until LoadDaysOfWeek has run.
 */
using System.Collections.Generic;
using Rennobex.Core.BusinessLayer.Models.Meta;
using Rennobex.Core.DataAccessLayer;
using Rennobex.Core.LocalizationConst;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Managers.Meta
{
    public class ManagerDaysOfWeek
    {
        static ManagerDaysOfWeek()
        {
            ListModelDayOfWeek = new List<ModelDayOfWeek>();
        }

        public ManagerDaysOfWeek()
        {

        }

        /// <summary>
        /// Replaced as a whole on each load, so calling LoadDaysOfWeek again rebuilds it from the
        /// current localization strings.
        /// </summary>
        public static List<ModelDayOfWeek> ListModelDayOfWeek { get; private set; }


        public static void LoadDaysOfWeek()
        {
            Table<ModelDayOfWeek> daysTable = new Table<ModelDayOfWeek>();
            daysTable = new Table<ModelDayOfWeek>();
            // Column 1 is the DayOfWeek name per the Field attribute on ModelDayOfWeek; records
            // are appended in order from Monday to Sunday.
            daysTable.AddRecord().SetValue(1, LocalizationHelper.Instance.Monday); 
            daysTable.AddRecord().SetValue(1, LocalizationHelper.Instance.Tuesday); 
            daysTable.AddRecord().SetValue(1, LocalizationHelper.Instance.Wednesday); 
            daysTable.AddRecord().SetValue(1, LocalizationHelper.Instance.Thursday); 
            daysTable.AddRecord().SetValue(1, LocalizationHelper.Instance.Friday); 
            daysTable.AddRecord().SetValue(1, LocalizationHelper.Instance.Saturday); 
            daysTable.AddRecord().SetValue(1, LocalizationHelper.Instance.Sunday);

            // Column 0 is DayOfWeekId; because records were added Monday first, Records[0]
            // (Monday) gets 1 and Records[6] (Sunday) gets 7.
            daysTable.Records[0].SetValue(0, 1);
            daysTable.Records[1].SetValue(0, 2);
            daysTable.Records[2].SetValue(0, 3);
            daysTable.Records[3].SetValue(0, 4);
            daysTable.Records[4].SetValue(0, 5);
            daysTable.Records[5].SetValue(0, 6);
            daysTable.Records[6].SetValue(0, 7);

            ListModelDayOfWeek = ApiHelper.ToListByType<ModelDayOfWeek>(daysTable.Records);
        }
    }
}
