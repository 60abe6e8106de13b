using System.Collections.Generic;

namespace Editor.Commands
{
    /// <summary>
    /// Linear undo/redo history; currentCommnad points at the last applied command, -1 when none
    /// is.
    /// </summary>
    public sealed class CommandManager : ICommandManager{

        #region Constructors.
        public CommandManager() {
            commandHistory = new List<IUndoableCommand>();
            lastCommand = null;
        }
        #endregion

        List<IUndoableCommand> commandHistory;
        int currentCommnad = -1;
        IUndoableCommand lastCommand;

        public IUndoableCommand LastCommand {
            get { return lastCommand; }
        }
        public IUndoableCommand RedoCommand {
            get {
                if (currentCommnad == commandHistory.Count - 1) return null;
                else return commandHistory[currentCommnad + 1];
            }
        }
        public IUndoableCommand UndoCommand {
            get {
                if (currentCommnad < 0) return null;
                else return commandHistory[currentCommnad];
            }
        }

        #region ICommandManager Members
        public bool ExecuteCommand(ICommand command) {
            bool successful = command.Execute();
            // Failed or non-undoable commands leave the history untouched, so they cannot be
            // undone.
            if (command is IUndoableCommand && successful) {
                // Redo entries past the current command are dropped before appending, e.g. with
                // five entries at index 2, entries 3 and 4 go.
                TrimHistory();
                commandHistory.Add(command as IUndoableCommand);
                currentCommnad++;
                lastCommand = command as IUndoableCommand;
            }
            return successful;
        }
        public void Redo() {
            if (currentCommnad == commandHistory.Count - 1) return;
            IUndoableCommand nextCommand = commandHistory[currentCommnad + 1];
            nextCommand.Redo();
            currentCommnad++;
            // Undo and Redo clear LastCommand, so it only names a command just run through
            // ExecuteCommand.
            lastCommand = null;
        }
        public void Undo() {
            if (currentCommnad < 0) return;
            IUndoableCommand nextCommand = commandHistory[currentCommnad];
            nextCommand.Undo();
            currentCommnad--;
            lastCommand = null;
        }
        #endregion

        /// <summary>
        /// Removes all invalid commands.
        /// </summary>
        private void TrimHistory() {
            if (commandHistory.Count == 0) return;
            if (currentCommnad == commandHistory.Count - 1) return;
            for (int x = commandHistory.Count - 1; x > currentCommnad; x--) {
                commandHistory.RemoveAt(x);
            }
        }
    }
}
