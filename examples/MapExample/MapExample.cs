// Does the host's part for Correlate.NET: registers the map control's stand-in, builds a map from the arguments,
// saves it, opens it again and walks it.
// Usage: MapExample.exe <map file> <item> [<item> ...]   where an item is "name" or "relation:name";
// an item starting with '+' goes under the item before it.
using System;
using Correlate.NET;

static class MapExample
{
    static int Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.Error.WriteLine("usage: MapExample.exe <map file> <item> [<item> ...]");
            return 1;
        }
        CorrelateAXStandIn.CorrelateAXStandIn.Register();

        var map = new CKKMap();
        CKItem last = map.RootItem;
        for (int i = 1; i < args.Length; i++)
        {
            string arg = args[i];
            CKItem parent = arg.StartsWith("+") ? last : map.RootItem;
            string[] parts = arg.TrimStart('+').Split(new[] { ':' }, 2);
            last = parts.Length == 2 ? parent.AddTextItem(parts[0], parts[1]) : parent.AddTextItem("", parts[0]);
        }
        if (!map.SaveAs(args[0]))
        {
            Console.Error.WriteLine("could not save " + args[0]);
            return 1;
        }

        var reopened = new CKKMap();
        if (!reopened.Open(args[0], CKKMap.CKKMapOpenFlag.ReadOnly))
        {
            Console.Error.WriteLine("could not open " + args[0]);
            return 1;
        }
        var iterator = new CKKMap.CKItemIterator(reopened.CX);
        for (CKItem item = iterator.GetFirstElement(); item != null; item = iterator.GetNextElement())
        {
            Console.WriteLine(iterator.VirtualItemNumber + "\t" + item.Name + "\t" + item.Relation + "\t" + iterator.VirtualItemPath);
        }
        Console.WriteLine(reopened.RootItem.Xml);
        return 0;
    }
}
