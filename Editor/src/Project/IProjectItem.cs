/*
 * Project tree node: as an ISimpleList of IProjectItem it holds children, ParentItem points
 * upward, and Composite is a read-only flag. Items are named, saveable and change-aware, and
 * CreateSubItem returns an IProjectItem built from Arguments.
 */
using Editor.Collections;

namespace Editor.Project
{
        public interface IProjectItem
                : ISimpleList<IProjectItem>, IChangeHandler, ISaveable
        {
                #region Properties
                bool Composite
                {
                        get;
                }

                string ItemName
                {
                        get;
                        set;
                }

                IProjectItem ParentItem
                {
                        get;
                }
                #endregion

                #region Methods
                IProjectItem CreateSubItem( Arguments arguments );
                #endregion
        }
}
