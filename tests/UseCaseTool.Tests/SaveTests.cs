/*
 * Round-trip tests that save a project to XML and load it back, plus the main form's save prompt
 * on close. Each test gets a fresh temporary folder as the current directory, so relative names
 * such as shop.xml are written there and removed in Dispose. BuildProject fills every kind of
 * saved data, including a use case document built with editing commands, and Rows flattens a
 * document so two documents compare row by row.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Editor;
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
    public class SaveTests : IDisposable
    {
        /// <summary>
        /// Temporary folder for one test, created in the constructor and deleted with its contents
        /// in Dispose.
        /// </summary>
        private string folder;
        private string oldFolder;

        public SaveTests()
        {
            folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            oldFolder = Environment.CurrentDirectory;
            // The current directory is process-wide, so Dispose restores it before deleting the
            // folder.
            Environment.CurrentDirectory = folder;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = oldFolder;
            Directory.Delete(folder, true);
        }

        private static UseCaseProject BuildProject()
        {
            UseCaseProject project = new UseCaseProject("Shop");
            project.Description = "Selling things";
            project.ModelProperties[3] = true;
            project.DescriptionItems.Add(new DescriptionItem("Goal"));
            project.SpecialSteps.Add(new SpecialStep("Stop"));
            DictionaryWord word = new DictionaryWord("order", "a request");
            word.Variations[1].Normal = "orders";
            project.DictionaryWords.Add(word);
            project.StyleTable[(short)EDefaultStyles.Actor].Italic = true;
            Style custom = new Style("Note");
            custom.Size = 20f;
            custom.TextColor = System.Drawing.Color.Green;
            project.StyleTable.Add(12, custom);

            project.CreateSubItem(new UseCaseModelArguments("Back Office"));
            UseCaseModel model = (UseCaseModel)project.CreateSubItem(new UseCaseModelArguments("Front"));
            Actor zed = (Actor)model.CreateSubItem(new ActorArguments("Zed"));
            Actor clerk = (Actor)model.CreateSubItem(new ActorArguments("Clerk"));
            clerk.Goals = "Sell";
            clerk.Variations[0].Normal = "the clerk";
            // Renaming after creation leaves Abe where Zed was sorted, after Clerk.
            zed.ItemName = "Abe";
            UseCaseDocument document = ((UseCase)model.CreateSubItem(new UseCaseArguments("Buy"))).Document;

            // Clerk is assigned to the document's actors section.
            document.ExecuteCommand(new AssignActor(document, new ActorGlyph(clerk, -1, EVariationGroup.None)));
            document.ExecuteCommand(new AddMainFlow(document));
            // The caret goes on the main flow row after its heading; two AddFlowStep calls then
            // leave it on step 2, the row at MainFlow + 3.
            Helpers.Caret(document, document.FindSection(ESectionType.MainFlow) + 1, 0);
            document.ExecuteCommand(new AddFlowStep(document));
            document.ExecuteCommand(new AddFlowStep(document));
            foreach (char character in " pays the ")
                document.ExecuteCommand(new InsertChar(document, character));
            // Inserts variation 1 of the word, "orders", after the typed " pays the ".
            document.ExecuteCommand(new InsertDefinition(document, new DefinitionGlyph(word, 1, EVariationGroup.Normal)));
            // Back to the row's start so the actors go before the text: variation 0 in uppercase
            // gives "The clerk", then Abe follows.
            Helpers.Caret(document, document.Selection.StartRow, 0);
            document.ExecuteCommand(new InsertActor(document, new ActorGlyph(clerk, 0, EVariationGroup.Uppercase)));
            document.ExecuteCommand(new InsertActor(document, new ActorGlyph(zed, -1, EVariationGroup.None)));
            // The alternative flow attaches to step 2, where the caret is, which gives "M1.2" in
            // its row.
            document.ExecuteCommand(new AddAlternativeFlow(document));
            return project;
        }

        private static string[] Rows(UseCaseDocument document)
        {
            string[] rows = new string[document.RowCount];
            for (int i = 0; i < rows.Length; i++)
            {
                INumbered numbered = document[i] as INumbered;
                // Each row becomes its number if it is numbered, its text and the text's character
                // length; for example "2. The clerkAbe pays the orders 28", where 9 + 3 + 10 + 6 =
                // 28.
                rows[i] = (numbered != null ? numbered.CurrentNumber + " " : "") + document[i].Text + " " + document[i].Text.CharacterLength;
            }
            return rows;
        }

        [Fact]
        public void SavedProjectOpensAsItWas()
        {
            UseCaseProject project = BuildProject();
            Assert.True(project.Save(new XmlArguments("shop.xml")));
            Assert.True(project.Saved);

            UseCaseProject opened = new UseCaseProject("New Project");
            Assert.True(opened.Load(new XmlArguments("shop.xml")));
            // Loading marks the project saved too.
            Assert.True(opened.Saved);

            // The loaded name replaces the "New Project" given to the constructor.
            Assert.Equal("Shop", opened.ItemName);
            Assert.Equal("Selling things", opened.Description);
            Assert.Equal(project.ModelProperties, opened.ModelProperties);
            Assert.Equal("Goal", opened.DescriptionItems.Single().Name);
            Assert.Equal("Stop", opened.SpecialSteps.Single().Name);
            DictionaryWord word = opened.DictionaryWords.Single();
            Assert.Equal("a request", word.Definition);
            Assert.Equal("orders", word.Variations[1].Normal);
            Assert.True(opened.StyleTable[(short)EDefaultStyles.Actor].Italic);
            Assert.True(opened.StyleTable.Contains(12));
            Assert.Equal("Note", opened.StyleTable[12].Name);
            Assert.Equal(20f, opened.StyleTable[12].Size);
            // Color equality also looks at whether a color is named, so the values are compared as
            // ARGB.
            Assert.Equal(System.Drawing.Color.Green.ToArgb(), opened.StyleTable[12].TextColor.ToArgb());

            // "Back Office" sorts before "Front", so Front is at index 1 in both projects.
            UseCaseModel model = (UseCaseModel)opened[1];
            UseCaseModel oldModel = (UseCaseModel)project[1];
            Assert.Equal("Back Office", opened[0].ItemName);
            // A renamed actor takes its sorted place again when it is loaded.
            Assert.Equal(new[] { "Buy", "Clerk", "Abe" }, Enumerable.Range(0, oldModel.ItemCount).Select(i => oldModel[i].ItemName));
            Assert.Equal(new[] { "Buy", "Abe", "Clerk" }, Enumerable.Range(0, model.ItemCount).Select(i => model[i].ItemName));
            Actor clerk = Enumerable.Range(0, model.ItemCount).Select(i => model[i]).OfType<Actor>().First(actor => actor.ItemName == "Clerk");
            Assert.Equal("Sell", clerk.Goals);
            Assert.Equal("the clerk", clerk.Variations[0].Normal);

            UseCaseDocument oldDocument = ((UseCase)oldModel[0]).Document;
            UseCaseDocument document = ((UseCase)model[0]).Document;
            // Numbers, texts and lengths of every row must survive the round trip.
            Assert.Equal(Rows(oldDocument), Rows(document));
            Assert.Contains("2. The clerkAbe pays the orders 28", Rows(document));
            // The 21 characters of "New Alternative Flow " plus the 4 of "M1.2" make 25.
            Assert.Contains("A1. New Alternative Flow M1.2 25", Rows(document));
            int alternative = document.FindSection(ESectionType.AlternativeFlow) + 1;
            // The loaded alternative flow refers to the very step row at MainFlow + 3.
            Assert.Same(document[document.FindSection(ESectionType.MainFlow) + 3], ((AlternativeFlow)document[alternative]).Step);

            Helpers.Caret(document, alternative - 2, 0);
            document.ExecuteCommand(new InsertChar(document, 'X'));
            // Any edit after loading clears Saved.
            Assert.False(opened.Saved);
        }

        [Fact]
        public void AFileThatIsNotAProjectDoesNotLoad()
        {
            // One well-formed file with the wrong root element, and one truncated file.
            File.WriteAllText("notes.xml", "<notes><model name=\"M\"/></notes>");
            File.WriteAllText("broken.xml", "<project name=\"P\"><model");
            Assert.False(new UseCaseProject("P").Load(new XmlArguments("notes.xml")));
            Assert.False(new UseCaseProject("P").Load(new XmlArguments("broken.xml")));
            // Both files, and a file that does not exist, make Load return false.
            Assert.False(new UseCaseProject("P").Load(new XmlArguments("missing.xml")));
        }

        [Fact]
        public void CloseAsksOnlyWhenAnEditFollowsTheSave()
        {
            using (var form = new global::UseCaseTool.UseCaseTool())
            {
                Helpers.Call(form, "projectNewMI_Click", null, EventArgs.Empty);
                UseCaseProject project = Helpers.Field<UseCaseProject>(form, "project");
                project.CreateSubItem(new UseCaseModelArguments("M"));
                // Saving through the menu writes a file named after the project into the current
                // directory.
                Helpers.Call(form, "projectSaveMI_Click", null, EventArgs.Empty);
                Assert.True(File.Exists("New Project.xml"));
                Assert.True(project.Saved);

                var settings = new global::UseCaseTool.Forms.ProjectSettingsForm(project);
                Helpers.Field<TextBox>(settings, "specialStepTB").Text = "Abort";
                // An edit in project settings clears Saved, so Close must ask.
                Helpers.Call(settings, "addStepBN_Click", null, EventArgs.Empty);
                Assert.False(project.Saved);

                bool asked = false;
                // Answering Yes saves before closing, which the reload below proves through the
                // Abort step.
                using (Helpers.WhenShown<Form>(dialog => { asked = true; dialog.DialogResult = DialogResult.Yes; }))
                    Helpers.Call(form, "projectCloseMI_Click", null, EventArgs.Empty);
                Assert.True(asked);
                Assert.Null(Helpers.Field<UseCaseProject>(form, "project"));

                UseCaseProject opened = new UseCaseProject("P");
                Assert.True(opened.Load(new XmlArguments("New Project.xml")));
                Assert.Equal("Abort", opened.SpecialSteps.Single().Name);
                // A loaded project saves with empty arguments and is saved afterwards.
                Assert.True(opened.Save(Arguments.Empty));
                Assert.True(opened.Saved);
            }
        }
    }
}
