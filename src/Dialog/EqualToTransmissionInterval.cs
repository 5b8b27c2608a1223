/*
 * An interval choice shown as "Transmission Interval"; it never sets Interval, so Interval stays
 * zero.
 */
namespace OceanView.Dialog
{
    public class EqualToTransmissionInterval : TimeInterval
    {
        public override string ToString()
        {
            return "Transmission Interval";
        }

    }
}
