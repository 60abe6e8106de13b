/*
 * Tests ProjectSettingsForm and DictionaryForm by setting their private controls and calling their
 * handlers on a bare project with no main form. The nested style editor, color, question and
 * warning dialogs are answered by WhenShown timers, and the results are checked on the project
 * once the forms are gone.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Editor.Project;
using Editor.Text;
using UseCaseTool.Controls;
using UseCaseTool.Forms;
using Xunit;

namespace UseCaseTool.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SettingsEditItemsStepsAndStyles()
        {
            UseCaseProject project = new UseCaseProject("P");
            using (var settings = new ProjectSettingsForm(project))
            {
                // The spaces are expected to be trimmed, leaving "Goal".
                Helpers.Field<TextBox>(settings, "descriptionItemTB").Text = " Goal ";
                Helpers.Call(settings, "addDescrItemBN_Click", null, EventArgs.Empty);
                Helpers.Field<TextBox>(settings, "specialStepTB").Text = "Abort";
                Helpers.Call(settings, "addStepBN_Click", null, EventArgs.Empty);
                // Two custom styles are added; the first is deleted below and the second must
                // remain.
                Helpers.Call(settings, "addColorBN_Click", null, EventArgs.Empty);
                Helpers.Call(settings, "addColorBN_Click", null, EventArgs.Empty);
                // The end of the test expects this box to set ModelProperties[4].
                Helpers.Field<CheckBox>(settings, "option5CB").Checked = true;

                StyleButton normal = Helpers.Field<FlowLayoutPanel>(settings, "defaultColorsFLP").Controls.OfType<StyleButton>().First();
                // The colors are set directly so the check below shows that cancelled color
                // dialogs keep them.
                project.StyleTable[(short)EDefaultStyles.Normal].TextColor = System.Drawing.Color.Navy;
                project.StyleTable[(short)EDefaultStyles.Normal].BackColor = System.Drawing.Color.Ivory;
                int styleChanges = 0;
                project.StyleTable.ObjectChanged += (sender, e) => styleChanges++;
                using (Helpers.WhenShown<StylesEditorForm>(editor =>
                {
                    Helpers.Field<CheckBox>(editor, "boldCHB").Checked = true;
                    foreach (string colorButton in new[] { "textColorBN_Click", "backColorBN_Click" })
                        using (Helpers.WhenShown<Form>(colorDialog => colorDialog.DialogResult = DialogResult.Cancel))
                            Helpers.Call(editor, colorButton, null, EventArgs.Empty);
                    Helpers.Call(editor, "confirmBN_Click", null, EventArgs.Empty);
                }))
                    Helpers.Call(settings, "button_Click", normal, EventArgs.Empty);
                Assert.True(styleChanges > 0);

                StyleButton custom = Helpers.Field<FlowLayoutPanel>(settings, "customColorsFLP").Controls.OfType<StyleButton>().First();
                // Right-clicking a custom style button asks before deleting; Yes removes that
                // style.
                using (Helpers.WhenShown<Form>(question => question.DialogResult = DialogResult.Yes))
                    Helpers.Call(settings, "button_MouseDown", custom, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
            }

            // DefaultStyles is expected to number the first custom style, the deleted one, while
            // the next number remains.
            short first = project.StyleTable.DefaultStyles;
            Assert.Equal("Goal", project.DescriptionItems.Single().Name);
            Assert.Equal("Abort", project.SpecialSteps.Single().Name);
            Assert.True(project.StyleTable[(short)EDefaultStyles.Normal].Bold);
            Assert.Equal(System.Drawing.Color.Navy, project.StyleTable[(short)EDefaultStyles.Normal].TextColor);
            Assert.Equal(System.Drawing.Color.Ivory, project.StyleTable[(short)EDefaultStyles.Normal].BackColor);
            Assert.False(project.StyleTable.Contains(first));
            Assert.True(project.StyleTable.Contains((short)(first + 1)));
            Assert.True(project.ModelProperties[4]);
        }

        [Fact]
        public void DictionaryKeepsWordsSortedAndRefusesAnEmptyDefinition()
        {
            UseCaseProject project = new UseCaseProject("P");
            project.DictionaryWords.Add(new DictionaryWord("pay", "to give money"));
            bool refused = false;
            using (var dictionary = new DictionaryForm(project))
            using (Helpers.WhenShown<DefinitionForm>(definition =>
            {
                Helpers.Field<TextBox>(definition, "nameTB").Text = "order";
                using (Helpers.WhenShown<Form>(warning => { refused = true; warning.DialogResult = DialogResult.OK; }))
                    Helpers.Call(definition, "confirmBN_Click", null, EventArgs.Empty);
                Helpers.Field<TextBox>(definition, "definitionTB").Text = "a request";
                Helpers.Call(definition, "confirmBN_Click", null, EventArgs.Empty);
            }))
                Helpers.Call(dictionary, "addBN_Click", null, EventArgs.Empty);

            Assert.True(refused);
            // "order" goes ahead of "pay", keeping the words sorted.
            Assert.Equal(new[] { "order", "pay" }, project.DictionaryWords.Select(word => word.Name));
            Assert.Equal("a request", project.DictionaryWords[0].Definition);
        }
    }
}
