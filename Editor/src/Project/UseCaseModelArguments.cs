/*
 * Carries a use case model name, fixed at construction, as an Arguments object.
 */
namespace Editor.Project
{
    public sealed class UseCaseModelArguments : Arguments
    {
        private string name;

        public string Name
        {
            get { return this.name; }
        }

        public UseCaseModelArguments(string name)
        {
            this.name = name;
        }
    }
}
