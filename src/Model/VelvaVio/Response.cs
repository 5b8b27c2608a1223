/*
 * Generic wrapper that carries one settable content value of any type.
 */
namespace OceanView.Model.VelvaVio
{
    public class Response<TContent>
    {
        public TContent Content { get; set; }
    }
}
