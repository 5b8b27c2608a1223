/*
 * Content selection choice for all data, with its display text from ToString.
 */
namespace OceanView.Dialog
{
    public class ContentAll: ContentSelection
    {
        public override string ToString()
        {
            return "All data";
        }
    }
}
