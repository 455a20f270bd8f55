/*
 * Win32 error codes as integer values, named after the standard Windows error constants.
 */
namespace ObteTo
{
    public enum WINERROR : int
    {
        ERROR_SUCCESS               = 0,
        ERROR_MORE_DATA             = 234,
        ERROR_NO_MORE_ITEMS         = 259,
        ERROR_BAD_CONFIGURATION     = 1610,
        ERROR_FUNCTION_NOT_CALLED   = 1626,
    }
}
