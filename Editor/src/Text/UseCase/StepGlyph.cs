/*
 * A glyph showing a link label for a step row, built from the parent's numbering, a dot and the
 * step's own numbering. It subscribes to the row's ObjectChanged, so each row change rebuilds the
 * label and forwards the event to the glyph's own listeners. Assigning Step moves that
 * subscription to the new row and refreshes the label at once.
 */
using System;
using System.Text;
using Editor.Document.UseCase;
using Editor.Numbering;
using Editor.View;

namespace Editor.Text.UseCase
{
    public sealed class StepGlyph : Glyph, IChangeHandler {

        #region Constructors.
        public StepGlyph(StepRow stepRow) {
            this.stepRow = stepRow;
            style = (short) EDefaultStyles.StepLink;
            // The label is built before subscribing, so CharacterLength and GetCharAt work from
            // the start.
            stepLabel = CreateLabel();
            // The row holds a delegate to this glyph, so the glyph stays reachable for as long as
            // the row keeps the subscription.
            stepRow.ObjectChanged += new EventHandler(OnRowChanged);
        }
        #endregion
        string stepLabel;
        private StepRow stepRow;

        #region Events.
        public event EventHandler ObjectChanged;
        public event EventHandler ObjectChanging;
        #endregion

        #region Accessors.
        public bool Changing {
            get { throw new NotImplementedException(); }
        }
        public override int CharacterLength {
            get {return stepLabel.Length;}
        }
        public StepRow Step {
            get { return stepRow; }
            set {
                // A fresh delegate removes the old subscription, since delegates compare equal by
                // target and method.
                stepRow.ObjectChanged -= new EventHandler(OnRowChanged);
                stepRow = value;
                stepRow.ObjectChanged += new EventHandler(OnRowChanged);
                // Called directly so the label is rebuilt for the new row and listeners are told
                // of the switch.
                OnRowChanged(stepRow, EventArgs.Empty);
            }
        }
        public override bool StyleChanging {
            get { return false; }
        }
        public override bool StyleCopying {
            get { return false; }
        }
        public override EGlyphType Type {
            get { return EGlyphType.Step; }
        }
        #endregion

        #region IChangeHandler Members
        public void BeginChange() {
            throw new NotImplementedException();
        }
        public override Glyph Clone() {
            // The copy subscribes to the same row on its own, so both glyphs follow that row's
            // changes.
            return new StepGlyph(stepRow);
        }
        public void EndChange(bool discardEvent) {
            throw new NotImplementedException();
        }
        public Delegate[] GetReferences() {
            return ObjectChanged == null ? new Delegate[0] : ObjectChanged.GetInvocationList();
        }
        public override char GetCharAt(int index) {
            // The index must lie within the label, or the string indexer throws
            // IndexOutOfRangeException.
            return stepLabel[index];
        }
        #endregion

        #region Private.
        private string CreateLabel() {
            StringBuilder builder = new StringBuilder();
            // The parent must implement INumbered; otherwise the cast gives null and this line
            // throws. A parent "M2" and step "3" give "M2.3".
            builder.Append((stepRow.Parent as INumbered).Numbering.ToString());
            builder.Append('.');
            builder.Append(stepRow.Numbering.ToString());
            return builder.ToString();
        }
        private void OnRowChanged(object sender, EventArgs eventArgs) {
            stepLabel = CreateLabel();
            // The row's sender and args are passed on unchanged, after the label is rebuilt.
            if (ObjectChanged != null) ObjectChanged(sender, eventArgs);
        }
        #endregion

        public override string ToString() {
            return stepLabel.ToString();
        }
    }
}
