/*
 * Tests the main form and its dialogs by calling their private click handlers through Helpers,
 * checking the project tree, document tabs, the sections list and how models, actors and use cases
 * are added, sorted, renamed and removed. Dialogs a handler opens modally are answered by
 * WhenShown timers, and tests that need a project first run the New menu handler.
 */
using System;
using System.Windows.Forms;
using Editor.Document;
using Editor.Document.UseCase;
using Editor.Project;
using UseCaseTool.Controls;
using UseCaseTool.Forms;
using Xunit;

namespace UseCaseTool.Tests
{
    public class ProjectTests
    {
        [Fact]
        public void MainWindowHasMenuToolbarTreeTabsAndSections()
        {
            using (var form = new global::UseCaseTool.UseCaseTool())
            {
                // Three top-level entries are expected in the main menu.
                Assert.Equal(3, form.MainMenuStrip.Items.Count);
                Assert.NotNull(Helpers.Field<ToolStrip>(form, "commandsTS").Items["addModelTSB"].Image);
                Assert.NotNull(Helpers.Field<Editor.ProjectTreeView>(form, "projectTV").ImageList);
                Assert.NotNull(Helpers.Field<TabControl>(form, "documentTC"));
                Assert.NotNull(Helpers.Field<SectionsListBox>(form, "sectionsIndexSLB"));
                // Checks that TextMetrics marshals to exactly 60 bytes.
                Assert.Equal(60, System.Runtime.InteropServices.Marshal.SizeOf(typeof(Editor.Drawing.TextMetrics)));
            }
        }

        [Fact]
        public void NewPutsAProjectInTheTree()
        {
            using (var form = new global::UseCaseTool.UseCaseTool())
            {
                // The handler gets a null sender here, which it must tolerate for the test to
                // pass.
                Helpers.Call(form, "projectNewMI_Click", null, EventArgs.Empty);
                var tree = Helpers.Field<Editor.ProjectTreeView>(form, "projectTV");
                // The tree holds the project itself as its single root node.
                Assert.IsType<UseCaseProject>(Assert.Single(tree.Nodes));
            }
        }

        [Fact]
        public void ModelsActorsAndUseCasesAreAddedSortedAndRemoved()
        {
            UseCaseProject project;
            UseCaseModel model;
            UseCase useCase = Helpers.NewUseCase(out project, out model);
            // "A Model" sorts before "New Model", so it is expected at index 0.
            project.CreateSubItem(new UseCaseModelArguments("A Model"));
            Actor actor = (Actor)model.CreateSubItem(new ActorArguments("Clerk"));
            model.CreateSubItem(new UseCaseArguments("Buy"));

            Assert.Equal("A Model", project[0].ItemName);
            // Use cases come first, sorted by name, then actors: "Buy" precedes "New Use Case",
            // and "Clerk" follows both.
            Assert.Equal(new[] { "Buy", "New Use Case", "Clerk" }, new[] { model[0].ItemName, model[1].ItemName, model[2].ItemName });

            model.Remove(actor);
            model.Remove(useCase);
            // The removed model still holds "Buy" and the project still holds "A Model", so both
            // counts are 1.
            project.Remove(model);
            Assert.Equal(1, model.ItemCount);
            Assert.Equal(1, project.ItemCount);
            // The chained assignment sets all four flags to true, and each must keep it.
            project.Saved = model.Saved = actor.Saved = useCase.Saved = true;
            Assert.True(project.Saved && model.Saved && actor.Saved && useCase.Saved);
        }

        [Fact]
        public void RightClickDialogsRename()
        {
            UseCaseProject project;
            UseCaseModel model;
            UseCase useCase = Helpers.NewUseCase(out project, out model);
            Actor actor = (Actor)model.CreateSubItem(new ActorArguments("New Actor"));

            var modelForm = new ModelForm(model);
            // The surrounding spaces are expected to be trimmed when the dialog confirms.
            Helpers.Field<TextBox>(modelForm, "nameTB").Text = " Shop ";
            // Confirm handlers run without the form ever being shown; the rename lands on the
            // object passed to the constructor.
            Helpers.Call(modelForm, "confirmBN_Click", null, EventArgs.Empty);
            var useCaseForm = new UseCaseForm(useCase);
            Helpers.Field<TextBox>(useCaseForm, "nameTB").Text = "Buy";
            Helpers.Call(useCaseForm, "confirmBN_Click", null, EventArgs.Empty);
            var actorForm = new ActorForm(actor);
            Helpers.Field<TextBox>(actorForm, "nameTB").Text = "Clerk";
            Helpers.Field<TextBox>(actorForm, "goalsTB").Text = "Sell";
            Helpers.Call(actorForm, "confirmBN_Click", null, EventArgs.Empty);

            Assert.Equal("Shop", model.ItemName);
            Assert.Equal("Buy", useCase.ItemName);
            Assert.Equal("Clerk", actor.ItemName);
            Assert.Equal("Sell", actor.Goals);
        }

        [Fact]
        public void DoubleClickOpensTheDocumentInOneTabAndTheSectionsListFollowsIt()
        {
            using (var form = new global::UseCaseTool.UseCaseTool())
            {
                Helpers.Call(form, "projectNewMI_Click", null, EventArgs.Empty);
                UseCaseProject project = Helpers.Field<UseCaseProject>(form, "project");
                UseCaseModel model = (UseCaseModel)project.CreateSubItem(new UseCaseModelArguments("M"));
                UseCase first = (UseCase)model.CreateSubItem(new UseCaseArguments("A"));
                UseCase second = (UseCase)model.CreateSubItem(new UseCaseArguments("B"));
                TabControl tabs = Helpers.Field<TabControl>(form, "documentTC");
                SectionsListBox sections = Helpers.Field<SectionsListBox>(form, "sectionsIndexSLB");
                // Right-clicking a use case node opens its UseCaseForm modally; the timer renames
                // it while the handler is blocked.
                using (Helpers.WhenShown<UseCaseForm>(dialog =>
                {
                    Helpers.Field<TextBox>(dialog, "nameTB").Text = "Buy Goods";
                    Helpers.Call(dialog, "confirmBN_Click", null, EventArgs.Empty);
                }))
                    Helpers.Call(form, "projectTV_NodeMouseClick", null, new TreeNodeMouseClickEventArgs(first, MouseButtons.Right, 1, 0, 0));

                // Opening first again must reuse its tab, so three double-clicks give two tabs
                // with first selected.
                foreach (UseCase useCase in new[] { first, second, first })
                    Helpers.Call(form, "projectTV_NodeMouseDoubleClick", null, new TreeNodeMouseClickEventArgs(useCase, MouseButtons.Left, 2, 0, 0));

                Assert.Equal(2, tabs.TabPages.Count);
                Assert.Same(first.Document, ((DocumentTabPage)tabs.SelectedTab).Document);
                // The tab caption follows the rename made in the right-click dialog.
                Assert.Equal("Buy Goods", tabs.SelectedTab.Text);
                // The Selected handler is called directly to bind the sections list to the
                // selected tab's document.
                Helpers.Call(form, "documentTC_Selected", null, new TabControlEventArgs(tabs.SelectedTab, 0, TabControlAction.Selected));
                Assert.Same(first.Document, sections.Document);
                // A new document lists only the four section headings.
                Assert.Equal(new[] { "Actors", "Main Flow", "Alternative Flows", "Subflows" }, Texts(sections));

                first.Document.ExecuteCommand(new Editor.Commands.Document.UseCase.AddMainFlow(first.Document));
                // Adding a main flow puts its numbered entry right after the Main Flow heading, at
                // index 2.
                Assert.Equal("M1. New Main Flow", sections.Items[2].ToString());
                // The tab's view keeps up with the document's row count after the command.
                Assert.Equal(first.Document.RowCount, ((DocumentTabPage)tabs.SelectedTab).View.RowCount);

                // The caret is in the document, as after typing in it.
                form.Show();
                form.ActiveControl = ((DocumentTabPage)tabs.SelectedTab).Editor;
                Assert.IsType<Editor.UseCaseEditor>(form.ActiveControl);
                // With a document open, New asks a question; answering No closes all tabs and
                // unbinds the sections list.
                using (Helpers.WhenShown<Form>(question => question.DialogResult = DialogResult.No))
                    Helpers.Call(form, "projectNewMI_Click", null, EventArgs.Empty);
                Assert.Empty(tabs.TabPages);
                Assert.Null(sections.Document);

                // New replaced the project, so it is read again before adding a model.
                project = Helpers.Field<UseCaseProject>(form, "project");
                UseCase third = (UseCase)((UseCaseModel)project.CreateSubItem(new UseCaseModelArguments("M"))).CreateSubItem(new UseCaseArguments("C"));
                Helpers.Call(form, "projectTV_NodeMouseDoubleClick", null, new TreeNodeMouseClickEventArgs(third, MouseButtons.Left, 2, 0, 0));
                form.ActiveControl = ((DocumentTabPage)tabs.SelectedTab).Editor;
                // Close asks the same way and leaves no project behind.
                using (Helpers.WhenShown<Form>(question => question.DialogResult = DialogResult.No))
                    Helpers.Call(form, "projectCloseMI_Click", null, EventArgs.Empty);
                Assert.Empty(tabs.TabPages);
                Assert.Null(Helpers.Field<UseCaseProject>(form, "project"));
            }
        }

        [Fact]
        public void TheMenuDialogsAreDisposedOnceTheyClose()
        {
            using (var form = new global::UseCaseTool.UseCaseTool())
            {
                Helpers.Call(form, "projectNewMI_Click", null, EventArgs.Empty);
                var shown = new System.Collections.Generic.List<Form>();
                // Each handler shows a modal dialog that the timer closes at once.
                foreach (string handler in new[] { "projectSettingsMI_Click", "dictionaryAddMI_Click", "dictionaryOpenMI_Click" })
                    using (Helpers.WhenShown<Form>(dialog => { shown.Add(dialog); dialog.Close(); }))
                        Helpers.Call(form, handler, null, EventArgs.Empty);
                Assert.Equal(3, shown.Count);
                // WinForms hides a closed modal dialog without disposing it, so IsDisposed shows
                // the handlers dispose their dialogs themselves.
                Assert.All(shown, dialog => Assert.True(dialog.IsDisposed));
            }
        }

        [Fact]
        public void DescriptionItemsGiveAttributeSectionsWithAParagraph()
        {
            UseCaseProject project = new UseCaseProject("P");
            // The description item exists before the use case is created, and the new document
            // gets an attribute section for it.
            project.DescriptionItems.Add(new DescriptionItem("Goal"));
            UseCaseModel model = (UseCaseModel)project.CreateSubItem(new UseCaseModelArguments("M"));
            UseCaseDocument document = ((UseCase)model.CreateSubItem(new UseCaseArguments("U"))).Document;

            int goal = document.FindSection(ESectionType.Attribute);
            // The attribute heading shows the item's name, and a paragraph row follows it for its
            // text.
            Assert.Equal("Goal", document[goal].ToString());
            Assert.IsType<Paragraph>(document[goal + 1]);
            // Attribute sections come before the main flow.
            Assert.True(goal < document.FindSection(ESectionType.MainFlow));
        }

        /// <summary>
        /// Collects each entry's ToString so the list can be compared as strings.
        /// </summary>
        private static string[] Texts(ListBox listBox)
        {
            string[] texts = new string[listBox.Items.Count];
            for (int i = 0; i < texts.Length; i++)
                texts[i] = listBox.Items[i].ToString();
            return texts;
        }
    }
}
