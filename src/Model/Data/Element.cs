/*
 * Mutable int-keyed pair used to expose BaseCollection entries.
 */
namespace OceanView.Model.Data
{
    public class Element<T>
    {   
        public int Key { get; set; }
        public T Value { get; set; }
    }
}
