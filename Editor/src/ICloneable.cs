using System;

namespace Editor
{
        /// <summary>
        /// Typed clone, used by INumbering and IStyle to copy themselves.
        /// </summary>
        public interface ICloneable<T>
        {
                #region Methods
                T Clone();
                #endregion
        }
}
