using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Ralmeno.Common;
using Xunit;
using Arch2010 = Ralmeno.ExtArchiver2010.Backup;

namespace Program.Tests
{
    // 062's real-time archive reads its job's content.tree through BackupItemBuilder (both internal).
    // The config's reader was stripped, so the job folder is set on its field.
    public class RealTimeArchiveTests
    {
        static readonly Assembly Library = typeof(EvtaBex).Assembly;

        // Counts the tree's items, then lists its nodes as "Type Name"; null if the listing never ends.
        static List<string> Build(string tree, out int count)
        {
            string dir = Path.Combine(Path.GetTempPath(), "rtarchive-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(dir + "\\content.tree", tree);
            Type configType = Library.GetType("Ralmeno.AgentSP2007.BackupConfig");
            object config = Activator.CreateInstance(configType, true);
            configType.GetField("mjobDir", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(config, dir);
            Type builderType = Library.GetType("Ralmeno.AgentSP2007.BackupItemBuilder");
            object builder = Activator.CreateInstance(builderType, new object[] { config, new EvtaBex() });
            List<string> nodes = new List<string>();
            int items = 0;
            Task run = Task.Run(() =>
            {
                items = (int)builderType.GetMethod("GetTotalItemsNumber").Invoke(builder, null);
                foreach (object node in (IEnumerable)builder)
                    nodes.Add(node.GetType().GetProperty("Type").GetValue(node) + " " + node.GetType().GetProperty("Name").GetValue(node));
            });
            bool ended = run.Wait(5000);
            count = items;
            return ended ? nodes : null;
        }

        // The tabs before a name give its type; a line deeper than a site is counted, logged and skipped.
        [Fact]
        public void TreeLinesBecomeFarmWebAppAndSiteNodes()
        {
            int count;
            List<string> nodes = Build("Farm1\n\thttp://sp1/\n\t\thttp://sp1/sites/a\n\t\t\tbad\n", out count);
            Assert.Equal(new[] { "Farm Farm1", "WebApp http://sp1/", "Site http://sp1/sites/a" }, nodes);
            Assert.Equal(2, count);
        }

        // A tree of no readable line ends the listing empty (the reader used to wait for ever).
        [Fact]
        public void TreeOfNoReadableLineEndsEmpty()
        {
            int count;
            Assert.Empty(Build("\t\t\tbad\n", out count));
        }

        // 216's SP2010 archive NodeItem reads back the old, tab-indented index its GenerateIndex writes.
        [Fact]
        public void SP2010ArchiveIndexReadsBackItsSitesAndLists()
        {
            Arch2010.NodeItem farm = Arch2010.NodeItem.CreateNode("Farm1", Arch2010.NodeType.Farm, Arch2010.NodeCheckState.HalfChecked, 0);
            Arch2010.NodeItem site = Arch2010.NodeItem.CreateNode("http://sp1/sites/a", Arch2010.NodeType.Site, Arch2010.NodeCheckState.AllChecked, 2);
            Arch2010.NodeItem web = Arch2010.NodeItem.CreateNode(".", Arch2010.NodeType.Web, Arch2010.NodeCheckState.HalfChecked, 3);
            web.AddChild(Arch2010.NodeItem.CreateNode("Docs", Arch2010.NodeType.List, Arch2010.NodeCheckState.AllChecked, 4));
            site.AddChild(web);
            farm.AddChild(Arch2010.NodeItem.CreateNode("http://sp1/", Arch2010.NodeType.WebApp, Arch2010.NodeCheckState.HalfChecked, 1));
            farm.GetChild("http://sp1/").AddChild(site);
            Arch2010.NodeItem root;
            DateTime start;
            Arch2010.NodeItem.ParseIndex(Arch2010.NodeItem.GenerateIndex(farm, new DateTime(2020, 1, 2)), out root, out start);
            Assert.Equal(new DateTime(2020, 1, 2), start);
            Arch2010.NodeItem list = root.GetChild("http://sp1/").GetChild("http://sp1/sites/a").GetChild(".").GetChild("Docs");
            Assert.Equal(Arch2010.NodeType.List, list.Type);
            Assert.Equal(Arch2010.NodeCheckState.AllChecked, list.CheckState);
        }
    }
}
