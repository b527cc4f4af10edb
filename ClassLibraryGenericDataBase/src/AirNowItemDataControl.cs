namespace ClassLibraryGenericDataBase
{
    /// <summary>
    /// One item of an export template's AirNow list (ExportTemplateDataControl.AirNowItemList).
    /// Nothing in the program reads or writes an item's fields yet, so it has none; the list
    /// still goes through the template's JSON form.
    /// </summary>
    public class AirNowItemDataControl
    {
    }
}
