/*
 * Generic base holding a settable trigger event of type TTrigger.
 */
namespace OceanView.Model
{
    public abstract class Trigger<TTrigger>
    {
        public TTrigger TriggerEvent { get; set; }
    }
}
