/*
 * Holds the five settings of a new-device request as strings, all set together by the constructor
 * and still settable afterwards; nothing here parses or checks them.
 */
namespace PCComm.Models.Protocols
{
    public class NewDeviceRequest
    {
        public NewDeviceRequest(string radioNo, string moduleType, string interval, string hoursRange, string days)
        {
            RadioNo = radioNo;
            ModuleType = moduleType;
            Interval = interval;
            HoursRange = hoursRange;
            Days = days;
        }

        public string RadioNo { get; set; }
        public string ModuleType { get; set; }
        public string Interval { get; set; }
        public string HoursRange { get; set; }
        public string Days { get; set;}
    }
}
