/*
 * Declares an empty public class with no members or behaviour.
 */
namespace OceanView.Control
{
    public class gebastel
    {
    }
}
