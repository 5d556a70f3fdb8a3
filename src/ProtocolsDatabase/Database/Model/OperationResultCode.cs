/*
 * Operation outcome codes: OK is 0, and DocumentNrAlreadyExistsError is the only failure listed.
 */
namespace PCComm.ProtocolsDatabase.Database.Model
{
    public enum OperationResultCode
    {
        OK,
        DocumentNrAlreadyExistsError
    }
}
