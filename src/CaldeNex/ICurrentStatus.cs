/*
 * Declares a contract of settable string properties holding an item's identity, type, response
 * time and value, status, and downtime details.
 */
namespace CaldeNex
{
    public interface ICurrentStatus
    {
        string MId { get; set; }
        string MName { get; set; }
        string MType { get; set; }
        string MRspTime { get; set; }
        string MRspValue { get; set; }
        string MStatus { get; set; }
        string DownReason { get; set; }
        string Down_Since { get; set; }
        string Number_Of_Downtimes { get; set; }

    }
}
