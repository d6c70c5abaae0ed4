/*
 * Names the kinds of cell template an administration grid column can use, numbered implicitly from
 * zero in declaration order.
 */
namespace Landmark.Wpf.Client.ViewModels
{
    /// <summary>
    /// Cell templates of administration grid columns.
    /// </summary>
    public enum AdminColumnTemplate
    {
        /// <summary>
        /// Every value is implicit, so inserting or reordering members shifts the number of each
        /// member that follows, which matters wherever these values are stored or compared as
        /// integers.
        /// </summary>
        AdministrationTextTemplate,
        AdministrationCheckboxTemplate,
        AdministrationDateTemplate,
        AdministrationDateTimeTemplate,
        AdministrationComboBoxTemplate,
        AdministrationNumberTemplate,
        AdministrationBigNumberTemplate,
        AdministrationStringNumberTemplate,
        AdministrationMoneyTemplate,
        AdministrationListComboBoxTemplate,
        AdministrationIntStringComboBoxTemplate,
        AdministrationIntLongComboBoxTemplate,
        AdministrationChildWindowButtonTemplate,
        AdministrationLargeTextTemplate,
        AdministrationButtonTemplate,
        AdministrationBigDecimalTemplate,
        AdministrationDecimalTemplate,
        AdministrationLookupValueTemplate,
    }
}
