namespace Alpha {
    /// <summary>
    /// A change applied to a target over frames.
    /// </summary>
    public abstract class Action {
        public int Tag;

        /// <summary>
        /// Advances the action by deltaTime and returns true once it is done.
        /// </summary>
        public abstract bool Update(IActionTarget target, float deltaTime);
    }
}
