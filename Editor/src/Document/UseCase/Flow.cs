/*
 * Abstract base for use-case flow rows: editable and removable but not formattable, with text that
 * starts as the flow name in style 5 and a numbering attached. Changes of the numbering object are
 * forwarded both as NumberingChanged and as the row's own change event, so anything watching the
 * row hears about number changes. Subclasses decide how the number is written through
 * CurrentNumber and LongestNumber.
 */
using System;

using Editor.Numbering;
using Editor.Text;

namespace Editor.Document.UseCase
{
    public abstract class Flow : TemplateRow, INumbered
    {
        protected string name;
        protected INumbering numbering;

        public override bool Editable
        {
            get { return true; }
        }

        public bool EqualNumberIndent
        {
            get { return false; }
        }

        public override bool Formattable
        {
            get { return false; }
        }

        public bool LevelChanging
        {
            get { return false; }
        }

        public override bool Removable
        {
            get { return true; }
        }

        public INumbering Numbering
        {
            get { return this.numbering; }
        }

        public short NumberingStyle
        {
            get { return 6; }
        }

        public abstract string CurrentNumber
        {
            get;
        }

        public abstract string LongestNumber
        {
            get;
        }

        public event EventHandler NumberingChanged;

        public Flow(INumbering numbering, string name)
        {
            this.name = name;
            this.numbering = numbering;
            // The numbering keeps a reference to this row through this handler.
            numbering.ObjectChanged += this.OnNumberingChanged;

            // text comes from the TemplateRow base; the whole name is restyled after insertion, so
            // the style picked at the insert position does not matter.
            this.text.InsertString(0, name);
            this.text.ChangeStyle(0, name.Length, 5);
        }

        public override TemplateRow CreateNewRow()
        {
            return null;
        }

        public override string ToString()
        {
            return this.CurrentNumber + " " + this.text.ToString();
        }

        protected void NumberingChangedEvent(object sender, EventArgs eventArgs)
        {
            this.OnNumberingChanged(sender, eventArgs);
        }

        /// <summary>
        /// NumberingChanged listeners hear first, then the row's general change event, both with
        /// the numbering's sender and arguments.
        /// </summary>
        private void OnNumberingChanged(object sender, EventArgs eventArgs)
        {
            if (this.NumberingChanged != null)
                this.NumberingChanged(sender, eventArgs);

            this.ObjectChangedEvent(sender, eventArgs);
        }

    }
}
