/*
 * Runs commands and keeps undo and redo state. ExecuteCommand accepts any ICommand and returns its
 * bool outcome, while the last, undo and redo slots hold only IUndoableCommand. IDocument extends
 * this, and the editor sends its keyboard edits through the document's ExecuteCommand.
 */
namespace Editor.Commands
{
        public interface ICommandManager
        {
                #region Properties
                IUndoableCommand LastCommand
                {
                        get;
                }

                IUndoableCommand RedoCommand
                {
                        get;
                }

                IUndoableCommand UndoCommand
                {
                        get;
                }
                #endregion

                #region Methods
                bool ExecuteCommand( ICommand command );
                void Redo();
                void Undo();
                #endregion
        }
}
