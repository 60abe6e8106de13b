/*
 * Execute returns whether the command ran; the UseCase commands return false when they decline.
 */
namespace Editor.Commands
{
        public interface ICommand
        {
                #region Methods
                bool Execute();
                #endregion
        }
}
