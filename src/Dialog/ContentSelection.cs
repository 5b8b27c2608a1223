/*
 * Common base for the content selection choices; it has no members of its own.
 */
namespace OceanView.Dialog
{
    public abstract class ContentSelection
    {
    }
}
