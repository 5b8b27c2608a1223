/*
 * Interval subtype with no members of its own, used as the child entries of a FileInterval.
 */
namespace OceanView.Dialog
{
    internal class DataInterval : Interval
    {
    }
}
