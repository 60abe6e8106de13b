/*
 * Describes a text style made of a font family, a size, bold, italic, strikeout and underline
 * flags, and text and back colors. It builds the matching GDI+ Font lazily and measures ascent,
 * descent and height through GDI text metrics for a given view. Each visual setter clears the
 * cached font and metrics, then raises ObjectChanged, or holds it while a BeginChange/EndChange
 * batch is open. Equals compares the visual properties but not the name, and Clone copies them
 * into a new Style.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using Editor.View;
using Editor.Drawing;

namespace Editor.Text
{
    public sealed class Style : IStyle, ICloneable<IStyle>, IEquatable<IStyle>, IChangeHandler {

        #region Constructors.
        public Style() {
            // -1 marks a metric that has not been measured; ResetFont sets it back after every
            // change.
            ascent = -1;
            backColor = Color.White;
            bold = false;
            changeArgs = null;
            descent = -1;
            font = null;
            fontFamily = FontFamily.GenericSerif;
            height = -1;
            italic = false;
            name = "Generic Style";
            objectChanging = false;
            // The size is in pixels, because CreateFont builds the font with GraphicsUnit.Pixel.
            size = 16f;
            strikeout = false;
            textColor = Color.Black;
            underline = false;
        }
        public Style(string name) {
            ascent = -1;
            backColor = Color.White;
            bold = false;
            changeArgs = null;
            descent = -1;
            font = null;
            fontFamily = FontFamily.GenericSerif;
            height = -1;
            italic = false;
            this.name = name;
            objectChanging = false;
            size = 16f;
            strikeout = false;
            textColor = Color.Black;
            underline = false;
        }
        public Style(string name, string fontFamily, float fontSize) {
            ascent = -1;
            backColor = Color.White;
            bold = false;
            changeArgs = null;
            descent = -1;
            font = null;
            // Builds the family from its name; the FontFamily constructor throws ArgumentException
            // for a name it cannot find.
            this.fontFamily = new FontFamily(fontFamily);
            height = -1;
            italic = false;
            this.name = name;
            objectChanging = false;
            size = fontSize;
            strikeout = false;
            textColor = Color.Black;
            underline = false;
        }
        #endregion

        private int ascent;
        private Color backColor;
        private bool bold;
        private EventArgs changeArgs;
        private int descent;
        /// <summary>
        /// Cached font, built on first use and set back to null by every visual change.
        /// </summary>
        private Font font;
        private FontFamily fontFamily;
        private int height;
        private bool italic;
        private string name;
        private bool objectChanging;
        private float size;
        private bool strikeout;
        private Color textColor;
        private bool underline;
        private EventHandler objectChangedHandler;
        private EventHandler objectChangingHandler;

        #region Accessors.
        public Color BackColor {
            get { return backColor; }
            set { backColor = value; ObjectChangedEvent(this, System.EventArgs.Empty); }
        }
        public bool Bold {
            get { return bold; }
            set { bold = value; ObjectChangedEvent(this, System.EventArgs.Empty); }
        }
        public bool Changing {
            get { return objectChanging; }
        }
        public Font Font {
            get {
                if (font == null) {
                    font = CreateFont();
                }
                return font;
            }
        }
        public FontFamily FontFamily {
            get { return fontFamily; }
            set { fontFamily = value; ObjectChangedEvent(this, System.EventArgs.Empty); }
        }
        public bool Italic {
            get { return italic; }
            set { italic = value; ObjectChangedEvent(this, System.EventArgs.Empty); }
        }
        public string Name {
            get { return name; }
            // Renaming neither resets the font nor raises ObjectChanged, and Equals ignores the
            // name.
            set { name = value; }
        }
        public float Size {
            get { return size; }
            set { size = value; ObjectChangedEvent(this, System.EventArgs.Empty); }
        }
        public bool Strikeout {
            get { return strikeout; }
            set { strikeout = value; ObjectChangedEvent(this, System.EventArgs.Empty); }
        }
        public Color TextColor {
            get { return textColor; }
            set { textColor = value; ObjectChangedEvent(this, System.EventArgs.Empty); }
        }
        public bool Underline {
            get { return underline; }
            set { underline = value; ObjectChangedEvent(this, System.EventArgs.Empty); }
        }
        #endregion

        #region Events.
        public event EventHandler ObjectChanged {
            add { lock (this) objectChangedHandler += value; }
            remove { lock (this) objectChangedHandler -= value; }
        }
        public event EventHandler ObjectChanging {
            add { lock (this) objectChangingHandler += value; }
            remove { lock (this) objectChangingHandler -= value; }
        }
        #endregion

        #region IStyle Members
        public IStyle Clone() {
            // The new style gets its family from this family's name; each setter below raises
            // ObjectChanged on the copy, which has no subscribers yet.
            Style newStyle = new Style(name, fontFamily.Name, size);
            newStyle.BackColor = backColor;
            newStyle.Bold = bold;
            newStyle.Italic = italic;
            newStyle.Strikeout = strikeout;
            newStyle.TextColor = textColor;
            newStyle.Underline = underline;
            return newStyle;
        }
        public bool Equals(IStyle other) {
            // Any other value than this one is dereferenced, so a null other throws
            // NullReferenceException.
            if (object.ReferenceEquals(this, other)) return true;
            if (backColor != other.BackColor) return false;
            if (bold != other.Bold) return false;
            // Family names are compared with String.Compare, which is case-sensitive and uses the
            // current culture.
            if (String.Compare(fontFamily.Name, other.FontFamily.Name) != 0) return false;
            if (italic != other.Italic) return false;
            // Sizes are compared exactly as floats, so 16f and 16.0001f count as different.
            if (size != other.Size) return false;
            if (strikeout != other.Strikeout) return false;
            if (textColor != other.TextColor) return false;
            if (underline != other.Underline) return false;
            return true;
        }
        public void BeginChange() {
            if (!objectChanging) {
                objectChanging = true;
                changeArgs = null;
                if (objectChangingHandler != null) objectChangingHandler(this, System.EventArgs.Empty);
            }
        }

        private Font CreateFont() {
            FontStyle style = FontStyle.Regular;
            // Each set flag is OR-ed in; bold and underline together give Bold | Underline.
            if (bold) style |= FontStyle.Bold;
            if (italic) style |= FontStyle.Italic;
            if (strikeout) style |= FontStyle.Strikeout;
            if (underline) style |= FontStyle.Underline;
            return new Font(fontFamily.Name, size, style, GraphicsUnit.Pixel);
        }

        public void EndChange(bool discardEvent) {
            if (objectChanging) {
                objectChanging = false;
                // As in BeginChange, there is no nesting count: the first EndChange closes the
                // batch and raises only the last held args.
                if (!discardEvent && changeArgs != null) ObjectChangedEvent(this, changeArgs);
            }
        }
        public Delegate[] GetReferences() {
            return objectChangedHandler == null ? new Delegate[0] : objectChangedHandler.GetInvocationList();
        }
        public int GetAscent(IView view) {
            // CalculateMetrics runs on every call, not only when the metric is -1, so each call
            // measures again against the view passed in.
            if (ascent == -1 && font == null) font = CreateFont();
            CalculateMetrics(view);
            return ascent;
        }
        public int GetDescent(IView view) {
            if (descent == -1 && font == null) font = CreateFont();
            CalculateMetrics(view);
            return descent;
        }
        public int GetHeight(IView view) {
            if (height == -1 && font == null) font = CreateFont();
            CalculateMetrics(view);
            return height;
        }
        #endregion

        #region Private.
        /// <summary>
        /// Calculates the metrics for this object, based on a view.
        /// </summary>
        private void CalculateMetrics(IView view) {
            // The metrics depend on view.Graphics, so the stored values reflect whichever view was
            // measured last.
            TextMetrics metrics = Gdi.GetTextMetrics(view.Graphics, Font);
            ascent = metrics.tmAscent;
            descent = metrics.tmDescent;
            height = metrics.tmHeight;
        }
        /// <summary>
        /// Determinates whether the object is to be changed to distinguish between normal 
        /// change events and change events that signify the final update to the object state.
        /// </summary>
        private void ObjectChangedEvent(object sender, System.EventArgs eventArgs) {
            // The reset comes first, so the cached font and metrics never describe older property
            // values, even while the event is held.
            ResetFont();
            if (objectChanging) {
                changeArgs = eventArgs;
            } else {
                if (objectChangedHandler != null) objectChangedHandler(sender, eventArgs);
            }
        }
        /// <summary>
        /// Resets the font and all of its metrics.
        /// </summary>
        private void ResetFont() {
            ascent = -1;
            descent = -1;
            height = -1;
            font = null;
        }
        #endregion
    }
}
