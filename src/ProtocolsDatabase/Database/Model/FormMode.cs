/*
 * Form mode flag with two values, New and Edit; New is the default 0.
 */
namespace PCComm.ProtocolsDatabase.Database.Model
{
    public enum FormMode { New, Edit }
}
