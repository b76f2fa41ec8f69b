/*
 * A sealed list type that holds IDbDataParameter objects and adds no members of its own.
 */
using System.Data;
using System.Collections.Generic;

namespace ZenbeNia.PD.Data.DALayer
{
    public sealed class DBParameterList : List<IDbDataParameter>
    {
        public DBParameterList() { }
    }
}
