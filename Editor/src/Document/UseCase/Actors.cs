/*
 * Fixed row that holds a use case's assigned actors: it reports itself as not editable, not
 * formattable and not removable, and its CreateNewRow yields null.
 */
namespace Editor.Document.UseCase
{
    public sealed class Actors : TemplateRow
    {
        #region properties
        public override bool Editable
        {
            get { return false; }
        }

        public override bool Formattable
        {
            get { return false; }
        }

        public override bool Removable
        {
            get { return false; }
        }
        #endregion

        public Actors() : base()
        {
        }

        public override TemplateRow CreateNewRow()
        {
            return null;
        }
    }
}
