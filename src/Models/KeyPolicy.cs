/*
 * Three key policy values, Global, Individual and Additional; Global is the default 0.
 */
namespace PCComm.Models
{
    public enum KeyPolicy { Global, Individual, Additional };
}
