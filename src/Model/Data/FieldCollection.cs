/*
 * Plain List<T> with no added members; the innermost nested collection level.
 */
using System.Collections.Generic;

namespace OceanView.Model.Data
{
    public class FieldCollection<T> : List<T> { }
}
