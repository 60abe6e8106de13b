/*
 * Carries a use case name, fixed at construction, as an Arguments object.
 */
namespace Editor.Project
{
    public sealed class UseCaseArguments : Arguments
    {
        private string name;

        public string Name
        {
            get { return this.name; }
        }

        public UseCaseArguments(string name)
        {
            this.name = name;
        }
    }
}
