/*
 * Glyph with a variation that can be set by group and index, either through the two properties or
 * in one ChangeVariation call, and that is change-aware.
 */
using Editor.Project;
using Editor.View;

namespace Editor.Text
{
        public interface IVariableGlyph
                : IChangeHandler
        {
                #region Properties
                EVariationGroup VariationGroup
                {
                        get;
                        set;
                }

                int VariationIndex
                {
                        get;
                        set;
                }
                #endregion

                #region Methods
                void ChangeVariation( int index, EVariationGroup group );
                #endregion
        }
}
