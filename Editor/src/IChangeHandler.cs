/*
 * Shared change-notification contract: BeginChange and EndChange bracket an edit, EndChange takes
 * a discardEvent flag, and Changing is a read-only flag. AssignActor wraps two text inserts in
 * such a pair.
 */
using System;

namespace Editor
{
        public interface IChangeHandler
        {
                #region Properties
                bool Changing
                {
                        get;
                }
                #endregion

                #region Events
                event EventHandler ObjectChanged;
                event EventHandler ObjectChanging;
                #endregion

                #region Methods
                void BeginChange();
                void EndChange( bool discardEvent );
                System.Delegate[] GetReferences();
                #endregion
        }
}
