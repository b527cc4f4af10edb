namespace ClassLibraryGenericDevice
{
}
