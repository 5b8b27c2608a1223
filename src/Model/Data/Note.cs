/*
 * Titled text note; both strings stay null until they are set.
 */
namespace OceanView.Model.Data
{
    public class Note
    {
        
        public string Title { get; set; }
        public string Text { get; set; }
    }
}
