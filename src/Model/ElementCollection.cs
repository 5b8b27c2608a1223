/*
 * Forms a tree in which ElementCollection nodes hold a Children list of CollectionElement items;
 * DirectoryElement adds a path and starts with an empty list.
 */
using System.Collections.Generic;

namespace OceanView.Model
{
    public abstract class CollectionElement
    {
    }

    internal sealed class DirectoryElement : ElementCollection
    {
        public string Path { get; set; }

        public DirectoryElement(string path)
        {
            Path = path;
            Children = new List<CollectionElement>();
        }
    }
    public abstract class ElementCollection : CollectionElement
    {
        public virtual List<CollectionElement> Children { get; set; }
    }
}
