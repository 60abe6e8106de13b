/*
 * Text style made of colors, a font family, a size and four on/off flags (bold, italic, strikeout,
 * underline), all settable, plus a read-only Font. Styles can be cloned, compared for equality and
 * watched for changes, and a style table holds them by short index. The ascent, descent and height
 * queries take an IView, so these measurements depend on the view as well as on the style.
 */
using System;
using System.Drawing;

using Editor.View;

namespace Editor.Text
{
        public interface IStyle
                : ICloneable<IStyle>, IEquatable<IStyle>, IChangeHandler
        {
                #region Properties
                Color BackColor
                {
                        get;
                        set;
                }

                bool Bold
                {
                        get;
                        set;
                }

                Font Font
                {
                        get;
                }

                FontFamily FontFamily
                {
                        get;
                        set;
                }

                bool Italic
                {
                        get;
                        set;
                }

                /// <summary>
                /// Name is settable and separate from the short index a style table stores the
                /// style under.
                /// </summary>
                string Name
                {
                        get;
                        set;
                }

                float Size
                {
                        get;
                        set;
                }

                bool Strikeout
                {
                        get;
                        set;
                }

                Color TextColor
                {
                        get;
                        set;
                }

                bool Underline
                {
                        get;
                        set;
                }
                #endregion

                #region Methods
                int GetAscent( IView view );
                int GetDescent( IView view );
                int GetHeight( IView view );
                #endregion
        }
}
