using Editor.Numbering;
using Editor.Text.UseCase;

namespace Editor.Document.UseCase
{
    /// <summary>
    /// Flow that branches off a step: its name is followed by a link glyph to that step, and it is
    /// labelled by its numbering plus a period, e.g. "A1.".
    /// </summary>
    public sealed class AlternativeFlow : Flow
    {
        private StepRow step;

        public override string CurrentNumber
        {
            get { return this.numbering.ToString() + "."; }
        }

        public override string LongestNumber
        {
            get { return this.numbering.LongestNumber + "."; }
        }

        public StepRow Step
        {
            get { return this.step; }
        }

        public AlternativeFlow(INumbering numbering, string name, StepRow step)
            : base(numbering, name)
        {
            this.step = step;
            this.text.InsertString(this.text.VirtualLength, " ");
            this.text.InsertGlyph(this.text.VirtualLength, new StepGlyph(step));
        }
    }
}
