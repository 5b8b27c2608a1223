/*
 * Callback signatures that take a single bool or string and return nothing.
 */
namespace OceanView
{
    public delegate void bool2voidDelegate(bool value);

    public delegate void string2voidDelegate(string value);
}
