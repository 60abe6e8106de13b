/*
 * Describes a minimal indexed list: items are read through the indexer and ItemCount, and every
 * change goes through Add, Insert, Remove or Clear. IProjectItem builds on it with itself as the
 * element type, so project items nest as lists of items.
 */
namespace Editor.Collections
{
        public interface ISimpleList<T>
        {
                #region Indexers
                T this[int index]
                {
                        get;
                }
                #endregion

                #region Properties
                int ItemCount
                {
                        get;
                }
                #endregion

                #region Methods
                void Add( T item );
                void Clear();
                int IndexOf( T item );
                /// <summary>
                /// Takes a starting position for the search in addition to the item.
                /// </summary>
                int IndexOf( T item, int startIndex );
                void Insert( int index, T item );
                void InsertRange( int index, T[] items );
                bool Remove( T item );
                void RemoveAt( int index );
                void RemoveRange( int index, int length );
                #endregion
        }
}
