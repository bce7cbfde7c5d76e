/*
 * Lists schedule item states with explicit integer values, from Empty (0) through Cancelling (5).
 */
namespace Rennobex.Core.BusinessLayer.Contracts
{
    public enum ScheduleStateCode
    {
        Empty = 0,
        Booked = 1,
        Confirmed = 2,
        Visited = 3,
        Deleted =4,
        Cancelling =5
    }
}
