namespace Editor
{
        /// <summary>
        /// Persistence contract: Load and Save take an Arguments object and report success as a
        /// bool, and Saved is read-only.
        /// </summary>
        public interface ISaveable
        {
                #region Properties
                bool Saved
                {
                        get;
                }
                #endregion

                #region Methods
                bool Load( Arguments arguments );
                bool Save( Arguments arguments );
                #endregion
        }
}
