namespace Landmark.Domain.MainModule.Entities.Business
{
    /// <summary>
    /// The document being keyed on the index screen, with its name, legal and link rows.
    /// </summary>
    public class IndexField
    {
        /// <summary>Tells listeners whether a field's entry passed validation, and why not.</summary>
        public delegate void IndexValidationEventHandler(object sender, bool e, string validationMessage = "");

        public static void ValidationChange(IndexValidationEventHandler handler, object sender, bool e, string validationMessage)
        {
            handler?.Invoke(sender, e, validationMessage);
        }
    }
}
