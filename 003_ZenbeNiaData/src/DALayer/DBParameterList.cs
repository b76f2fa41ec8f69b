/*
 * Named list of provider parameters that ExecuteNonQuery attaches to its command.
 */
namespace ZenbeNia.Data.DALayer
{
    using System.Data.Common;

    public sealed class DBParameterList : System.Collections.Generic.List<DbParameter>
    {
    }
}
