using System;

namespace Editor
{
        /// <summary>
        /// Exposes a read-only value of the generic type T through Type.
        /// </summary>
        public interface ITypeable<T>
        {
                #region Properties
                T Type
                {
                        get;
                }
                #endregion
        }
}
