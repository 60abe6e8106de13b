/*
 * A tree node for an actor in a use case model, holding a name (the node text), goals, a
 * description and a list of variations, and reading or writing them as attributes of an XML
 * element. Changing the name or the variations raises ObjectChanged at once, unless BeginChange
 * has opened a batch. In that case the latest event args are held and raised once by EndChange,
 * unless the caller discards them. Load and Save mark the actor saved, and ParentItem returns the
 * model given to the constructor.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using Editor.Collections;
using Editor.Document.UseCase;

namespace Editor.Project
{
    public sealed class Actor : TreeNode, IProjectItem, ISimpleList<IProjectItem>, IChangeHandler, ISaveable {

        #region Member variables.
        /// <summary>
        /// Args of the latest change held back while a batch is open; null means nothing changed
        /// during the batch.
        /// </summary>
        private EventArgs changeArgs;
        private string description;
        private string goals;
        private bool objectChanging;
        private UseCaseModel model;
        /// <summary>
        /// Set true by Load and Save; in this class only the constructor sets it false.
        /// </summary>
        private bool saved;
        /// <summary>
        /// The constructor fills it with twelve empty variations.
        /// </summary>
        private BindingList<Variation> variations;
        private EventHandler objectChangedHandler;
        private EventHandler objectChangingHandler;
        #endregion

        #region Accessors.
        public IProjectItem this[int index] {
            get {
                // ISimpleList
                throw new NotImplementedException();
            }
        }
        public bool Composite {
            get {
                // IProjectItem
                return false;
            }
        }

        public bool Changing {
            get { return objectChanging; }
        }
        /// <summary>
        /// Unlike ItemName and Variations, setting Description or Goals raises no change event.
        /// </summary>
        public string Description {
            get { return description; }
            set { description = value; }
        }
        public string Goals {
            get { return goals; }
            set { goals = value; }
        }
        public int ItemCount {
            get {
                // IProjectItem
                throw new NotImplementedException();
            }
        }
        public string ItemName {
            get {
                return this.Text;
            }
            set {
                this.Text = value;
                // Raised after the text is set, so handlers read the new name; while a batch is
                // open it is held until EndChange.
                ObjectChangedEvent(this, System.EventArgs.Empty);
            }
        }
        public IProjectItem ParentItem {
            get { return model; }
        }
        public bool Saved {
            get { return saved; }
            set { saved = value; }
        }
        public BindingList<Variation> Variations {
            get { return variations; }
            set {
                variations = value;
                ObjectChangedEvent(this, System.EventArgs.Empty);
            }
        }
        #endregion

        #region Events.
        public event EventHandler ObjectChanged {

            add {
                // The lock keeps concurrent subscribers from losing each other's handlers during
                // the delegate combine.
                lock (this) objectChangedHandler += value;
            }
            remove {
                lock (this) objectChangedHandler -= value;
            }
        }
        public event EventHandler ObjectChanging {

            add {
                lock (this) objectChangingHandler += value;
            }
            remove {
                lock (this) objectChangingHandler -= value;
            }
        }
        #endregion

        public Actor(string name, UseCaseModel model)
            : base() {
            changeArgs = null;
            // The same image index is used for the normal and the selected state.
            ImageIndex = 2;
            objectChanging = false;
            this.model = model;
            saved = false;
            SelectedImageIndex = 2;
            this.Text = name;
            variations = new BindingList<Variation>();
            // Twelve empty variations, so every new actor starts with twelve slots.
            variations.Add(new Variation(String.Empty));
            variations.Add(new Variation(String.Empty));
            variations.Add(new Variation(String.Empty));
            variations.Add(new Variation(String.Empty));
            variations.Add(new Variation(String.Empty));
            variations.Add(new Variation(String.Empty));
            variations.Add(new Variation(String.Empty));
            variations.Add(new Variation(String.Empty));
            variations.Add(new Variation(String.Empty));
            variations.Add(new Variation(String.Empty));
            variations.Add(new Variation(String.Empty));
            variations.Add(new Variation(String.Empty));
        }

        public void Add(IProjectItem item) {
            // ISimpleList
            throw new NotImplementedException();
        }
        /// <summary>
        /// Only the first call of a batch clears held args and raises ObjectChanging; later calls
        /// do nothing, and there is no nesting count, so a single EndChange closes the batch.
        /// </summary>
        public void BeginChange() {
            // IChangeHandler
            if (!objectChanging) {
                objectChanging = true;
                changeArgs = null;
                if (objectChangingHandler != null) objectChangingHandler(this, System.EventArgs.Empty);
            }
        }
        public void Clear() {
            // ISimpleList
            throw new NotImplementedException();
        }

        /// <summary>
        /// Builds a new list holding each variation's Clone() result in order; the list object
        /// itself is separate from this actor's list.
        /// </summary>
        public BindingList<Variation> CloneVariations() {
            BindingList<Variation> newVariations = new BindingList<Variation>();
            for (int x = 0; x < variations.Count; x++) newVariations.Add(variations[x].Clone());
            return newVariations;
        }
        public IProjectItem CreateSubItem(Arguments arguments) {
            // IProjectItem
            throw new NotImplementedException();
        }
        public void EndChange(bool discardEvent) {

            if (objectChanging) {
                // The flag is cleared before raising, so ObjectChangedEvent dispatches the args
                // instead of storing them again.
                objectChanging = false;
                // Only the args of the last change in the batch fire, as one event; with no
                // change, or with discardEvent true, nothing fires.
                if (!discardEvent && changeArgs != null) ObjectChangedEvent(this, changeArgs);
            }
        }
        /// <summary>
        /// Empty when nobody is subscribed to ObjectChanged.
        /// </summary>
        public Delegate[] GetReferences() {
            // IChangeHandler.
            return objectChangedHandler == null ? new Delegate[0] : objectChangedHandler.GetInvocationList();
        }

        public int IndexOf(IProjectItem item) {
            throw new NotImplementedException();
        }
        public int IndexOf(IProjectItem item, int startIndex) {
            throw new NotImplementedException();
        }
        public void Insert(int index, IProjectItem item) {
            throw new NotImplementedException();
        }
        public void InsertRange(int index, IProjectItem[] items) {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Reads the name, goals, description and variations from the actor element handed on.
        /// </summary>
        public bool Load(Arguments arguments) {
            // ISaveable
            XmlElement element = XmlArguments.ElementOf(arguments);
            // Without an element the actor is left unchanged and false is returned.
            if (element == null) return false;
            // Name and variations go through their setters, so change events fire or are held
            // during a batch; goals and description are set on the fields and raise nothing.
            ItemName = element.GetAttribute("name");
            // XmlElement.GetAttribute returns an empty string for a missing attribute, so absent
            // goals or description load as empty.
            goals = element.GetAttribute("goals");
            description = element.GetAttribute("description");
            Variations = XmlArguments.ReadVariations(element);
            saved = true;
            return true;
        }
        public bool Remove(IProjectItem item) {
            throw new NotImplementedException();
        }
        public void RemoveAt(int index) {
            throw new NotImplementedException();
        }
        public void RemoveRange(int index, int length) {
            throw new NotImplementedException();
        }
        public bool Save(Arguments arguments) {
            // ISaveable
            XmlElement element = XmlArguments.ElementOf(arguments);
            if (element == null) return false;
            element.SetAttribute("name", ItemName);
            // Null goals or description are written as empty attributes, so they load back as
            // empty strings rather than null.
            element.SetAttribute("goals", goals ?? String.Empty);
            element.SetAttribute("description", description ?? String.Empty);
            XmlArguments.WriteVariations(element, variations);
            saved = true;
            return true;
        }
        
        public override string ToString() {
            return this.Text;
        }
        #region Private.
        /// <summary>
        /// Determinates whether the object is to be changed to distinguish between normal 
        /// change events and change events that signify the final update to the object state.
        /// </summary>
        private void ObjectChangedEvent(object sender, System.EventArgs eventArgs) {
            // While a batch is open only the latest args are kept, overwriting any earlier ones.
            if (objectChanging) {
                changeArgs = eventArgs;
            } else {
                if (objectChangedHandler != null) objectChangedHandler(sender, eventArgs);
            }
        }
        #endregion
    }
}
