using System;
using ClassLibraryBase;
using Xunit;

// WinForms under Mono must not run on several threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FSBraroNex.Tests
{
    /// <summary>
    /// Registers the project the way Program.Main does before its first window, once per test run.
    /// </summary>
    static class ProgramStart
    {
        public const string CompanyName = "MelvoZaInc";
        public const string ProjectName = "FSBraroNex";
        private static readonly object Lock = new object();

        public static void Ensure()
        {
            lock (Lock)
            {
                if (RegistryLibrary.ProjectRegistered) return;
                DirectoryFunc.FuncVersionID = DirectoryFunc.VersionID.Rev0_9;
                AccessoryLibrary.DefaultProjectPrefix = ProjectName;
                RegistryLibrary.RegisterProject(CompanyName, ProjectName, ProjectDataBase.XML, new string[0]);
            }
        }
    }
}
