/*
 * Main flow of a use case, numbered as the numbering's text plus a dot, e.g. "3."; LongestNumber
 * adds the same dot, so widths measured from it match.
 */
using Editor.Numbering;
using Editor.Text;

namespace Editor.Document.UseCase
{
    public sealed class MainFlow : Flow
    {
        public override string CurrentNumber
        {
            get { return this.numbering.ToString() + "."; }
        }

        public override string LongestNumber
        {
            get { return this.numbering.LongestNumber + "."; }
        }

        public MainFlow(INumbering numbering, string name)
            : base(numbering, name)
        {
        }
    }
}
