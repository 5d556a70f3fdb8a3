/*
 * A plain outcome flag with two values, OK and Error.
 */
namespace PCComm.Helpers
{
    public enum Result { OK, Error };
}
