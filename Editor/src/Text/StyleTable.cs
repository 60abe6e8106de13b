/*
 * Keeps styles keyed by a short index. Indexes below the count of EDefaultStyles values hold
 * built-in styles created at construction, and higher indexes up to 64 hold custom ones. Every
 * style passed through Add or the setter gets OnStyleChanged attached, so an edit to it is relayed
 * as this table's ObjectChanged. Between BeginChange and EndChange those notifications are held
 * back, and at most one is raised when the change ends.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;

namespace Editor.Text
{
	/// <summary>
	/// Represents a collection of styles assigned to a use case...
	/// </summary>
	public sealed class StyleTable : IStyleTable, IChangeHandler
	{
		// fields:
		private EventArgs changeArgs;
		private readonly short defaultStyles;
		private bool objectChanging;
		private Dictionary<short, IStyle> styleTable;

		// constructors:
		public StyleTable()
		{
			this.changeArgs     = null;
			// The number of enum values fixes the boundary used by IsDefault and Clear; custom
			// styles start at this index.
			this.defaultStyles  = Convert.ToInt16(Enum.GetValues(typeof(EDefaultStyles)).Length);
			this.styleTable     = new Dictionary<short, IStyle>();
			this.objectChanging = false;			
			InitializeDefaults();
		}

		// properties:
		public IStyle this[short index]
		{
			get
			{
				// A missing custom index falls through to the lookup below and throws
				// KeyNotFoundException; a missing built-in one, for example after Remove, is
				// re-added as a new plain Style.
				if (!styleTable.ContainsKey(index))
				{
					//Check for a default style...
					//indexers CANNOT return null...
					if (IsDefault(index))
						Add(index, new Style());
				}

				return styleTable[index];
			}
			set
			{
				// The setter needs an existing entry at index; the change handler moves from the
				// old style to the new one so only the stored style reports to the table.
				styleTable[index].ObjectChanged -= new EventHandler(OnStyleChanged);
				styleTable[index] = value;
				styleTable[index].ObjectChanged += new EventHandler(OnStyleChanged);
			}
		}

		public bool Changing
		{
			get { return objectChanging; }
		}
				
		public short DefaultStyles
		{
			get { return defaultStyles; }
		}		
		
		public short MaximumIndex
		{
			// Add, Contains and Clear take indexes up to and including 64.
			get { return 64; }
		}

		// events:
		public event EventHandler ObjectChanged;
		public event EventHandler ObjectChanging;
		
		public void Add(short index, IStyle item)
		{
			// Indexes above 64 are rejected, and a second Add at an index already in use throws
			// from the dictionary.
			if (index > MaximumIndex)
				throw new ArgumentOutOfRangeException("index");

			item.ObjectChanged += new EventHandler(OnStyleChanged);
			styleTable.Add(index, item);
		}
		
		public void BeginChange()
		{
			// A nested BeginChange does nothing, so the first EndChange ends the change.
			if (!objectChanging)
			{
				objectChanging = true;
				changeArgs = null;
                if (ObjectChanging != null)
				    ObjectChanging(this, EventArgs.Empty);
			}
		}

		public void Clear()
		{
			//only clear styles that are not built in...
			for (short x = defaultStyles; x <= MaximumIndex; x++)
			{
				// Only indexes from defaultStyles to 64 are scanned, so built-in styles survive
				// Clear, and each removed style is detached first.
				if (styleTable.ContainsKey(x))
				{
					styleTable[x].ObjectChanged -= new EventHandler(OnStyleChanged);
					styleTable.Remove(x);
				}
			}
		}
		
		public bool Contains(short index)
		{
			if (index > MaximumIndex)
				throw new ArgumentOutOfRangeException("index");
			// Built-in indexes count as present even when absent from the dictionary, because the
			// indexer recreates them on read.
			if (IsDefault(index))
				return true;
			return styleTable.ContainsKey(index);
		}
		
		public void EndChange(bool discardEvent)
		{
			if (objectChanging)
			{
				objectChanging = false;

				// Example: BeginChange, three style edits, then EndChange(false) raises one
				// ObjectChanged; EndChange(true) drops it.
				if (!discardEvent && changeArgs != null)
					ObjectChangedEvent(this, changeArgs);
			}
		}
			
		public Delegate[] GetReferences()
		{
			return ObjectChanged == null ? new Delegate[0] : ObjectChanged.GetInvocationList();
		}
		
		public IEnumerator GetEnumerator()
		{
			return styleTable.Keys.GetEnumerator();
		}

		public bool IsDefault(short index)
		{
			if (index < defaultStyles)
				return true;
			return false;
		}

		public bool Remove(short index)
		{
			// Unlike Add and Contains, an index above 64 returns false instead of throwing.
			if (index > MaximumIndex || !styleTable.ContainsKey(index))
				return false;

			styleTable[index].ObjectChanged -= new EventHandler(OnStyleChanged);
			return styleTable.Remove(index);
		}
		
		// internals:
		private void InitializeDefaults()
		{
			Style defaultStyle = new Style("Normal");
			// Each default is stored under its EDefaultStyles value, so these indexes fall below
			// defaultStyles; Add hooks their changes as it does for custom styles.
			Add((short)EDefaultStyles.Normal, defaultStyle);

			defaultStyle = new Style("Dictionary Word");
			defaultStyle.Bold = true;
			defaultStyle.TextColor = Color.Green;
			Add((short)EDefaultStyles.Definition, defaultStyle);
			
			defaultStyle = new Style("Actor");
			defaultStyle.Bold = true;
			defaultStyle.TextColor = Color.Red;
			Add((short)EDefaultStyles.Actor, defaultStyle);
			
			defaultStyle = new Style("Document Section");
			defaultStyle.Size = 18f;
			defaultStyle.Bold = true;
			defaultStyle.Italic = true;
			Add((short)EDefaultStyles.Section, defaultStyle);
			
			defaultStyle = new Style("Flow Name");
			defaultStyle.Bold = true;
			Add((short)EDefaultStyles.FlowName, defaultStyle);
			
			defaultStyle = new Style("Flow Numbering");
			defaultStyle.Bold = true;
			Add((short)EDefaultStyles.FlowNumbering, defaultStyle);

			defaultStyle = new Style("Flow Link");
			defaultStyle.Underline = true;
			defaultStyle.TextColor = Color.Blue;
			Add((short)EDefaultStyles.FlowLink, defaultStyle);
			
			defaultStyle = new Style("Step Numbering");
			Add((short)EDefaultStyles.StepNumbering, defaultStyle);
			
			defaultStyle = new Style("Step Link");
			defaultStyle.Underline = true;
			defaultStyle.TextColor = Color.Blue;
			Add((short)EDefaultStyles.StepLink, defaultStyle);
		}
				
		private void ObjectChangedEvent(object sender, EventArgs eventArgs)
		{
			// While a change is open only the latest arguments are kept; outside one the event
			// goes out at once with the edited style as sender, whereas EndChange sends the table
			// itself.
			if (objectChanging)
				changeArgs = eventArgs;
			else
			{
                if (ObjectChanged != null)
				    ObjectChanged(sender, eventArgs);
			}
		}

		private void OnStyleChanged(object sender, EventArgs eventArgs)
		{
			ObjectChangedEvent(sender, EventArgs.Empty);
		}
	}
}
