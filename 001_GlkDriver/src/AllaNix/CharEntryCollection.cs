/*
 * Keeps a list of CharEntry objects on top of CollectionBase, with each typed method passing
 * straight to the untyped List it inherits. Items are found and matched by reference identity,
 * since CharEntry does not override Equals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AllaNix.Data;

//remove warnings about comment formating */
#pragma warning disable 1591


namespace AllaNix
{
    public class CharEntryCollection : CollectionBase
    {


        #region Public methods

        /// <summary></summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public int Add(CharEntry item)
        {
            // Returns the zero-based index the item landed at, which is the Count before the call.
            return this.List.Add(item);
        }



        /// <summary></summary>
        /// <param name="index"></param>
        /// <param name="item"></param>
        public void Insert(int index, CharEntry item)
        {
            this.List.Insert(index, item);
        }


        /// <summary></summary>
        /// <param name="item"></param>
        public void Remove(CharEntry item)
        {
            // CollectionBase throws ArgumentException when the item is not in the list; it does
            // not ignore it.
            this.List.Remove(item);
        }


        /// <summary></summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool Contains(CharEntry item)
        {
            return this.List.Contains(item);

        }


        /// <summary></summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public int IndexOf(CharEntry item)
        {
            return this.List.IndexOf(item);

        }


        /// <summary></summary>
        /// <param name="array"></param>
        /// <param name="index"></param>
        public void CopyTo(CharEntry[] array, int index)
        {
            this.List.CopyTo(array, index);

        }


        #endregion


        #region Public properties


        /// <summary></summary>
        public CharEntry this[int index]
        {
            // The cast throws InvalidCastException if another type of object was put in through
            // the untyped IList interface.
            get { return ((CharEntry)this.List[index]); }
            set { this.List[index] = value; }

        }


        #endregion
    }
}
