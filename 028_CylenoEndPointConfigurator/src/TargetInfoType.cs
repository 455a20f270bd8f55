/*
 * Lists the three kinds of target, numbered from one.
 */
using Cyleno.Backup.Common;

namespace Cyleno.EndPoint.Configurator
{
    public enum TargetInfoType
    {
        Local = 1,
        Share = 2,
        Foreign = 3
    }
}
