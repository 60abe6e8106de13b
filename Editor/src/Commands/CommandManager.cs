/*
 * Keeps a linear undo/redo history of undoable commands. ExecuteCommand runs a command and records
 * it only when it is undoable and reports success, first dropping any entries past the current
 * index. Undo and Redo walk an index back and forth over that list, calling each command's Undo or
 * Redo. UndoCommand and RedoCommand show which entries those calls would act on. LastCommand names
 * the newest executed command until any undo or redo clears it.
 */
using System.Collections.Generic;

namespace Editor.Commands
{
    /// <summary>
    /// Linear undo/redo history; currentCommand points at the last applied command, -1 when none
    /// is.
    /// </summary>
    public sealed class CommandManager : ICommandManager{

        #region Constructors.
        public CommandManager() {
            commandHistory = new List<IUndoableCommand>();
            lastCommand = null;
        }
        #endregion

        /// <summary>
        /// Commands in the order they were applied; entries past currentCommand are the ones that
        /// can be redone.
        /// </summary>
        List<IUndoableCommand> commandHistory;
        int currentCommand = -1;
        /// <summary>
        /// Set only by ExecuteCommand and cleared by Undo and Redo, so it is non-null only while
        /// the newest action was a fresh execution.
        /// </summary>
        IUndoableCommand lastCommand;

        public IUndoableCommand LastCommand {
            get { return lastCommand; }
        }
        public IUndoableCommand RedoCommand {
            get {
                // Nothing to redo when the index sits on the last entry; an empty history gives -1
                // == -1, so null as well.
                if (currentCommand == commandHistory.Count - 1) return null;
                else return commandHistory[currentCommand + 1];
            }
        }
        public IUndoableCommand UndoCommand {
            get {
                // A negative index means every recorded command has been undone or none was
                // recorded.
                if (currentCommand < 0) return null;
                else return commandHistory[currentCommand];
            }
        }

        #region ICommandManager Members
        public bool ExecuteCommand(ICommand command) {
            // Execute always runs; a failed or non-undoable command leaves the history untouched,
            // and its result is still returned.
            bool successful = command.Execute();
            if (command is IUndoableCommand && successful) {
                // Trimming must come before the Add: with 5 entries and currentCommand 2, entries
                // 4 and 3 go, so the new command lands at index 3 and the increment points at it.
                TrimHistory();
                commandHistory.Add(command as IUndoableCommand);
                currentCommand++;
                lastCommand = command as IUndoableCommand;
            }
            return successful;
        }
        public void Redo() {
            if (currentCommand == commandHistory.Count - 1) return;
            IUndoableCommand nextCommand = commandHistory[currentCommand + 1];
            // The command's Redo runs before the index moves, so if it throws the index stays
            // where it was.
            nextCommand.Redo();
            currentCommand++;
            lastCommand = null;
        }
        public void Undo() {
            if (currentCommand < 0) return;
            IUndoableCommand nextCommand = commandHistory[currentCommand];
            // Undoes the entry at the index, then steps back, so the next Undo reaches the
            // previous command.
            nextCommand.Undo();
            currentCommand--;
            lastCommand = null;
        }
        #endregion

        /// <summary>
        /// Removes all invalid commands.
        /// </summary>
        private void TrimHistory() {
            if (commandHistory.Count == 0) return;
            if (currentCommand == commandHistory.Count - 1) return;
            // Removes from the end down to currentCommand + 1; with 5 entries and currentCommand
            // 1, indices 4, 3 and 2 go, leaving 2.
            for (int x = commandHistory.Count - 1; x > currentCommand; x--) {
                commandHistory.RemoveAt(x);
            }
        }
    }
}
