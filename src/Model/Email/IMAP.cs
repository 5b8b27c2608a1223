/*
 * Internal class whose only member is an empty parameterless constructor.
 */
namespace OceanView.Model.Email
{
    class IMAP
    {
        public IMAP()
        {
        }
    }
}
