/*
 * Keeps a use case as a tree of template rows hung under section rows, and mirrors that tree in a
 * flat RowCollection in pre-order, which is what indexing, RowCount, IndexOf and FindSection see.
 * Every cached row raises RowAdded and RowRemoved into OnTreeChanged, which resyncs the flat list;
 * the collection's own events are passed on as the document's events. BeginChange and EndChange
 * hold back ObjectChanged, so a batch of changes raises at most one event. Saving writes sections
 * recursively as nested row elements that refer to rows by flat index; loading rebuilds the tree
 * and defers alternative flows until every step exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using Editor.Commands;
using Editor.Document.UseCase;
using Editor.Numbering;
using Editor.Project;
using Editor.Text;
using Editor.Text.UseCase;

namespace Editor.Document
{
    /// <summary>
    /// The document of a use case: a tree of template rows under its sections, listed in pre-order
    /// as the document's rows. Commands, undo and redo go through a CommandManager.
    /// </summary>
    public sealed class UseCaseDocument : IDocument, ICommandManager, IChangeHandler
    {
        /// <summary>
        /// Arguments of the latest ObjectChanged held back while a change is open; null means
        /// nothing changed since BeginChange, and EndChange then raises nothing.
        /// </summary>
        private EventArgs changeArgs;
        private CommandManager commandManager;
        private UseCaseModel model;
        private string name;
        /// <summary>
        /// True between BeginChange and EndChange; while it is set, ObjectChangedEvent stores the
        /// arguments instead of raising ObjectChanged.
        /// </summary>
        private bool objectChanging;
        /// <summary>
        /// Flat pre-order copy of the row tree; indexing, RowCount, IndexOf and FindSection all
        /// read this list, so it must be recached after the tree changes.
        /// </summary>
        private RowCollection rows;
        /// <summary>
        /// Top-level rows, the roots of the tree; every other row hangs under one of them.
        /// </summary>
        private List<TemplateRow> sections;
        private DocumentSelection selection;

        public event EventHandler ObjectChanged;
        public event EventHandler ObjectChanging;
        public event EventHandler RowAdded;
        public event EventHandler RowChanged;
        public event EventHandler RowRemoved;

        /// <summary>
        /// Index into the flat pre-order list; for a new document without description items, 0 is
        /// the Actors section and 1 its Actors row.
        /// </summary>
        public IDocumentRow this[int index]
        {
            get { return this.rows[index]; }
        }

        public bool Changing
        {
            get { return this.objectChanging; }
        }

        public IUndoableCommand LastCommand
        {
            get { return this.commandManager.LastCommand; }
        }

        public UseCaseModel Model
        {
            get { return this.model; }
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public UseCaseProject Project
        {
            // Null when the model's parent item is not a UseCaseProject; the constructor then adds
            // no Attribute sections.
            get { return this.model.ParentItem as UseCaseProject; }
        }

        public IUndoableCommand RedoCommand
        {
            get { return this.commandManager.RedoCommand; }
        }

        public int RowCount
        {
            get { return this.rows.ItemCount; }
        }

        public ISelection Selection
        {
            get { return this.selection; }
        }

        public IUndoableCommand UndoCommand
        {
            get { return this.commandManager.UndoCommand; }
        }

        /// <summary>
        /// Builds the sections of a new use case: Actors with its Actors row, one Attribute section
        /// with an empty Paragraph for each description item of the project, then Main Flow,
        /// Alternative Flows and Subflows.
        /// </summary>
        public UseCaseDocument(string name, UseCaseModel model)
        {
            this.commandManager = new CommandManager();
            this.model = model;
            this.name = name;
            this.rows = new RowCollection();
            this.sections = new List<TemplateRow>();
            this.selection = new DocumentSelection();

            // Hooked before any row is cached, so the inserts RecacheRows makes at the end of the
            // constructor are already passed on as RowAdded.
            this.rows.RowAdded += new EventHandler(OnCollectionRowAdded);
            this.rows.RowChanged += new EventHandler(OnCollectionRowChanged);
            this.rows.RowRemoved += new EventHandler(OnCollectionRowRemoved);
            this.rows.ObjectChanged += new EventHandler(OnCollectionChanged);

            // These rows go into the tree only; no section is hooked to OnTreeChanged yet, so
            // adding them starts no recache.
            AddSection("Actors", ESectionType.Actors).Add(new Actors());
            if (this.Project != null)
            {
                foreach (DescriptionItem item in this.Project.DescriptionItems)
                    AddSection(item.Name, ESectionType.Attribute).Add(new Paragraph());
            }
            AddSection("Main Flow", ESectionType.MainFlow);
            AddSection("Alternative Flows", ESectionType.AlternativeFlow);
            AddSection("Subflows", ESectionType.SubFlow);
            // Fills the flat list from the tree and hooks OnTreeChanged on every row; with no
            // description items it holds five rows: Actors section, Actors row, Main Flow,
            // Alternative Flows and Subflows.
            RecacheRows();
        }

        /// <summary>
        /// Only the first call of a batch takes effect; there is no nesting count, so the first
        /// EndChange after it ends the batch.
        /// </summary>
        public void BeginChange()
        {
            if (!this.objectChanging)
            {
                this.objectChanging = true;
                // Forgets earlier arguments, so EndChange raises only for changes made inside this
                // batch.
                this.changeArgs = null;

                if (this.ObjectChanging != null)
                    this.ObjectChanging(this, EventArgs.Empty);
            }
        }

        public void EndChange(bool discardEvent)
        {
            if (this.objectChanging)
            {
                // Cleared before raising, because otherwise ObjectChangedEvent would store the
                // arguments again instead of raising them.
                this.objectChanging = false;

                // With discardEvent the held change is dropped for good; otherwise any number of
                // changes in the batch raise one event, with the last arguments and the document
                // as sender.
                if (!discardEvent && this.changeArgs != null)
                    ObjectChangedEvent(this, this.changeArgs);
            }
        }

        public bool ExecuteCommand(ICommand command)
        {
            return this.commandManager.ExecuteCommand(command);
        }

        /// <summary>
        /// Returns the row index of the first section of that type, or -1 if there is none.
        /// </summary>
        public int FindSection(ESectionType sectionType)
        {
            // Linear scan of the flat list, so the result can be used with the indexer; with no
            // description items Main Flow is found at 2.
            for (int i = 0; i < this.rows.ItemCount; i++)
            {
                DocumentSection section = this.rows[i] as DocumentSection;
                if (section != null && section.Type == sectionType)
                    return i;
            }
            return -1;
        }

        public Delegate[] GetReferences()
        {
            // Lists the ObjectChanged subscribers, or an empty array when there are none.
            return this.ObjectChanged == null ? new Delegate[0] : this.ObjectChanged.GetInvocationList();
        }

        public int IndexOf(IDocumentRow row)
        {
            return this.rows.IndexOf(row);
        }

        /// <summary>
        /// Brings the flat row list up to date with the row tree: rows that left the tree are taken
        /// out and new rows are put in at their pre-order place, one at a time, so every listener
        /// sees each added row before the list changes again.
        /// </summary>
        public void RecacheRows()
        {
            // The list the cache has to become: each section's enumeration appended in section
            // order.
            List<TemplateRow> treeRows = new List<TemplateRow>();
            foreach (TemplateRow section in this.sections)
                treeRows.AddRange(section);
            // Set for fast membership tests in the removal pass.
            HashSet<TemplateRow> inTree = new HashSet<TemplateRow>(treeRows);

            // Runs backwards so that removing at i does not shift the indexes still to be visited.
            for (int i = this.rows.ItemCount - 1; i >= 0; i--)
            {
                TemplateRow row = this.rows[i] as TemplateRow;
                if (!inTree.Contains(row))
                {
                    // A new delegate for the same method and target compares equal, so this
                    // unhooks the handler added on insert; the dropped row's later adds and
                    // removes no longer recache.
                    row.RowAdded -= new EventHandler(OnTreeChanged);
                    row.RowRemoved -= new EventHandler(OnTreeChanged);
                    this.rows.RemoveAt(i);
                }
            }

            // After removal the remaining cached rows keep their order, and each tree row missing
            // at position i is inserted there. Example: cache S, A, M against tree S, A, F, M
            // skips 0 and 1, inserts F at 2, then finds M at 3.
            for (int i = 0; i < treeRows.Count; i++)
            {
                if (i < this.rows.ItemCount && ReferenceEquals(this.rows[i], treeRows[i]))
                    continue;
                // Only inserted rows are hooked, so a row stays hooked once for as long as it is
                // cached.
                treeRows[i].RowAdded += new EventHandler(OnTreeChanged);
                treeRows[i].RowRemoved += new EventHandler(OnTreeChanged);
                // Each insert raises the collection's RowAdded, which is passed on as the
                // document's RowAdded.
                this.rows.Insert(i, treeRows[i]);
            }
        }

        public void Redo()
        {
            this.commandManager.Redo();
        }

        public void Undo()
        {
            this.commandManager.Undo();
        }

        /// <summary>
        /// Replaces the rows with those of the row elements under parent, as WriteRows wrote them.
        /// The Alternative Flows section is filled last, so that each alternative flow finds the
        /// step it refers to already built. Returns false on a row or glyph it does not know.
        /// </summary>
        internal bool ReadRows(XmlElement parent)
        {
            // Step rows by their id attribute, which WriteRow wrote as the row's flat index, so
            // that alternative flows and step links can find them.
            Dictionary<string, StepRow> steps = new Dictionary<string, StepRow>();
            // Pairs of the Alternative Flows section and one of its child elements, read in the
            // second pass.
            List<KeyValuePair<TemplateRow, XmlElement>> later = new List<KeyValuePair<TemplateRow, XmlElement>>();

            // Must be the same list WriteRows used, because actor references are positions in it.
            List<Actor> actors = this.model.SavedActors();

            // Emptying the tree and recaching removes and unhooks every cached row before reading
            // starts.
            this.sections.Clear();
            RecacheRows();
            foreach (XmlElement element in parent.SelectNodes("row"))
            {
                // First pass: each top-level element becomes a section, and the children of the
                // Alternative Flows section are only collected.
                if (ReadRow(element, null, actors, steps, later) == null)
                    return false;
            }
            foreach (KeyValuePair<TemplateRow, XmlElement> pair in later)
            {
                // Second pass with no deferral list, so every alternative flow and its children
                // are read now, with all steps already known.
                if (ReadRow(pair.Value, pair.Key, actors, steps, null) == null)
                    return false;
            }
            // Nothing is hooked while reading, so the flat list stays empty until this recache; a
            // false return leaves it empty and keeps the sections read so far.
            RecacheRows();
            return true;
        }

        /// <summary>
        /// Writes each section with its rows as nested row elements: the row's kind and row index,
        /// its text and, for a flow, its numbering label and, for an alternative flow, the row
        /// index of its step.
        /// </summary>
        internal void WriteRows(XmlElement parent)
        {
            // Read once and passed down, so every actor reference in one save indexes the same
            // list.
            List<Actor> actors = this.model.SavedActors();
            foreach (TemplateRow section in this.sections)
                WriteRow(parent, section, actors);
        }

        private TemplateRow AddSection(string name, ESectionType sectionType)
        {
            DocumentSection section = new DocumentSection(name, sectionType);
            // Only top-level rows get the document set here; ReadRow does the same for rows read
            // without a parent.
            section.Document = this;
            this.sections.Add(section);
            return section;
        }

        private TemplateRow ReadRow(XmlElement element, TemplateRow parent, List<Actor> actors,
            Dictionary<string, StepRow> steps, List<KeyValuePair<TemplateRow, XmlElement>> later)
        {
            TemplateRow row;
            StepRow step;
            // Empty when absent; only the flow kinds use it, as the label of their numbering.
            string label = element.GetAttribute("label");

            switch (element.GetAttribute("kind"))
            {
                case "DocumentSection":
                    row = new DocumentSection(element.GetAttribute("name"),
                        (ESectionType)Enum.Parse(typeof(ESectionType), element.GetAttribute("type")));
                    break;
                case "Actors":
                    row = new Actors();
                    break;
                case "Paragraph":
                    row = new Paragraph();
                    break;
                case "MainFlow":
                    // The second argument is empty here; the row's Text is set from the element
                    // further down.
                    row = new MainFlow(new DefaultNumbering(label), String.Empty);
                    break;
                case "AlternativeFlow":
                    // Fails unless the referenced step was read already; deferring alternative
                    // flows in ReadRows makes sure steps outside them exist by then.
                    if (!steps.TryGetValue(element.GetAttribute("step"), out step))
                        return null;
                    row = new AlternativeFlow(new DefaultNumbering(label), String.Empty, step);
                    break;
                case "StepRow":
                    step = new StepRow(new DefaultNumbering());
                    // A later element with the same id replaces the earlier entry.
                    steps[element.GetAttribute("id")] = step;
                    row = step;
                    break;
                default:
                    return null;
            }

            // Sections read no text; their name comes from the name attribute instead.
            if (!(row is DocumentSection))
                row.Text = ReadText(element, actors, steps);
            // No parent means a top-level row, which joins the sections and gets the document.
            if (parent == null)
            {
                row.Document = this;
                this.sections.Add(row);
            }
            else
                parent.Add(row);

            DocumentSection section = row as DocumentSection;
            foreach (XmlElement child in element.SelectNodes("row"))
            {
                // Only the first pass defers, because later is not null there, and only the
                // children of an Alternative Flows section; their whole subtrees are read in the
                // second pass.
                if (later != null && section != null && section.Type == ESectionType.AlternativeFlow)
                    later.Add(new KeyValuePair<TemplateRow, XmlElement>(row, child));
                else if (ReadRow(child, row, actors, steps, later) == null)
                    return null;
            }
            // A failure anywhere below returns null up to ReadRows, and rows already added stay in
            // the tree.
            return row;
        }

        /// <summary>
        /// Builds a text from chars, actor, word and step elements; actors are found by their place
        /// among the model's saved actors, words by their place in the dictionary.
        /// </summary>
        private IText ReadText(XmlElement element, List<Actor> actors, Dictionary<string, StepRow> steps)
        {
            List<Glyph> glyphs = new List<Glyph>();
            StepRow step;

            // Only element children count, so whitespace nodes are skipped; nested row elements
            // and unknown names match no branch and are ignored.
            foreach (XmlElement child in element.ChildNodes.OfType<XmlElement>())
            {
                if (child.Name == "chars")
                {
                    short style = short.Parse(child.GetAttribute("style"));
                    // One CharacterGlyph per character, all in the run's style; a missing style
                    // attribute makes short.Parse throw.
                    foreach (char character in child.GetAttribute("text"))
                        glyphs.Add(new CharacterGlyph(character, style));
                }
                else if (child.Name == "actor")
                    glyphs.Add(new ActorGlyph(actors[int.Parse(child.GetAttribute("ref"))],
                        int.Parse(child.GetAttribute("index")), ReadGroup(child)));
                else if (child.Name == "word")
                    glyphs.Add(new DefinitionGlyph(this.Project.DictionaryWords[int.Parse(child.GetAttribute("ref"))],
                        int.Parse(child.GetAttribute("index")), ReadGroup(child)));
                else if (child.Name == "step" && steps.TryGetValue(child.GetAttribute("ref"), out step))
                    glyphs.Add(new StepGlyph(step));
            }
            return new GlyphText(glyphs.ToArray());
        }

        private static EVariationGroup ReadGroup(XmlElement element)
        {
            // Parses the group name written by WriteText; an unknown name throws.
            return (EVariationGroup)Enum.Parse(typeof(EVariationGroup), element.GetAttribute("group"));
        }

        private void WriteRow(XmlElement parent, TemplateRow row, List<Actor> actors)
        {
            XmlElement element = XmlArguments.AddChild(parent, "row");
            // The runtime type name is the kind ReadRow switches on, and only its six cases can be
            // read back.
            element.SetAttribute("kind", row.GetType().Name);
            // The flat index doubles as the id that steps are looked up by, so the cache must
            // match the tree; a row missing from it writes -1.
            element.SetAttribute("id", IndexOf(row).ToString());

            DocumentSection section = row as DocumentSection;
            if (section != null)
            {
                // The section's ToString gives its name, which is read back as the name attribute.
                element.SetAttribute("name", section.ToString());
                element.SetAttribute("type", section.Type.ToString());
            }
            else
                WriteText(element, row.Text, actors);
            // The label lets ReadRow rebuild the flow's numbering.
            if (row is Flow)
                element.SetAttribute("label", ((Flow)row).Numbering.Label);
            if (row is AlternativeFlow)
                element.SetAttribute("step", IndexOf(((AlternativeFlow)row).Step).ToString());

            // Children are written inside this row's element, in order and depth first.
            for (int i = 0; i < row.ItemCount; i++)
                WriteRow(element, row[i], actors);
        }

        /// <summary>
        /// Writes runs of characters of one style as chars elements, and each actor, dictionary
        /// word and step link glyph as an element of its own.
        /// </summary>
        private void WriteText(XmlElement parent, IText text, List<Actor> actors)
        {
            // Current chars element; characters are appended to it while their style stays the
            // same.
            XmlElement chars = null;

            // VirtualLength counts glyphs, not characters: "Clerks is ordered", made of an actor
            // glyph, four characters and a word glyph, has length 6.
            for (int i = 0; i < text.VirtualLength; i++)
            {
                Glyph glyph = text[i];
                XmlElement element = null;

                if (glyph is CharacterGlyph)
                {
                    // A new run starts on the first character or when the style changes;
                    // characters "ab" in style 3 end up as one element with text ab and style 3.
                    if (chars == null || chars.GetAttribute("style") != glyph.Style.ToString())
                    {
                        chars = XmlArguments.AddChild(parent, "chars");
                        chars.SetAttribute("style", glyph.Style.ToString());
                    }
                    chars.SetAttribute("text", chars.GetAttribute("text") + glyph.ToString());
                    continue;
                }
                // Any other glyph ends the run, so characters after it open a new chars element
                // even in the same style.
                chars = null;

                if (glyph is ActorGlyph)
                {
                    element = XmlArguments.AddChild(parent, "actor");
                    element.SetAttribute("ref", actors.IndexOf(((ActorGlyph)glyph).Actor).ToString());
                }
                else if (glyph is DefinitionGlyph)
                {
                    element = XmlArguments.AddChild(parent, "word");
                    element.SetAttribute("ref", this.Project.DictionaryWords.IndexOf(((DefinitionGlyph)glyph).DictionaryWord).ToString());
                }
                else if (glyph is StepGlyph)
                    XmlArguments.AddChild(parent, "step").SetAttribute("ref", IndexOf(((StepGlyph)glyph).Step).ToString());

                // Index and group are written only for actor and word elements, where ReadText
                // reads them back.
                IVariableGlyph variable = glyph as IVariableGlyph;
                if (element != null && variable != null)
                {
                    element.SetAttribute("index", variable.VariationIndex.ToString());
                    element.SetAttribute("group", variable.VariationGroup.ToString());
                }
            }
        }

        private void ObjectChangedEvent(object sender, EventArgs eventArgs)
        {
            // Inside a batch only the latest arguments are kept, each overwriting the one before.
            if (this.objectChanging)
                this.changeArgs = eventArgs;
            else if (this.ObjectChanged != null)
                this.ObjectChanged(sender, eventArgs);
        }

        private void OnCollectionChanged(object sender, EventArgs eventArgs)
        {
            // The collection's change goes through the batching, while the row events below are
            // passed on at once.
            ObjectChangedEvent(sender, eventArgs);
        }

        private void OnCollectionRowAdded(object sender, EventArgs eventArgs)
        {
            // Passed on with the collection as sender, not the document.
            if (this.RowAdded != null)
                this.RowAdded(sender, eventArgs);
        }

        private void OnCollectionRowChanged(object sender, EventArgs eventArgs)
        {
            if (this.RowChanged != null)
                this.RowChanged(sender, eventArgs);
        }

        private void OnCollectionRowRemoved(object sender, EventArgs eventArgs)
        {
            if (this.RowRemoved != null)
                this.RowRemoved(sender, eventArgs);
        }

        /// <summary>
        /// A row was added to or removed from the tree.
        /// </summary>
        private void OnTreeChanged(object sender, EventArgs eventArgs)
        {
            // Every cached row is hooked, so an add or remove anywhere in the tree resyncs the
            // whole flat list.
            RecacheRows();
        }
    }
}
