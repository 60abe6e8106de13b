/*
 * Test helpers that build a project, model and use case through the same CreateSubItem chain, and
 * use reflection to reach fields and methods the forms keep private. WhenShown answers modal
 * dialogs: a WinForms timer ticks only while a message loop runs, so its handler fires inside the
 * ShowDialog that the next call opens.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Editor.Document;
using Editor.Project;

namespace UseCaseTool.Tests
{
    /// <summary>
    /// Builds a project the way the main form does, and reaches the forms' private members.
    /// </summary>
    internal static class Helpers
    {
        public static UseCase NewUseCase(out UseCaseProject project, out UseCaseModel model)
        {
            project = new UseCaseProject("New Project");
            model = (UseCaseModel)project.CreateSubItem(new UseCaseModelArguments("New Model"));
            return (UseCase)model.CreateSubItem(new UseCaseArguments("New Use Case"));
        }

        public static UseCaseDocument NewDocument()
        {
            UseCaseProject project;
            UseCaseModel model;
            return NewUseCase(out project, out model).Document;
        }

        /// <summary>Places the caret, as a click does.</summary>
        public static void Caret(IDocument document, int row, int index)
        {
            // Equal start and end give an empty selection, so later commands insert at this row
            // and character index.
            document.Selection.Change(row, index, row, index);
        }

        public static object Call(object target, string method, params object[] arguments)
        {
            // GetMethod returns null for an unknown name, so a misspelt handler fails with a
            // NullReferenceException; exceptions thrown inside the handler arrive wrapped in a
            // TargetInvocationException.
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(target, arguments);
        }

        /// <summary>
        /// Answers the newest shown dialog of type T once a modal loop runs.
        /// </summary>
        public static Timer WhenShown<T>(Action<T> answer) where T : Form
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += (sender, e) =>
            {
                // Walking from the end of OpenForms finds the latest form first, so with nested
                // dialogs the inner one is answered.
                for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                {
                    Form form = Application.OpenForms[i];
                    if (form is T && form.Visible)
                    {
                        // Stopping before answering matters: the answer may open its own modal
                        // loop, which would keep ticking this timer and answer the same form
                        // again.
                        timer.Stop();
                        answer((T)form);
                        return;
                    }
                }
            };
            timer.Start();
            return timer;
        }

        public static T Field<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static void SetField(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }
    }
}
