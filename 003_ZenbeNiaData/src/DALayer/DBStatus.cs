/*
 * Tracks whether Open() asked to keep the connection open across calls.
 */
namespace ZenbeNia.Data.DALayer
{
    internal enum DBStatus
    {
        Opened,
        Closed
    }
}
