/*
 * One document row: its owning document, its text, its left and right indents, and read-only flags
 * saying whether it may be edited, formatted or removed. The text and both indents are settable,
 * and the row has events named for text and indent changes. Paragraph answers true to all three
 * flags.
 */
using System;

namespace Editor.Document
{
        public interface IDocumentRow : IChangeHandler
        {
                #region Properties
                IDocument Document
                {
                        get;
                }
                
                bool Editable
                {
                        get;
                }

                bool Formattable
                {
                        get;
                }

                int LeftIndent
                {
                        get;
                        set;
                }

                bool Removable
                {
                        get;
                }

                int RightIndent
                {
                        get;
                        set;
                }

                Editor.Text.IText Text
                {
                        get;
                        set;
                }
                #endregion

                #region Events
                event EventHandler IndentChanged;
                event EventHandler TextChanged;
                #endregion
        }
}
