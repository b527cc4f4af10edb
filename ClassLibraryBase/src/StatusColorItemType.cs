/*
 * Names each color slot of a status item, including the disabled and down variants.
 */
namespace ClassLibraryBase
{
    public enum StatusColorItemType
    {
        ForeColor,
        BackColor,
        ButtonColor,
        ButtonColorDisabled,
        ForeColorDisabled,
        ForeColorDown,
        ForeColorDownDisabled,
    }
}
