namespace Pharmacy.Presentation.Context
{
    /// <summary>
    /// Aggregate of common function for staying in contact with <see cref="Pharmacy.Context.ApplicationContext"/>
    /// </summary>
    public interface IContextViewModel
    {
        /// <summary>
        /// Reflect a property that was modified in the application context
        /// </summary>
        /// <param name="property"></param>
        void UpdateProperty(string property);

        /// <summary>
        /// Reset the target dirty flag for the changing property
        /// </summary>
        /// <param name="propertyName">the changed property</param>
        void HandleDirtyFlag(string propertyName);
    }
}
