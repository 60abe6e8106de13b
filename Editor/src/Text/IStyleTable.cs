/*
 * Style table keyed by short index, with add, remove, lookup, clear and enumeration. DefaultStyles
 * and MaximumIndex are read-only shorts, and IsDefault tests a single index.
 */
using System.Collections;

namespace Editor.Text
{
        public interface IStyleTable : IChangeHandler
        {
                #region Indexers
                IStyle this[short index]
                {
                        get;
                        set;
                }
                #endregion

                #region Properties
                short DefaultStyles
                {
                        get;
                }

                short MaximumIndex
                {
                        get;
                }
                #endregion

                #region Methods
                void Add( short index, IStyle item );
                void Clear();
                bool Contains( short index );
                /// <summary>
                /// Returns a non-generic IEnumerator from System.Collections.
                /// </summary>
                IEnumerator GetEnumerator();
                bool IsDefault( short index );
                bool Remove( short index );
                #endregion
        }
}
