/*
 * Event data holding a numbering's number and level as short values, both fixed at construction
 * and readable only.
 */
using System;

namespace Editor.Numbering
{
    public sealed class NumberingArgs : EventArgs{

        #region Member variables.
        private short level;
        private short number;
        #endregion

        #region Constructors.
        /// <summary>
        /// Number comes first and level second, the reverse of the field order.
        /// </summary>
        public NumberingArgs(short number, short level) {
            this.level = level;
            this.number = number;
        }
        #endregion

        #region Accessors.
        public short Level {
            get { return level; }
        }
        public short Number {
            get { return number; }
        }
        #endregion
    }
}
