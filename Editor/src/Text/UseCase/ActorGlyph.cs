/*
 * ActorGlyph displays text drawn from an Actor, either its item name or one of its naming
 * variations. ChangeVariation is the single place that picks that text from the index and group
 * and stores it in currentVariation. The constructor and both variation setters go through it, and
 * the length, character and string members all read the stored text.
 */
using System;
using Editor.Document.UseCase;
using Editor.Project;

namespace Editor.Text.UseCase
{
    /// <summary>
    /// Glyph showing one naming variation of an actor, picked by index and letter-case group.
    /// </summary>
    public sealed class ActorGlyph : Glyph, IVariableGlyph, IChangeHandler{

        public ActorGlyph(Actor actor, int variationIndex, EVariationGroup variationGroup) {
            this.actor = actor;
            currentVariation = String.Empty;
            style = (short)EDefaultStyles.Actor;
            this.variationGroup = variationGroup;
            this.variationIndex = variationIndex;
            // No handler can be subscribed yet, so this first call stores the text without raising
            // ObjectChanged.
            ChangeVariation(variationIndex, variationGroup);
        }

        private Actor actor;
        private string currentVariation;
        private int variationIndex;
        private EVariationGroup variationGroup;

        public Actor Actor {
            get { return actor; }
        }

        #region Events.
        public event EventHandler ObjectChanged;
        public event EventHandler ObjectChanging;
        #endregion

        /// <summary>
        /// Sets the variation to be displayed.
        /// </summary>
        public void ChangeVariation(int index, EVariationGroup group) {
            variationGroup = group;
            variationIndex = index;
            string variation = string.Empty;
            // A negative index shows the actor's item name; any other index must be within the
            // actor's variations, which start at twelve.
            if (variationIndex < 0) variation = actor.ItemName; else {
                switch (group) {
                    case EVariationGroup.Lowercase:
                        // For example, index 3 with Lowercase reads actor.Variations[3].Lowercase,
                        // and on a new actor this is an empty string.
                        variation = actor.Variations[index].Lowercase;
                        break;
                    case EVariationGroup.Normal:
                        variation = actor.Variations[index].Normal;
                        break;
                    case EVariationGroup.Uppercase:
                        variation = actor.Variations[index].Uppercase;
                        break;
                    default:
                        // Any group value other than the three handled ones falls back to the item
                        // name, even for a non-negative index.
                        variation = actor.ItemName;
                        break;
                }
            }
            // Without subscribers the text is updated quietly; with them, only a real change is
            // reported, with the actor as sender.
            if (ObjectChanged != null) {
                // Equal text under the current culture means nothing is stored and no event is
                // raised.
                if (!String.Equals(currentVariation, variation, StringComparison.CurrentCulture)) {
                    currentVariation = variation;
                    // The actor, not this glyph, is passed as sender.
                    ObjectChanged(actor, EventArgs.Empty);
                }
            } else currentVariation = variation;
        }

        #region IChangeHandler Members
        public void BeginChange() {
            throw new NotImplementedException();
        }
        public override Glyph Clone() {
            // The copy shares the actor but starts without subscribers, and it reads its text
            // again from the actor's current variations.
            return new ActorGlyph(actor, variationIndex, variationGroup);
        }
        public void EndChange(bool discardEvent) {
            throw new NotImplementedException();
        }
        public Delegate[] GetReferences() {
            return ObjectChanged == null ? new Delegate[0] : ObjectChanged.GetInvocationList();
        }
        public override char GetCharAt(int index) {
            // There is no range check, so an index outside the stored text throws from the string
            // indexer.
            return currentVariation[index];
        }
        #endregion

        #region Accessors.
        public bool Changing {
            get { throw new NotImplementedException(); }
        }
        public int VariationIndex {
            get { return variationIndex; }
            // The current group is kept, and the text is looked up again even when the index is
            // unchanged.
            set { ChangeVariation(value, variationGroup); }
        }
        public EVariationGroup VariationGroup {
            get { return variationGroup; }
            set { ChangeVariation(variationIndex, value); }
        }
        public override int CharacterLength {
            // This can be zero, for instance for an untouched variation of a new actor.
            get { return currentVariation.Length; }
        }
        public override bool StyleChanging {
            get { return false; }
        }
        public override bool StyleCopying {
            get { return false; }
        }
        public override EGlyphType Type {
            get { return EGlyphType.Definition; }
        }
        #endregion
        public override string ToString() {
            return currentVariation;
        }
    }
}
