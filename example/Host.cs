/*
 * Fills Kiln's static state from the mod directory in args[0], runs the mod's OnLoad, then calls
 * Content.Ready so handlers registered during OnLoad see the filled registry.
 */
using System;
using System.IO;
using System.Text.Json.Nodes;
using Kiln;

namespace ModelSample;

// Stand-in for the Kiln host: loads the mod, then says content is ready.
public static class Host
{
    public static void Main(string[] args)
    {
        string content = Path.Combine(args[0], "content.json");
        Content.Available = File.Exists(content);
        // Cleared so items from an earlier run in the same process do not carry over.
        Content.Items.Clear();
        foreach (var (id, entry) in Read(content)) Content.Items[id] = new(entry);
        Client.IsClient = Assets.Available = args is [_, "client"];
        foreach (var (guid, state) in Read(Path.Combine(args[0], "assets", "assets.json")))
            Assets.Icons[Guid.Parse(guid)] = Enum.Parse<IconState>((string)state);
        new ModelSampleMod { Context = new(new(args[0])) }.OnLoad();
        Content.Ready();
    }

    /// <summary>
    /// A missing file reads as an empty object, so its loop adds nothing.
    /// </summary>
    private static JsonObject Read(string path) =>
        File.Exists(path) ? JsonNode.Parse(File.ReadAllText(path)).AsObject() : new();
}
