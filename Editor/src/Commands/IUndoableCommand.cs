/*
 * Command that can also reverse and reapply itself for the command manager.
 */
namespace Editor.Commands
{
        public interface IUndoableCommand : ICommand
        {
                #region Methods
                void Undo();
                void Redo();
                #endregion
        }
}
