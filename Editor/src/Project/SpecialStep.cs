/*
 * Named step that raises PropertyChanged for Name on every set, even to the same value, so bound
 * controls refresh; the constructor sets the name without raising it, and ToString returns the
 * name for display.
 */
using System.ComponentModel;

namespace Editor.Project
{
    public sealed class SpecialStep : INotifyPropertyChanged
    {
        private string name;

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Name"));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public SpecialStep(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return this.name;
        }
    }
}
