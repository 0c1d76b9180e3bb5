/*
 * Gives each test a fresh, uniquely named temporary folder, writes text files into it by relative
 * name and deletes the whole tree on Dispose.
 */
using System;
using System.IO;

namespace Suite.Tests
{
    /// <summary>
    /// A fresh folder under the system's temporary folder, removed when the test ends.
    /// </summary>
    public sealed class TestDirectory : IDisposable
    {
        public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "suite-" + Guid.NewGuid().ToString("N"));

        public TestDirectory()
        {
            Directory.CreateDirectory(Path);
        }

        public string File(string name, string text)
        {
            string file = System.IO.Path.Combine(Path, name);
            // Creates any missing parent folders, so names such as a/imsmanifest.xml work.
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));
            System.IO.File.WriteAllText(file, text);
            return file;
        }

        public void Dispose()
        {
            // An IOException, such as one from a file still in use, leaves the folder behind
            // instead of failing the test.
            try { Directory.Delete(Path, true); } catch (IOException) { }
        }
    }
}
