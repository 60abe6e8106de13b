/*
 * A flow whose current and longest numbers are the numbering's text with a dot appended, so a
 * numbering showing 2 gives "2.".
 */
using Editor.Numbering;
using Editor.Project;

namespace Editor.Document.UseCase
{
    public sealed class SubFlow : Flow{
        public override string CurrentNumber {
            get {
                return numbering.ToString() + ".";
            }
        }
        public override string LongestNumber {
            get {
                return numbering.LongestNumber + ".";
            }
        }
        public SubFlow(INumbering numbering, string name) : base(numbering, name) {
        }
    }
}
