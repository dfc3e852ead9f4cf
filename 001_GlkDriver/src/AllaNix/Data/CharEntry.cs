/*
 * Holds one numbered character entry: its Id, an image and a Use flag.
 */
using System.Drawing;

//remove warnings about comment formating */
#pragma warning disable 1591

namespace AllaNix.Data
{
    public class CharEntry
    {

        #region Private members

        private int _Id;
        /// <summary>
        /// New entries start in use; a caller has to clear the flag to mark an entry as unused.
        /// </summary>
        private bool _Use = true;
        private Image _Image;

        #endregion

        #region Public properties

        /// <summary></summary>
        public int Id
        {
            get { return this._Id; }
            set { this._Id = value; }

        }


        /// <summary></summary>
        public bool Use
        {
            get { return this._Use; }
            set { this._Use = value; }

        }


        /// <summary></summary>
        public Image Image
        {
            get { return this._Image; }
            set { this._Image = value; }

        }


        #endregion
    }


}
