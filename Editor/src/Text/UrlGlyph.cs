/*
 * Glyph standing for a URL: it spans as many characters as the URL string, carries the Url style,
 * and allows neither style changes nor style copying, so text typed next to it does not take its
 * style. Setting Url to a different string raises ObjectChanged, which a containing GlyphText uses
 * to recount its characters; an equal value raises nothing. BeginChange and EndChange do nothing,
 * so changes are never batched.
 */
using System;

namespace Editor.Text
{
    public sealed class UrlGlyph : Glyph, IChangeHandler
    {
        string url;

        public event EventHandler ObjectChanged;
        public event EventHandler ObjectChanging;

        public bool Changing
        {
            get { return false; }
        }

        public override int CharacterLength
        {
            get { return this.url.Length; }
        }

        public override bool StyleChanging
        {
            get { return false; }
        }

        public override bool StyleCopying
        {
            get { return false; }
        }

        public override EGlyphType Type
        {
            get { return EGlyphType.Url; }
        }

        public string Url
        {
            get { return this.url; }
            set
            {
                if (String.Equals(this.url, value) == false)
                {
                    this.url = value;

                    if (this.ObjectChanged != null)
                        this.ObjectChanged(this, EventArgs.Empty);
                }
            }
        }

        public UrlGlyph(string url)
        {
            this.url = url;
            // Set on the field directly, since the Style setter ignores values while StyleChanging
            // is false.
            this.style = (short)EDefaultStyles.Url;
        }

        public void BeginChange()
        {
        }

        public override Glyph Clone()
        {
            return new UrlGlyph(this.url);
        }

        public void EndChange(bool discardEvent)
        {
        }

        /// <summary>
        /// Empty when no handler is attached.
        /// </summary>
        public Delegate[] GetReferences()
        {
            return this.ObjectChanged == null ? new Delegate[0] : this.ObjectChanged.GetInvocationList();
        }

        public override char GetCharAt(int index)
        {
            return this.url[index];
        }
    }
}
