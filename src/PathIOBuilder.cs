/*
 * Builds a filesystem path step by step from a starting directory, creating each directory as it
 * goes.
 */
using System;
using System.IO;

namespace ClassHelper
{
    public class PathIOBuilder
    {
        public string FullPath { get; set; }

        private PathIOBuilder()
        { }

        public static PathIOBuilder Start(string directory)
        {
            return new PathIOBuilder()
            {
                FullPath = directory
            };
        }

        /// <summary>
        /// Only joins the parts; the file itself is not created.
        /// </summary>
        public string CombineFile(string fileName) => Path.Combine(FullPath, fileName);

        public static PathIOBuilder GetFolderPath(Environment.SpecialFolder specialFolder) => Start(Environment.GetFolderPath(specialFolder));

        public PathIOBuilder CombineDirectory(params string[] paths)
        {
            foreach (var item in paths)
            {
                // Each segment is created right away, so Start(root).CombineDirectory("a", "b")
                // creates root\a and then root\a\b. An absolute segment replaces the path built so
                // far.
                FullPath = Path.Combine(FullPath, item);
                if (!Directory.Exists(FullPath))
                    Directory.CreateDirectory(FullPath);
            }
            return this;
        }
    }
}
