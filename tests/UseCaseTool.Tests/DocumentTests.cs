/*
 * Drives use case documents through their commands and checks the resulting rows, texts,
 * numbering, selection, undo history and events. Row positions come from FindSection plus an
 * offset. Steps are added by giving Helpers.Caret a flow or step row at index 0 and running
 * AddFlowStep, after which the selection's start row is the new step. Typing goes through one
 * InsertChar command per character, and the undo tests show how such commands are grouped into
 * undo steps.
 */
using System;
using Editor.Commands.Document.Text;
using Editor.Commands.Document.UseCase;
using Editor.Document;
using Editor.Document.UseCase;
using Editor.Numbering;
using Editor.Project;
using Editor.Text;
using Editor.Text.UseCase;
using Xunit;

namespace UseCaseTool.Tests
{
    public class DocumentTests
    {
        /// <summary>
        /// Returns the selection's start row after the command, which the tests then use as the new
        /// step's row.
        /// </summary>
        private static int AddStep(UseCaseDocument document, int flowRow)
        {
            Helpers.Caret(document, flowRow, 0);
            Assert.True(document.ExecuteCommand(new AddFlowStep(document)));
            return document.Selection.StartRow;
        }

        private static void Type(IDocument document, string characters)
        {
            // Every character is a separate command, yet the undo tests show a run of them undone
            // in one step.
            foreach (char character in characters)
                document.ExecuteCommand(new InsertChar(document, character));
        }

        [Fact]
        public void FlowsAndStepsAreNumbered()
        {
            UseCaseDocument document = Helpers.NewDocument();
            document.ExecuteCommand(new AddMainFlow(document));
            document.ExecuteCommand(new AddMainFlow(document));
            document.ExecuteCommand(new AddSubflow(document));
            // The row after the Main Flow section is the first main flow.
            int main = document.FindSection(ESectionType.MainFlow) + 1;
            int second = AddStep(document, main);
            // Added from the flow row again, this step lands above the one added before, which
            // moves down to first + 1.
            int first = AddStep(document, main);
            // Added from the step at first + 1, so it becomes the third step and the second main
            // flow moves to third + 1.
            int third = AddStep(document, first + 1);

            Assert.Equal("M1. New Main Flow", document[main].ToString());
            Assert.Equal("M2. New Main Flow", document[third + 1].ToString());
            // The numbers follow row order, not the order of adding: first is 1., the
            // earlier-added step is 2. and the last is 3.
            Assert.Equal(new[] { "1.", "2.", "3." }, new[] {
                ((StepRow)document[first]).CurrentNumber, ((StepRow)document[first + 1]).CurrentNumber, ((StepRow)document[third]).CurrentNumber });
            Assert.Equal("S1. New Subflow", document[document.FindSection(ESectionType.SubFlow) + 1].ToString());

            DefaultNumbering numbering = new DefaultNumbering();
            NumberingArgs change = null;
            numbering.ObjectChanged += (sender, e) => change = (NumberingArgs)e;
            // Within one batch the level goes up, down and up again; after EndChange the one
            // reported change carries number 97 and level 1.
            numbering.BeginChange();
            numbering.Increase(97);
            numbering.IncreaseLevel();
            numbering.DecreaseLevel();
            numbering.IncreaseLevel();
            numbering.EndChange(false);
            Assert.Equal(new short[] { 97, 1 }, new[] { change.Number, change.Level });
            numbering.DecreaseLevel();
            // A StepRow offers no row to follow it, so CreateNewRow gives null.
            Assert.Null(new StepRow(numbering.NextNumber()).CreateNewRow());
        }

        [Fact]
        public void RowsMovedOrAddedInARangeHangUnderTheirNewParent()
        {
            UseCaseDocument document = Helpers.NewDocument();
            document.ExecuteCommand(new AddMainFlow(document));
            int flowRow = document.FindSection(ESectionType.MainFlow) + 1;
            StepRow step = (StepRow)document[AddStep(document, flowRow)];
            TemplateRow flow = (TemplateRow)document[flowRow];
            TemplateRow section = flow.Parent;

            // Removing the flow and putting it back at the front of its section keeps its step
            // hanging under it.
            Assert.True(flow.Remove());
            section.Insert(0, flow);
            Assert.Same(flow, step.Parent);
            Assert.True(step.Remove());
            Paragraph paragraph = new Paragraph();
            section.InsertRange(1, new TemplateRow[] { paragraph });
            Assert.True(paragraph.Remove());
            // The removed step left the tree, so the flat list no longer holds it.
            Assert.Equal(-1, document.IndexOf(step));

            int changes = 0;
            flow.TextChanged += (sender, e) => changes++;
            flow.Text = new GlyphText();
            // Replacing the flow's text raises TextChanged exactly once.
            Assert.Equal(1, changes);
        }

        [Fact]
        public void AlternativeFlowLinksTheSelectedStepAndNeedsOne()
        {
            UseCaseDocument document = Helpers.NewDocument();
            document.ExecuteCommand(new AddMainFlow(document));
            int main = document.FindSection(ESectionType.MainFlow) + 1;
            AddStep(document, main);
            int step = AddStep(document, main + 1);

            Helpers.Caret(document, main, 0);
            // A flow row is not a step, so no alternative flow is added.
            Assert.False(document.ExecuteCommand(new AddAlternativeFlow(document)));
            Helpers.Caret(document, step, 0);
            Assert.True(document.ExecuteCommand(new AddAlternativeFlow(document)));
            Assert.True(document.ExecuteCommand(new AddAlternativeFlow(document)));

            int alternative = document.FindSection(ESectionType.AlternativeFlow) + 1;
            // step was added after the first step, so it is step 2 of M1, and both alternative
            // flows refer to it.
            Assert.Equal("A1. New Alternative Flow M1.2", document[alternative].ToString());
            Assert.Equal("A2. New Alternative Flow M1.2", document[alternative + 1].ToString());
            Assert.Same(document[step], ((AlternativeFlow)document[alternative]).Step);
        }

        [Fact]
        public void TypingBackspaceAndTypingOverASelectionChangeOnlyEditableRows()
        {
            UseCaseDocument document = Helpers.NewDocument();
            document.ExecuteCommand(new AddMainFlow(document));
            int step = AddStep(document, document.FindSection(ESectionType.MainFlow) + 1);

            Type(document, "Pay bill");
            document.ExecuteCommand(new RemoveChar(document));
            // "Pay bill" with one backspace is "Pay bil"; the selection runs backwards from 6 to
            // 0, so replacing it leaves X before the remaining l, with the caret at 1.
            document.Selection.Change(step, 6, step, 0);
            document.ExecuteCommand(new StringReplaceText(document, "X"));
            Assert.Equal("Xl", document[step].Text.ToString());
            Assert.Equal(1, document.Selection.StartIndex);

            int actors = document.FindSection(ESectionType.Actors) + 1;
            Helpers.Caret(document, actors, 0);
            // Typing into the Actors row fails, and so do backspace and replacement on section row
            // 0; both texts stay as they were.
            Assert.False(document.ExecuteCommand(new InsertChar(document, 'a')));
            Helpers.Caret(document, 0, 2);
            Assert.False(document.ExecuteCommand(new RemoveChar(document)));
            document.Selection.Change(0, 0, 0, 3);
            Assert.False(document.ExecuteCommand(new StringReplaceText(document, "X")));
            Assert.Equal("", document[actors].Text.ToString());
            Assert.Equal("Actors", document[0].Text.ToString());
        }

        [Fact]
        public void TypingOverPartOfAFlowNameKeepsItsStyle()
        {
            UseCaseDocument document = Helpers.NewDocument();
            document.ExecuteCommand(new AddMainFlow(document));
            int flow = document.FindSection(ESectionType.MainFlow) + 1;
            document.Selection.Change(flow, 0, flow, 3);
            // "New" is replaced, and the text keeps the flow name style at its start.
            document.ExecuteCommand(new StringReplaceText(document, "Old"));
            Assert.Equal("Old Main Flow", document[flow].Text.ToString());
            Assert.Equal((short)EDefaultStyles.FlowName, document[flow].Text.GetStyle(0));
        }

        [Fact]
        public void UndoAndRedoOfTypingBackspaceAndTypingOverRestoreTheText()
        {
            UseCaseDocument document = Helpers.NewDocument();
            document.ExecuteCommand(new AddMainFlow(document));
            int step = AddStep(document, document.FindSection(ESectionType.MainFlow) + 1);
            Type(document, "The goods");
            for (int i = 0; i < 3; i++)
                document.ExecuteCommand(new RemoveChar(document));
            Type(document, "ds.");
            // Each undo removes one group: the typed "ds.", then the three backspaces, then the
            // typed "The goods"; after redoing everything the caret is at 9, the end of "The
            // gods.".
            UndoAndRedo(document, step, "The gods.", "The go", "The goods", "");
            Assert.Equal(9, document.Selection.StartIndex);

            // Selects the g at index 4, with the selection written from 5 back to 4.
            document.Selection.Change(step, 5, step, 4);
            document.ExecuteCommand(new StringReplaceText(document, "x"));
            Type(document, "z");
            document.ExecuteCommand(new RemoveChar(document));
            Type(document, "y");
            // The replacement by x and the z typed after it are undone together, back to "The
            // gods.".
            UndoAndRedo(document, step, "The xyods.", "The xods.", "The xzods.", "The gods.");
        }

        /// <summary>Undoes down to the last of the texts, one per step, then redoes back up to the first.</summary>
        private static void UndoAndRedo(UseCaseDocument document, int row, params string[] texts)
        {
            // texts[0] must be the current text; with four texts this undoes three times and then
            // redoes three times.
            for (int i = 1; i < texts.Length; i++)
            {
                document.Undo();
                Assert.Equal(texts[i], document[row].Text.ToString());
            }
            for (int i = texts.Length - 2; i >= 0; i--)
            {
                document.Redo();
                Assert.Equal(texts[i], document[row].Text.ToString());
            }
        }

        [Fact]
        public void WordsAndActorsAreInsertedAtTheCaretInTheChosenVariation()
        {
            UseCaseProject project;
            UseCaseModel model;
            UseCaseDocument document = Helpers.NewUseCase(out project, out model).Document;
            Actor actor = (Actor)model.CreateSubItem(new ActorArguments("Clerk"));
            actor.Variations[0].Normal = "clerks";
            DictionaryWord word = new DictionaryWord("order", "a request");
            word.Variations[1].Normal = "ordered";
            document.ExecuteCommand(new AddMainFlow(document));
            int step = AddStep(document, document.FindSection(ESectionType.MainFlow) + 1);

            Type(document, " is X");
            Helpers.Caret(document, step, 0);
            // Variation 0 of the Uppercase group shows as "Clerks", and the caret moves past its
            // six characters.
            document.ExecuteCommand(new InsertActor(document, new ActorGlyph(actor, 0, EVariationGroup.Uppercase)));
            Assert.Equal(6, document.Selection.StartIndex);
            // Selection indexes count characters, so 10 to 11 covers the X of "Clerks is X".
            document.Selection.Change(step, 10, step, 11);
            document.ExecuteCommand(new InsertDefinition(document, new DefinitionGlyph(word, 1, EVariationGroup.Normal)));

            Assert.Equal("Clerks is ordered", document[step].Text.ToString());
            // Six glyphs: the actor, four characters and the word.
            Assert.Equal(6, document[step].Text.VirtualLength);
            Assert.Equal((short)EDefaultStyles.Actor, document[step].Text.GetStyle(0));
            Type(document, "ly");
            // One undo takes away both the typed "ly" and the inserted word.
            UndoAndRedo(document, step, "Clerks is orderedly", "Clerks is X");
        }

        [Fact]
        public void RestyledAndCopiedGlyphsKeepTheirStyleAndChanges()
        {
            UseCaseProject project;
            UseCaseModel model;
            Helpers.NewUseCase(out project, out model);
            Actor actor = (Actor)model.CreateSubItem(new ActorArguments("Clerk"));
            actor.Variations[0].Normal = "head clerks";
            // Index -1 with group None shows the actor's name, "Clerk".
            GlyphText text = new GlyphText(new Glyph[] { new ActorGlyph(actor, -1, EVariationGroup.None) });
            text.InsertString(1, "ab");
            // Restyles the actor glyph and both characters, and a copy of the two characters keeps
            // the new style.
            text.ChangeStyle(0, 3, (short)EDefaultStyles.FlowName);
            Assert.Equal((short)EDefaultStyles.FlowName, text.Copy(1, 2).GetStyle(1));

            Assert.Equal("Clerkab", text.ToString());
            ((ActorGlyph)text[0]).ChangeVariation(0, EVariationGroup.Normal);
            Assert.Equal("head clerksab", text.ToString());
            // 13 characters: eleven from "head clerks" and two from "ab".
            Assert.Equal(13, text.CharacterLength);

            TextIterator iterator = new TextIterator(text);
            iterator.NextChar();
            iterator.NextChar();
            // After two NextChar calls inside the actor glyph, NextGlyph jumps to the next glyph,
            // the a at character 11.
            Assert.True(iterator.NextGlyph());
            Assert.Equal('a', iterator.Character);
            Assert.Equal(11, iterator.CharIndex);
            Assert.True(iterator.NextGlyph());
            // b is the last glyph, so one more NextGlyph returns false.
            Assert.False(iterator.NextGlyph());
        }

        [Fact]
        public void AssignedActorsAreJoinedAndNotRepeated()
        {
            UseCaseProject project;
            UseCaseModel model;
            UseCaseDocument document = Helpers.NewUseCase(out project, out model).Document;
            Actor clerk = (Actor)model.CreateSubItem(new ActorArguments("Clerk"));
            Actor buyer = (Actor)model.CreateSubItem(new ActorArguments("Buyer"));

            Assert.True(document.ExecuteCommand(new AssignActor(document, new ActorGlyph(clerk, -1, EVariationGroup.None))));
            Assert.True(document.ExecuteCommand(new AssignActor(document, new ActorGlyph(buyer, -1, EVariationGroup.None))));
            // Assigning an actor already in the row fails, and the names are joined by a comma and
            // a space.
            Assert.False(document.ExecuteCommand(new AssignActor(document, new ActorGlyph(clerk, -1, EVariationGroup.None))));
            Assert.Equal("Clerk, Buyer", document[document.FindSection(ESectionType.Actors) + 1].Text.ToString());
        }

        [Fact]
        public void SelectionIsOrderedStartBeforeEnd()
        {
            // GetOrdered swaps start and end when the end comes first, by row or, within one row,
            // by index.
            Assert.Equal(new SSelection(1, 5, 3, 2), new SSelection(3, 2, 1, 5).GetOrdered());
            Assert.Equal(new SSelection(2, 1, 2, 4), new SSelection(2, 4, 2, 1).GetOrdered());
            Assert.Equal(new SSelection(1, 9, 2, 0), new SSelection(1, 9, 2, 0).GetOrdered());
            // Same row with different indexes: MultiIndex but not MultiRow.
            Assert.True(new SSelection(2, 4, 2, 1).MultiIndex);
            Assert.False(new SSelection(2, 4, 2, 1).MultiRow);

            DocumentSelection leftward = new DocumentSelection(2, 4, 2, 1);
            DocumentSelection upward = new DocumentSelection(3, 2, 1, 5);
            // A one-row selection holds the indexes between its ends; a multi-row one holds
            // indexes from its start index on in the first row, up to its end index in the last
            // row, and every index in the rows between.
            Assert.Equal(new[] { false, true, true, false }, new[] { leftward.Contains(2, 0), leftward.Contains(2, 2), upward.Contains(1, 6), upward.Contains(1, 4) });
            Assert.Equal(new[] { true, false, true }, new[] { upward.Contains(3, 1), upward.Contains(3, 3), upward.Contains(2, 40) });
        }

        [Fact]
        public void AViewRepaintsItsEditorAndFollowsANewDocument()
        {
            UseCaseDocument first = Helpers.NewDocument();
            UseCaseDocument second = Helpers.NewDocument();
            using (Editor.UseCaseEditor editor = new Editor.UseCaseEditor())
            {
                Editor.View.UseCaseView view = new Editor.View.UseCaseView(editor, first);
                // The view's handler list stays empty until it becomes the editor's view, and then
                // it holds exactly one entry.
                Assert.Empty(view.GetReferences());
                editor.View = view;
                Assert.Single(view.GetReferences());

                view.Document = second;
                second.ExecuteCommand(new AddMainFlow(second));
                // After the switch, the view's rows follow rows added to the new document.
                Assert.Same(second[second.RowCount - 2], view[second.RowCount - 2].DocumentRow);
            }
        }

        [Fact]
        public void RowsAddedAtTheEndAreFollowedAndHandlersListTheirSubscribers()
        {
            RowCollection rows = new RowCollection();
            Assert.Empty(rows.GetReferences());
            Assert.Empty(new DefaultNumbering().GetReferences());
            Assert.Empty(new Style().GetReferences());
            Assert.Empty(new GlyphText().GetReferences());

            int added = 0, changed = 0;
            rows.RowAdded += (sender, e) => added++;
            rows.RowChanged += (sender, e) => changed++;
            Paragraph paragraph = new Paragraph();
            // Adding at the end raises one RowAdded, and editing the added row's text raises one
            // RowChanged through the collection.
            rows.Add(paragraph);
            paragraph.Text.InsertString(0, "a");
            Assert.Equal(new[] { 1, 1 }, new[] { added, changed });
        }

        [Fact]
        public void DocumentChangesReachTheProject()
        {
            UseCaseProject project;
            UseCaseModel model;
            UseCaseDocument document = Helpers.NewUseCase(out project, out model).Document;
            int changes = 0;
            project.ObjectChanged += (sender, e) => changes++;
            // A document command reaches the project's ObjectChanged at least once.
            document.ExecuteCommand(new AddMainFlow(document));
            Assert.True(changes > 0);
        }
    }
}
