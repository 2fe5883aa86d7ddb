namespace JCQuickMerge.Tests
{
    /// <summary>
    /// Small files that the tests write into a folder of their own.
    /// </summary>
    internal static class TestFiles
    {
        private static readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "JCQuickMerge.Tests", Guid.NewGuid().ToString("N"))).FullName;

        public static string PathOf(string name)
        {
            return Path.Combine(Folder, name);
        }

        public static string Write(string name, string text)
        {
            string file = PathOf(name);
            File.WriteAllText(file, text);
            return file;
        }
    }
}
