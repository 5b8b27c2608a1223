/*
 * Declares an internal class with no members, fields or behaviour.
 */
namespace OceanView.Database
{
    internal class SqlAccessManager
    {
    }
}
