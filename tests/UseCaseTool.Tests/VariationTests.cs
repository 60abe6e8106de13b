/*
 * Tests two toolbar actions of the main form: deleting an assigned actor, and changing the
 * variation of the glyph before the caret. The constructor builds a fresh form, project, model and
 * use case for every test and puts the document in a tab added by hand, so the handlers act on it;
 * Dispose releases the form.
 */
using System;
using System.Windows.Forms;
using Editor.Commands.Document.Text;
using Editor.Commands.Document.UseCase;
using Editor.Document;
using Editor.Document.UseCase;
using Editor.Project;
using Editor.Text.UseCase;
using UseCaseTool.Controls;
using UseCaseTool.Forms;
using Xunit;

namespace UseCaseTool.Tests
{
    /// <summary>
    /// Delete actor and change variation, run through the main form's handlers.
    /// </summary>
    public class VariationTests : IDisposable
    {
        private global::UseCaseTool.UseCaseTool form;
        private UseCaseModel model;
        private DocumentTabPage tab;

        public VariationTests()
        {
            form = new global::UseCaseTool.UseCaseTool();
            Helpers.Call(form, "projectNewMI_Click", null, EventArgs.Empty);
            UseCaseProject project = Helpers.Field<UseCaseProject>(form, "project");
            model = (UseCaseModel)project.CreateSubItem(new UseCaseModelArguments("M"));
            UseCase useCase = (UseCase)model.CreateSubItem(new UseCaseArguments("U"));
            tab = new DocumentTabPage(useCase.Document);
            Helpers.Field<TabControl>(form, "documentTC").TabPages.Add(tab);
        }

        public void Dispose()
        {
            form.Dispose();
        }

        private string Actors()
        {
            // Returns the text of the row after the Actors heading, which holds the assigned
            // actors.
            return tab.Document[tab.Document.FindSection(ESectionType.Actors) + 1].Text.ToString();
        }

        private void Delete(int listIndex)
        {
            using (Helpers.WhenShown<DeleteActorForm>(dialog =>
            {
                // The index picks an entry in the dialog's list of assigned actors, which follows
                // assignment order.
                Helpers.Field<ListBox>(dialog, "actorGlyphsLB").SelectedIndex = listIndex;
                Helpers.Call(dialog, "confirmBN_Click", null, EventArgs.Empty);
            }))
                Helpers.Call(form, "deleteActorTSB_Click", null, EventArgs.Empty);
        }

        [Fact]
        public void DeleteActorRemovesTheChosenAssignedActor()
        {
            Actor a = (Actor)model.CreateSubItem(new ActorArguments("A"));
            Actor b = (Actor)model.CreateSubItem(new ActorArguments("B"));
            tab.Document.ExecuteCommand(new AssignActor(tab.Document, new ActorGlyph(a, -1, EVariationGroup.None)));
            tab.Document.ExecuteCommand(new AssignActor(tab.Document, new ActorGlyph(b, -1, EVariationGroup.None)));
            // B was assigned second, so index 1 removes it.
            Delete(1);
            Assert.Equal("A", Actors());

            tab.Document.ExecuteCommand(new AssignActor(tab.Document, new ActorGlyph(b, -1, EVariationGroup.None)));
            // Now A is first and B second, so index 0 removes A.
            Delete(0);
            Assert.Equal("B", Actors());
        }

        [Fact]
        public void ChangeVariationChangesTheGlyphAtTheCaretAndKeepsTheCaretAfterIt()
        {
            UseCaseDocument document = tab.Document;
            Actor actor = (Actor)model.CreateSubItem(new ActorArguments("Clerk"));
            // Only variation 2 gets a form here, "head clerks".
            actor.Variations[2].Normal = "head clerks";
            document.ExecuteCommand(new AddMainFlow(document));
            Helpers.Caret(document, document.FindSection(ESectionType.MainFlow) + 1, 0);
            document.ExecuteCommand(new AddFlowStep(document));
            int step = document.Selection.StartRow;
            document.ExecuteCommand(new InsertActor(document, new ActorGlyph(actor, -1, EVariationGroup.None)));
            foreach (char character in " left")
                document.ExecuteCommand(new InsertChar(document, character));

            // "Clerk" is five characters, so index 5 puts the caret right after the actor glyph.
            Helpers.Caret(document, step, 5);
            using (Helpers.WhenShown<InsertVariationForm>(dialog =>
            {
                // The variation index is written to the field directly, and the uppercase option
                // turns it into "Head clerks".
                Helpers.SetField(dialog, "variationIndex", 2);
                Helpers.Field<RadioButton>(dialog, "uppercaseRB").Checked = true;
                dialog.DialogResult = DialogResult.OK;
            }))
                Helpers.Call(form, "changeVariationTSB_Click", null, EventArgs.Empty);

            Assert.Equal("Head clerks left", document[step].Text.ToString());
            // The 11 characters of "Head clerks" plus the 5 of " left" make 16.
            Assert.Equal(16, document[step].Text.CharacterLength);
            // The caret stays right after the replaced glyph, so the next typed character lands
            // there.
            Assert.Equal(11, document.Selection.EndIndex);
            document.ExecuteCommand(new InsertChar(document, '!'));
            Assert.Equal("Head clerks! left", document[step].Text.ToString());

            // Index 14 lies inside "left", after no glyph; no timer answers a dialog here, so the
            // call must return without opening one and leave the text as it was.
            Helpers.Caret(document, step, 14);
            Helpers.Call(form, "changeVariationTSB_Click", null, EventArgs.Empty);
            Assert.Equal("Head clerks! left", document[step].Text.ToString());
        }
    }
}
