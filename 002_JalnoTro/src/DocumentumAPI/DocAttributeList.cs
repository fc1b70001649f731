/*
 * Defines a COM-visible, serializable document attribute with a name, required, modify and show
 * flags, and a value, plus a list wrapper around List<DocAttribute>. Attributes compare by all
 * five fields, while their hash uses only the name, so equal attributes always hash alike. The
 * list compares element by element in order, counts attributes by the Show flag and finds them by
 * exact name. Its IList-style members pass straight through to the inner list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Collections;
using System.Security.Permissions;
using System.Linq;

namespace DocumentumAPI
{
    [Guid("9B4896F8-B707-4620-98E7-CCBC4EFE0B44")]
    [ComVisible(true)]
    [Serializable]
    public class DocAttribute
    {

        /// <summary>
        /// Name / label of the attribute
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// The attribute is required, please fill-in value
        /// </summary>
        public bool Required { get; set; }
        /// <summary>
        /// The attribute can be changed
        /// </summary>
        public bool Modify { get; set; }
        /// <summary>
        /// The attribute is visible to the user
        /// </summary>
        public bool Show { get; set; }
        /// <summary>
        /// Value of the attribute
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Constructor for remote serialization
        /// </summary>
        private DocAttribute()
        {
            Name = String.Empty;
            Required = false;
            Modify = false;
            Show = false;
            Value = String.Empty;
        }

        /// <summary>
        /// DocAttribute Constructor
        /// </summary>
        /// <param name="name">Name of the attribute</param>
        public DocAttribute(string name)
        {
            this.Name = name;
            this.Required = false;
            this.Modify = false;
            this.Show = false;
            this.Value = string.Empty;
        }


        /// <summary>
        /// Stores the arguments unchanged, so a null value stays null here, while the other
        /// constructors start Value as empty.
        /// </summary>
        public DocAttribute(string name, bool required, bool modify, bool show, string value)
        {
            this.Name = name;
            this.Required = required;
            this.Modify = modify;
            this.Show = show;
            this.Value = value;
        }

        /// <summary>
        /// Delegates to operator ==, so two attributes are equal only when name, required, modify,
        /// show and value all match; a non-DocAttribute, including null, gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is DocAttribute))
                return false;
            else
                return (this == (DocAttribute)obj);
        }

        /// <summary>
        /// Hashes only Name, which stays consistent with Equals because equal attributes share a
        /// name; attributes differing just in flags or value get the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }

        public static bool operator == (DocAttribute attr1, DocAttribute attr2)
        {
            // The casts to Object avoid calling this operator recursively; if either side is null,
            // the result is true only when both are. Names and values then compare ordinally and
            // case-sensitively through string ==.
            if ((Object)attr1 == null || (Object)attr2 == null)
                return Object.Equals(attr1, null) && Object.Equals(attr2, null);
            return attr1.Name == attr2.Name && attr1.Required == attr2.Required && attr1.Modify == attr2.Modify && attr1.Show == attr2.Show && attr1.Value == attr2.Value;
        }

        public static bool operator !=(DocAttribute attr1, DocAttribute attr2)
        {
            return !(attr1 == attr2);
        }
    }

    [Guid("16B752E5-9317-4245-968D-13733E6591FD")]
    [ComVisible(true)]
    [Serializable]
    public class DocAttributeList : IEnumerable
    {
        public int Count
        {
            get { return _list.Count; }
        }

        private List<DocAttribute> _list = new List<DocAttribute>();

        public void Add(DocAttribute attribute)
        {
            _list.Add(attribute);
        }

        public void AddRange(IEnumerable collection)
        {
            // Each item is cast as it is read, so an item that is not a DocAttribute throws
            // InvalidCastException, and a null collection throws ArgumentNullException.
            _list.AddRange(collection.Cast<DocAttribute>());
        }

        /// <summary>
        /// Returns the List struct enumerator, which foreach over this class picks up directly; the
        /// explicit IEnumerable version serves code that holds the list as IEnumerable.
        /// </summary>
        public List<DocAttribute>.Enumerator GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        public override bool Equals(object obj)
        {
            if (!(obj is DocAttributeList))
                return false;
            else
                return (this == (DocAttributeList)obj);
        }

        /// <summary>
        /// Equal lists have the same count, so the count keeps the hash consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return _list.Count;
        }

        public static bool operator == (DocAttributeList atlist1, DocAttributeList atlist2)
        {
            if ((Object)atlist1 == null || (Object)atlist2 == null)
                return Object.Equals(atlist1, null) && Object.Equals(atlist2, null);
            // Lists are equal only with the same count and content-equal attributes at each
            // position, so order matters: [a, b] and [b, a] differ.
            if (atlist1.Count != atlist2.Count)
                return false;
            // Stored as IEnumerator, which boxes the struct enumerator once, so each MoveNext
            // advances that one boxed instance.
            IEnumerator enumr2 = atlist2.GetEnumerator();
            foreach (DocAttribute attr1 in atlist1)
            {
                // The result is not checked because the equal counts above guarantee a next
                // element.
                enumr2.MoveNext();
                DocAttribute attr2 = enumr2.Current as DocAttribute;
                if (attr1 != attr2)
                    return false;
            }
            return true;
        }

        public static bool operator !=(DocAttributeList atlist1, DocAttributeList atlist2)
        {
            return !(atlist1 == atlist2);
        }

        /// <summary>
        /// Counts attributes flagged Show; gives 0 for an empty list.
        /// </summary>
        public int GetShowCount()
        {
            return _list.Count(a => a.Show == true);
        }

        public bool IsAllHidden()
        {
            // True for an empty list too, since Any finds nothing.
            return !_list.Any(a => a.Show == true);
        }

        public DocAttribute FindCase(string name)
        {
            // Exact, case-sensitive match through string.Equals; with duplicates, the first is
            // returned, and null is returned when none matches.
            return _list.FirstOrDefault(a => a.Name.Equals(name));
        }
        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _list.GetEnumerator();
        }


        #endregion

        #region IList Members

        public void Clear()
        {
            _list.Clear();
        }

        public int IndexOf(DocAttribute value)
        {
            // List.IndexOf uses the overridden Equals, so this finds the first attribute matching
            // in all five fields, not necessarily the same instance; -1 if none.
            return _list.IndexOf(value);
        }

        public void Insert(int index, DocAttribute value)
        {
            _list.Insert(index, value);
        }

        public void Remove(DocAttribute value)
        {
            // Removes the first content-equal attribute, found the same way as IndexOf, and does
            // nothing when none matches.
            _list.Remove(value);
        }

        public void RemoveAt(int index)
        {
            _list.RemoveAt(index);
        }

        /// <summary>
        /// Valid indexes run from 0 to Count - 1; others throw ArgumentOutOfRangeException.
        /// </summary>
        public DocAttribute this[int index]
        {
            get
            {
                return _list[index];
            }
            set
            {
                _list[index] = value;
            }
        }
        #endregion
    }
}
