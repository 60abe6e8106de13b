/*
 * Free-text template row whose Editable, Formattable and Removable flags are all fixed to true.
 */
using Editor.Numbering;

namespace Editor.Document.UseCase
{
        public sealed class Paragraph : TemplateRow
        {
                public override bool Editable
                {
                        get
                        {
                                return true;
                        }
                }

                public override bool Formattable
                {
                        get
                        {
                                return true;
                        }
                }

                public override bool Removable
                {
                        get
                        {
                                return true;
                        }
                }

                public Paragraph()
                {
                }

                /// <summary>
                /// Returns a fresh Paragraph built by the parameterless constructor, not a copy of
                /// this row.
                /// </summary>
                public override TemplateRow CreateNewRow()
                {
                        return new Paragraph();
                }
        }
}
