using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Editor.Collections;
using Editor.Text;

namespace Editor.Project {
    /// <summary>Represents a use case project that holds the use case models.</summary>
    public sealed class UseCaseProject : TreeNode, IProjectItem, ISimpleList<IProjectItem>, IChangeHandler, ISaveable {
        #region Fields
        /// <summary>The modified EventArgs for the current pending change, or null if the object
        /// is not changing.</summary>
        private EventArgs changeArgs;

        /// <summary>The description of the use case project.</summary>
        private String description;

        /// <summary>The file the project was opened from, or null.</summary>
        private String fileName;

        /// <summary>The BindingList of DescriptionItems.</summary>
        private System.ComponentModel.BindingList<DescriptionItem> descriptionItems;

        /// <summary>The BindingList of DictionaryWords that has been added to this project.</summary>
        private System.ComponentModel.BindingList<DictionaryWord> dictionaryWords;

        /// <summary>A bool[] representing the list of available model properties.</summary>
        private bool[] modelProperties;

        /// <summary>Specified if the object is changing.</summary>
        private bool objectChanging;

        /// <summary>Stores if the project has been saved or not.</summary>
        private bool saved;

        /// <summary>The BindingList of SpecialSteps.</summary>
        private System.ComponentModel.BindingList<SpecialStep> specialSteps;

        /// <summary>An IStyleTable used to store the styles in the project.</summary>
        private IStyleTable styleTable;
        #endregion // Fields

        #region Constructors
        /// <summary>Initializes a new instance of the UseCaseProject class with the specified name.</summary>
        /// <param name="name">The name the new UseCaseProject will have.</param> 
        public UseCaseProject(String name) : base() {
            // No change is pending until BeginChange is called, so ObjectChangedEvent raises
            // straight away.
            changeArgs = null;
            description = String.Empty;
            descriptionItems = new System.ComponentModel.BindingList<DescriptionItem>();
            dictionaryWords = new System.ComponentModel.BindingList<DictionaryWord>();
            this.ImageIndex = 0;
            // Fixed at 20 entries; the ModelProperties setter can replace the array with one of
            // any length.
            modelProperties = new bool[20];
            objectChanging = false;
            saved = false;
            this.SelectedImageIndex = this.ImageIndex;
            specialSteps = new System.ComponentModel.BindingList<SpecialStep>();
            styleTable = new StyleTable();
            this.Text = name;

            // Any edit to the dictionary list marks the project unsaved and raises ObjectChanged,
            // so the dictionary needs no separate save tracking.
            dictionaryWords.ListChanged += new System.ComponentModel.ListChangedEventHandler(OnDictionaryChanged);
        }
        #endregion // Constructors

        #region Properties
        /// <summary>Gets the ISimpleList that represent the children folders and models
        /// it contains.</summary>
        /// <param name="index">The index of the item to be set or retrieved.</param>
        /// <returns>The project item at specified index.</returns>
        public IProjectItem this[int index] {
            // Yields null when a child node is not an IProjectItem, rather than throwing.
            get { return this.Nodes[index] as IProjectItem; }
        }

        /// <summary>Gets if the item is composite, in that it also implements the
        /// ISimpleList interface.</summary>
        /// <value>Gets if the item is composite.</value>
        public Boolean Composite {
            get { return true; }
        }

        /// <summary>Gets if the object is currently changing.</summary>
        /// <value>True if the object is currently changing, false otherwise.</value>
        public Boolean Changing {
            get { return objectChanging; }
        }

        /// <summary>Gets or sets the description of the project.</summary>
        /// <value>The description of the project.</value>
        public String Description {
            get { return description; }
            set { description = value; }
        }

        /// <summary>Gets the description items that represents this project.</summary>
        /// <value>The description items that represents this project.</value>
        public System.ComponentModel.BindingList<DescriptionItem> DescriptionItems {
            get { return descriptionItems; }
        }

        /// <summary>Gets the DictionaryWords stored in this project.</summary>
        /// <value>The DictionaryWords stored in this project.</value>
        public System.ComponentModel.BindingList<DictionaryWord> DictionaryWords {
            get { return dictionaryWords; }
        }

        /// <summary>Gets the number of items stored in the container.</summary>
        /// <value>The count of item stored in the container.</value>
        public int ItemCount {
            get { return this.Nodes.Count; }
        }

        /// <summary>Gets or sets the name of the item.</summary>
        /// <value>The name of the item.</value>
        public String ItemName {
            get { return this.Text; }
            // Renaming does not reposition the node, so the alphabetical order kept by Insert can
            // break after a rename.
            set {
                this.Text = value;
                ObjectChangedEvent(this, EventArgs.Empty);
            }
        }

        /// <summary>Gets or sets the model properties for the project.</summary>
        /// <value>The model properties for the project.</value>
        public bool[] ModelProperties {
            get { return modelProperties; }
            // The array is stored by reference, so later edits to its elements raise no event.
            set {
                modelProperties = value;
                ObjectChangedEvent(this, EventArgs.Empty);
            }
        }

        /// <summary>Gets the parent item where the item resides.</summary>
        /// <value>The parent item.</value>
        public IProjectItem ParentItem {
            get { return null; }
        }

        /// <summary>Gets or sets if the project is saved.</summary>
        /// <value>True if the project is saved, false otherwise.</value>
        public Boolean Saved {
            get { return saved; }
            set { this.saved = value; }
        }

        /// <summary>Gets the SpecialSteps stored in this project.</summary>
        /// <value>The SpecialSteps stored in this project.</value>
        public System.ComponentModel.BindingList<SpecialStep> SpecialSteps {
            get { return specialSteps; }
        }

        /// <summary>Gets the IStyleTable that stores the styles in this project.</summary>
        /// <value>The IStyleTable that stores the styles in this project.</value>
        public IStyleTable StyleTable {
            get { return styleTable; }
        }
        #endregion // Properties

        #region Methods
        /// <summary>Appends an ISimpleList to the ISimpleList.</summary>
        /// <param name="item">The IProjectItem to be added to the list.</param>
        public void Add(IProjectItem item) {
            this.Insert(this.Nodes.Count, item);
        }

        /// <summary>Puts the object to be changing state.</summary>
        public void BeginChange() {
            // Nested BeginChange calls are not counted, so the first EndChange ends the change
            // state.
            if (!objectChanging) {
                objectChanging = true;
                // Clears any arguments left from an earlier change so that only edits made inside
                // this change are raised at EndChange.
                changeArgs = null;

                if (ObjectChanging != null) ObjectChanging(this, EventArgs.Empty);
            }
        }

        /// <summary>Clears all of the items in the container.</summary>
        public void Clear() {
            // Children removed here are unhooked from OnProjectItemChanged, as in Remove and
            // RemoveAt.
            foreach (TreeNode treeNode in this.Nodes) {
                IProjectItem projectItem = treeNode as IProjectItem;

                if (projectItem != null) projectItem.ObjectChanged -= new EventHandler(OnProjectItemChanged);
            }
            this.Nodes.Clear();
            ObjectChangedEvent(this, EventArgs.Empty);
        }

        /// <summary>Factory method that creates a new IProjectItem that is added
        /// to the project.</summary>
        /// <param name="arguments">The arguments used to build the new item with (name, etc...).</param>
        /// <returns>The IProjectItem that has been created.</returns>
        public IProjectItem CreateSubItem(Arguments arguments) {
            // Only UseCaseModelArguments build an item; any other arguments, or null, return null
            // and leave the project unchanged.
            if (arguments is UseCaseModelArguments) {
                UseCaseModel model = new UseCaseModel((arguments as UseCaseModelArguments).Name, this);
                this.Add(model);
                return model;
            }
            else {
                return null;
            }
        }

        /// <summary>Puts the object in the non-changing state.</summary>
        /// <param name="discardEvent">Determines if the pending event should be discarded.</param>
        public void EndChange(bool discardEvent) {
            if (objectChanging) {
                objectChanging = false;

                // Only the last pending arguments are raised, and only when at least one change
                // happened while changing.
                if (!discardEvent && changeArgs != null) ObjectChangedEvent(this, changeArgs);
            }
        }

        /// <summary>Gets the references of the methods that will be called when the
        /// item changes.</summary>
        /// <value>The references of the methods that will be called when the item changes.</value>
        public System.Delegate[] GetReferences() {
            return ObjectChanged == null ? new System.Delegate[0] : ObjectChanged.GetInvocationList();
        }

        /// <summary>Determines the index of a specific item in the IList.</summary>
        /// <param name="item">The object to locate in the IList.</param>
        /// <returns>The index of the specified item if found, otherwise -1.</returns>
        public int IndexOf(IProjectItem item) {
            TreeNode treeNode = item as TreeNode;

            if (treeNode == null) return -1;

            return this.Nodes.IndexOf(treeNode);
        }

        /// <summary>Determines the index of a specific item in the IList starting at a particular index.</summary>
        /// <param name="item">The object to locate in the IList.</param>
        /// <param name="startIndex">The index to start the look-up from.</param>
        /// <returns>The index of the specified item if found, otherwise -1.</returns>
        public int IndexOf(IProjectItem item, int startIndex) {
            // Compares references only, unlike the one-argument IndexOf, and a negative startIndex
            // throws.
            for (int i = startIndex; i < this.Nodes.Count; ++i) {
                if (Object.ReferenceEquals(item, this.Nodes[i])) return i;
            }

            return -1;
        }

        /// <summary>Inserts an item to the IList at the specified index.</summary>
        /// <param name="index">The zero-based index to insert the item at.</param>
        /// <param name="item">The item to be inserted into the list.</param>
        public void Insert(int index, IProjectItem item) {
            TreeNode treeNode = item as TreeNode;
            if (treeNode == null) return;

            // Only UseCaseModel items are accepted; anything else is dropped without an error, and
            // the index argument is ignored.
            if (item is UseCaseModel) {
                item.ObjectChanged += new EventHandler(OnProjectItemChanged);

                // Keeps the models sorted by name with ordinal-culture String.Compare. With
                // children "Alpha" and "Gamma", "Beta" goes to index 1, and equal names go after
                // the existing ones.
                for (int i = 0; i < this.Nodes.Count; ++i) {
                    if (String.Compare(item.ItemName, this.Nodes[i].Text) < 0) {
                        this.Nodes.Insert(i, treeNode);

                        ObjectChangedEvent(this, EventArgs.Empty);

                        return;
                    }
                }

                this.Nodes.Insert(this.Nodes.Count, treeNode);

                ObjectChangedEvent(this, EventArgs.Empty);
            }
        }

        /// <summary>Inserts items into the IList; like Insert, each is placed by its name.</summary>
        /// <param name="index">The zero-based index to insert the items at.</param>
        /// <param name="items">The items to be inserted into the list.</param>
        public void InsertRange(int index, IProjectItem[] items) {
            for (int i = 0; i < items.Length; ++i) this.Insert(index + i, items[i]);
        }

        /// <summary>Loads the project from the file of XmlArguments, as Save wrote it.</summary>
        /// <param name="arguments">Where to load the project from.</param>
        /// <returns>True if the project was loaded, false otherwise.</returns>
        public bool Load(Arguments arguments) {
            XmlArguments xmlArguments = arguments as XmlArguments;
            if (xmlArguments == null || xmlArguments.FileName == null) return false;

            try {
                XmlDocument document = new XmlDocument();
                document.Load(xmlArguments.FileName);
                XmlElement root = document.DocumentElement;
                if (root.Name != "project") return false;

                this.ItemName = root.GetAttribute("name");
                description = root.GetAttribute("description");
                string properties = root.GetAttribute("modelProperties");
                for (int i = 0; i < modelProperties.Length && i < properties.Length; ++i) modelProperties[i] = properties[i] == '1';

                foreach (XmlElement element in root.ChildNodes.OfType<XmlElement>()) {
                    if (element.Name == "descriptionItem") descriptionItems.Add(new DescriptionItem(element.GetAttribute("name")));
                    else if (element.Name == "specialStep") specialSteps.Add(new SpecialStep(element.GetAttribute("name")));
                    else if (element.Name == "word") {
                        DictionaryWord word = new DictionaryWord(element.GetAttribute("name"), element.GetAttribute("definition"));
                        word.Variations = XmlArguments.ReadVariations(element);
                        dictionaryWords.Add(word);
                    }
                    else if (element.Name == "style") LoadStyle(element);
                    else if (element.Name == "model") {
                        if (!CreateSubItem(new UseCaseModelArguments(element.GetAttribute("name"))).Load(new XmlArguments(element))) return false;
                    }
                    else return false;
                }
            }
            catch (Exception exception) when (exception is XmlException || exception is IOException || exception is UnauthorizedAccessException ||
                                              exception is FormatException || exception is OverflowException || exception is ArgumentException) {
                return false;
            }

            fileName = xmlArguments.FileName;
            saved = true;
            return true;
        }

        /// <summary>Removes the item from the IList.</summary>
        /// <param name="item">The item to be removed from the list.</param>
        /// <returns>True if the item was successfully removed, false otherwise.</returns>
        public bool Remove(IProjectItem item) {
            TreeNode treeNode = item as TreeNode;

            // An item that is not a child is not removed.
            if (treeNode == null || !this.Nodes.Contains(treeNode)) return false;

            // Removing a handler that was never added does nothing, so items that are not models
            // can pass through here.
            item.ObjectChanged -= new EventHandler(OnProjectItemChanged);
            this.Nodes.Remove(treeNode);

            ObjectChangedEvent(this, EventArgs.Empty);

            return true;
        }

        /// <summary>Removes the item at the specified index.</summary>
        /// <param name="index">The zero-based index of the item to remove.</param>
        public void RemoveAt(int index) {
            IProjectItem projectItem = this.Nodes[index] as IProjectItem;

            if (projectItem != null) projectItem.ObjectChanged -= new EventHandler(OnProjectItemChanged);

            this.Nodes.RemoveAt(index);

            ObjectChangedEvent(this, EventArgs.Empty);
        }

        /// <summary>Removes a range of items at the specified index.</summary>
        /// <param name="index">The zero-based index of the first item to remove.</param>
        /// <param name="length">The number of items to remove.</param>
        public void RemoveRange(int index, int length) {
            for (int i = 0; i < length; ++i) this.RemoveAt(index);
        }

        /// <summary>Saves the whole project to one XML file: the file of XmlArguments, else the
        /// file the project was opened from, else "name.xml" in the working folder.</summary>
        /// <param name="arguments">Where to save the project to.</param>
        /// <returns>True if the project was saved, false otherwise.</returns>
        public bool Save(Arguments arguments) {
            XmlArguments xmlArguments = arguments as XmlArguments;
            String target = xmlArguments != null && xmlArguments.FileName != null ? xmlArguments.FileName : fileName;
            if (target == null) target = this.ItemName + ".xml";

            XmlDocument document = new XmlDocument();
            XmlElement root = (XmlElement)document.AppendChild(document.CreateElement("project"));
            root.SetAttribute("name", this.ItemName);
            root.SetAttribute("description", description);
            StringBuilder properties = new StringBuilder();
            foreach (bool property in modelProperties) properties.Append(property ? '1' : '0');
            root.SetAttribute("modelProperties", properties.ToString());

            foreach (DescriptionItem item in descriptionItems) XmlArguments.AddChild(root, "descriptionItem").SetAttribute("name", item.Name);
            foreach (SpecialStep step in specialSteps) XmlArguments.AddChild(root, "specialStep").SetAttribute("name", step.Name);
            foreach (DictionaryWord word in dictionaryWords) {
                XmlElement element = XmlArguments.AddChild(root, "word");
                element.SetAttribute("name", word.Name);
                element.SetAttribute("definition", word.Definition);
                XmlArguments.WriteVariations(element, word.Variations);
            }
            foreach (short index in styleTable) SaveStyle(XmlArguments.AddChild(root, "style"), index);
            foreach (TreeNode node in this.Nodes) {
                IProjectItem item = node as IProjectItem;
                if (item != null && !item.Save(new XmlArguments(XmlArguments.AddChild(root, "model")))) return false;
            }

            try {
                document.Save(target);
            }
            catch (Exception exception) when (exception is IOException || exception is UnauthorizedAccessException ||
                                              exception is ArgumentException || exception is NotSupportedException) {
                return false;
            }

            saved = true;
            return true;
        }

        /// <summary>Puts the style of a style element into the table: a default style is edited
        /// in place, a custom one is added at its index.</summary>
        /// <param name="element">The style element.</param>
        private void LoadStyle(XmlElement element) {
            short index = short.Parse(element.GetAttribute("index"));
            IStyle style = styleTable.IsDefault(index) ? styleTable[index] : new Style();
            style.Name = element.GetAttribute("name");
            style.FontFamily = new FontFamily(element.GetAttribute("font"));
            style.Size = float.Parse(element.GetAttribute("size"), CultureInfo.InvariantCulture);
            style.Bold = element.GetAttribute("bold") == "1";
            style.Italic = element.GetAttribute("italic") == "1";
            style.Strikeout = element.GetAttribute("strikeout") == "1";
            style.Underline = element.GetAttribute("underline") == "1";
            style.TextColor = Color.FromArgb(int.Parse(element.GetAttribute("textColor")));
            style.BackColor = Color.FromArgb(int.Parse(element.GetAttribute("backColor")));
            if (!styleTable.IsDefault(index)) styleTable.Add(index, style);
        }

        /// <summary>Writes the style at index into a style element.</summary>
        /// <param name="element">The style element.</param>
        /// <param name="index">The index of the style in the table.</param>
        private void SaveStyle(XmlElement element, short index) {
            IStyle style = styleTable[index];
            element.SetAttribute("index", index.ToString());
            element.SetAttribute("name", style.Name);
            element.SetAttribute("font", style.FontFamily.Name);
            element.SetAttribute("size", style.Size.ToString(CultureInfo.InvariantCulture));
            element.SetAttribute("bold", style.Bold ? "1" : "0");
            element.SetAttribute("italic", style.Italic ? "1" : "0");
            element.SetAttribute("strikeout", style.Strikeout ? "1" : "0");
            element.SetAttribute("underline", style.Underline ? "1" : "0");
            element.SetAttribute("textColor", style.TextColor.ToArgb().ToString());
            element.SetAttribute("backColor", style.BackColor.ToArgb().ToString());
        }
        #endregion // Methods

        #region Events
        /// <summary>Event that's supposed to fire when the object has changed.</summary>
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event EventHandler ObjectChanged;

        /// <summary>Event that's supposed to fire when the state of the object is
        /// changing.</summary>
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event EventHandler ObjectChanging;
        #endregion // Events

        #region Event Handlers
        /// <summary>Raises the ObjectChanged event, or keeps its arguments pending while
        /// the object is changing.</summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="eventArgs">The arguments with the event.</param>
        private void ObjectChangedEvent(object sender, EventArgs eventArgs) {
            if (objectChanging) {
                changeArgs = eventArgs;

                return;
            }

            // Every change is forwarded with this project as the sender, including changes coming
            // from child models.
            if (ObjectChanged != null) ObjectChanged(sender, eventArgs);
        }

        /// <summary>Handles the change event of the dictionary.</summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="eventArgs">The arguments with the event.</param>
        /// <remarks>In addition to raising the event, this method also marks the
        /// project as being not saved.</remarks>
        private void OnDictionaryChanged(object sender, System.ComponentModel.ListChangedEventArgs eventArgs) {
            this.saved = false;

            ObjectChangedEvent(this, EventArgs.Empty);
        }

        /// <summary>
        /// A change in a child model marks the whole project unsaved and bubbles up as a project
        /// change.
        /// </summary>
        private void OnProjectItemChanged(object sender, EventArgs eventArgs) {
            saved = false;

            ObjectChangedEvent(this, EventArgs.Empty);
        }
        #endregion // Event Handlers
    }
}
