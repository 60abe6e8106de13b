/*
 * Carries an actor name, fixed at construction, as an Arguments object.
 */
namespace Editor.Project
{
    public sealed class ActorArguments : Arguments
    {
        private string name;

        public string Name
        {
            get { return this.name; }
        }

        public ActorArguments(string name)
        {
            this.name = name;
        }
    }
}
