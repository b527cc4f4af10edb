using System;

namespace ClassLibraryBase
{
    /// <summary>
    /// Extension form of AccessoryLibrary.ShowException, for ex.ShowException().
    /// </summary>
    public static class ExceptionExtension
    {
        public static string ShowException(this Exception e)
        {
            return AccessoryLibrary.ShowException(e);
        }
    }
}
