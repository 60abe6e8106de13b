/*
 * One line within a view row: an editable list of segments with a height and a link back to its
 * IViewRow. Its three Draw overloads take an offset plus either a whole-line selected flag, a
 * selection start alone, or a selection start and end.
 */
namespace Editor.View
{
        public interface IViewLine
        {
                #region Indexers
                ISegment this[int index]
                {
                        get;
                        set;
                }
                #endregion

                #region Properties
                int Height
                {
                        get;
                }
                
                int ItemCount
                {
                        get;
                }

                IViewRow ViewRow
                {
                        get;
                }
                #endregion

                #region Methods
                void Add( ISegment item );
                void Clear();
                void Draw( int offset, bool selected );
                void Draw( int offset, int selectionStart );
                void Draw( int offset, int selectionStart, int selectionEnd );
                void Insert( int index, ISegment item );
                #endregion
        }
}
