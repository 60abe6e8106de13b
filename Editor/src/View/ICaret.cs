/*
 * Caret with a settable color and interval; Place sets its x, y, height and visibility. The editor
 * hides it before each edit and shows it again if the edit fails.
 */
using System.Drawing;

namespace Editor.View
{
        public interface ICaret
        {
                #region Properties
                Color Color
                {
                        get;
                        set;
                }

                int Interval
                {
                        get;
                        set;
                }
                #endregion

                #region Methods
                void Draw( Arguments arguments );
                void Hide();
                void Place( int x, int y, int height, bool visible );
                void Show();
                #endregion
        }
}
