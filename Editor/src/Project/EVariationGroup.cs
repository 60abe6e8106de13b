namespace Editor.Project
{
        /// <summary>
        /// Variation groups for IVariableGlyph, with int values 0 to 3.
        /// </summary>
        public enum EVariationGroup : int
        {
                Lowercase,
                Normal,
                Uppercase,
                None
        }
}
