/*
 * Enums that number the fields of the record packets. Values are implicit, starting at zero in
 * declaration order, so inserting or reordering a member moves every index after it.
 */
namespace Rennobex.Core.BusinessLayer.Models
{
    /// <summary>
    /// Индексы полей записей (номер поля в пакете)
    /// </summary>
    public enum ClinicFieldsType : ushort
    {
        /// <summary>
        /// The indices run from ClinicId as 0 up to ClinicWorkTime as 19, with Count at 16.
        /// </summary>
        ClinicId, ClinicName, ClinicDescription, ClinicContact, ClinicLongitude, ClinicLatitude, ClinicAddress, LocationId,
        ClinicImageUrl, ClinicImageMinUrl, ExpertsCount, ClinicWebName, LocationName, ClinicRating, ResponsesCount,
        InFavorites, Count, Urls, ClinicCategory, ClinicWorkTime
    }

    public enum CountryFieldsType : ushort
    {
        CountryId, CountryName, CountryNameEn, CountryCode
    }

    public enum ServiceFieldsType : ushort
    {
        ServiceId, ServiceName
    }

    public enum LinkFieldsType : ushort
    {
        Link
    }

    public enum NewsShortFieldsType : ushort
    {
        Title, ImageUrl, Date, Lead1, Lead2, SubTitle, Paragraph1, Paragraph2, ReferenceToSite
    }

    public enum ClinicWorkTimeFieldsType : ushort
    {
        /// <summary>
        /// Day is 0, TimeStart is 1 and TimeFinish is 2.
        /// </summary>
        Day, TimeStart, TimeFinish
    }

    public enum WorkTimeFieldsType : ushort
    {
        /// <summary>
        /// Holds one field for each property that ConvertToWorkTime sets on ModelWorkTime.
        /// </summary>
        CurrentIndexDayOfWeek, DayOfWeekStart, DayOfWeekEnd, WorkTimeStart, WorkTimeEnd
    }
}
