/*
 * Content selection choice that follows what the data selection tab has chosen.
 */
namespace OceanView.Dialog
{
    public class ContentAsSelected: ContentSelection
    {
        public override string ToString()
        {
            return "As selected in data selection tab";
        }
    }
}
