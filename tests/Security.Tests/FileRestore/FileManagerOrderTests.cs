using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cyleno.Backup.Core.Restore;
using Cyleno.Backup.FileRestore;
using Xunit;

namespace Security.Tests.FileRestore
{
    [Collection("FileRestore")]
    public class FileManagerOrderTests
    {
        [Fact]
        public void MountedContent_FoldersFirst_EachByNameIgnoringCase()
        {
            var root = Path.Combine(Path.GetTempPath(), "flr-order-" + Guid.NewGuid().ToString("N"));
            // Names are created out of order, with mixed case, so the expected list shows the
            // sort: folders first, then files.
            Directory.CreateDirectory(Path.Combine(root, "zeta"));
            Directory.CreateDirectory(Path.Combine(root, "Alpha"));
            File.WriteAllText(Path.Combine(root, "b.txt"), "b");
            File.WriteAllText(Path.Combine(root, "A.txt"), "a");
            var commander = new CFlrFileCommander(root);

            // The restore callback discards paths; only the listing is checked.
            using (var form = new FileManagerForm(commander, "esx01", root, commander.GetContent(string.Empty), null, paths => { }, null))
                Assert.Equal(new[] { "Alpha", "zeta", "A.txt", "b.txt" }, FlrTestEnv.Entries(form));

            Directory.Delete(root, true);
        }

        [Fact]
        public void OpenFolder_WhileRowPastItsListingSelected_ShowsFolder_RestoreWorksThere()
        {
            var root = Path.Combine(Path.GetTempPath(), "flr-nav-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "etc"));
            Directory.CreateDirectory(Path.Combine(root, "var", "www"));
            var commander = new CFlrFileCommander(root);
            var restored = new List<string>();

            using (var form = new FileManagerForm(commander, "esx01", root, commander.GetContent(string.Empty), null, restored.AddRange, null))
            {
                form.Show();
                // "var" is still selected when the folder opens. After Navigate the list holds
                // only "www", and restore must use the new selection.
                FlrTestEnv.SelectEntry(form, "var");
                form.Navigate("var");
                Assert.Equal(new[] { "www" }, FlrTestEnv.Entries(form));
                FlrTestEnv.SelectEntry(form, "www");
                form.RestoreSelected();
                // Restore reports paths relative to the root, e.g. "var/www".
                Assert.Equal(new[] { Path.Combine("var", "www") }, restored);
            }

            Directory.Delete(root, true);
        }
    }
}
