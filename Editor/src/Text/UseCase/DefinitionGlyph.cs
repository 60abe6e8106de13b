/*
 * A glyph showing one text form of a DictionaryWord. The form is either the word's name or the
 * lowercase, normal or uppercase text of one of its variations, chosen by index and group.
 * ChangeVariation picks the text and stores it, and when listeners exist it raises ObjectChanged,
 * with the word as sender, only if the text differs. The glyph's length and characters come from
 * that text, and style changes and copying are refused.
 */
using System;
using System.Collections.Generic;
using Editor.Document.UseCase;
using Editor.Project;
using Editor.View;

namespace Editor.Text.UseCase
{
    public sealed class DefinitionGlyph : Glyph, IVariableGlyph, IChangeHandler {

        #region Constructors.
        public DefinitionGlyph(DictionaryWord dictionaryWord, int variationIndex, EVariationGroup variationGroup) {
            // Starts empty so the text is never null before ChangeVariation sets it.
            currentVariation = String.Empty;
            this.dictionaryWord = dictionaryWord;
            style = (short) EDefaultStyles.Definition;
            this.variationGroup = variationGroup;
            this.variationIndex = variationIndex;
            // No handler can be attached yet inside the constructor, so this call simply stores
            // the chosen text.
            ChangeVariation(variationIndex, variationGroup);
        }
        #endregion

        #region Accessors.
        public bool Changing {
            get { throw new NotImplementedException(); }
        }
        public DictionaryWord DictionaryWord {
            get { return dictionaryWord; }
        }
        public int VariationIndex {
            get { return variationIndex; }
            // Setting the index or the group reruns ChangeVariation while keeping the other value.
            set { ChangeVariation(value, variationGroup); }
        }
        public EVariationGroup VariationGroup {
            get { return variationGroup; }
            set { ChangeVariation(variationIndex, value); }
        }
        public override int CharacterLength {
            // The length follows the chosen text, so it changes whenever the variation changes.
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

        private string currentVariation;
        private DictionaryWord dictionaryWord;
        private int variationIndex;
        private EVariationGroup variationGroup;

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
            // A negative index shows the word's name whatever the group; index -1 with Uppercase
            // still gives Name.
            if (variationIndex < 0) variation = dictionaryWord.Name; else {
                switch (group) {
                    case EVariationGroup.Lowercase:
                        variation = dictionaryWord.Variations[index].Lowercase;
                        break;
                    case EVariationGroup.Normal:
                        variation = dictionaryWord.Variations[index].Normal;
                        break;
                    case EVariationGroup.Uppercase:
                        variation = dictionaryWord.Variations[index].Uppercase;
                        break;
                    default:
                        // Any group value other than the three listed falls back to the word's
                        // name.
                        variation = dictionaryWord.Name;
                        break;
                }
            }
            // With no listeners the text is stored unconditionally; with listeners it is stored
            // and announced only when it differs under a current-culture comparison.
            if (ObjectChanged != null) {
                if (!String.Equals(currentVariation, variation, StringComparison.CurrentCulture)) {
                    currentVariation = variation;
                    // The sender is the dictionary word, not this glyph.
                    ObjectChanged(dictionaryWord, EventArgs.Empty);
                }
            } else currentVariation = variation;
        }

        #region IChangeHandler Members
        public void BeginChange() {
            throw new NotImplementedException();
        }
        public override Glyph Clone() {
            // The copy is rebuilt from word, index and group, so it computes its text afresh and
            // starts with no subscribers.
            return new DefinitionGlyph(dictionaryWord, variationIndex, variationGroup);
        }
        public void EndChange(bool discardEvent) {
            throw new NotImplementedException();
        }
        public Delegate[] GetReferences() {
            return ObjectChanged == null ? new Delegate[0] : ObjectChanged.GetInvocationList();
        }
        public override char GetCharAt(int index) {
            // The index must lie in 0 to CharacterLength - 1, or the string indexer throws
            // IndexOutOfRangeException.
            return currentVariation[index];
        }
        #endregion
        public override string ToString() {
            return currentVariation;
        }
    }
}
