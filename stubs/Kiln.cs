// Stand-in for Kiln's API: only what ModelSample calls.
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace Kiln;

public record ModInfo(string Directory);
public record ModContext(ModInfo Info);

public abstract class Mod
{
    public ModContext Context;
    public abstract void OnLoad();
}

public static class Log
{
    public static void Info(string message) => Console.WriteLine("[info] " + message);
    public static void Warn(string message) => Console.WriteLine("[warn] " + message);
}

public class ContentEntry(JsonNode json)
{
    public Guid GetRef(string dottedPath)
    {
        JsonNode node = json;
        foreach (string key in dottedPath.Split('.')) node = (node as JsonObject)?[key];
        return Guid.TryParse(node?.ToString(), out Guid g) ? g : Guid.Empty;
    }
}

public class Registry : Dictionary<string, ContentEntry>
{
    public ContentEntry Get(string id) => this.GetValueOrDefault(id);
}

public static class Content
{
    private static Action<Registry> waiting;
    public static bool Available;
    public static readonly Registry Items = new();
    public static void OnReady(Action<Registry> handler) => waiting += handler;
    public static void Ready()
    {
        waiting?.Invoke(Items);
        waiting = null;
    }
}

public enum IconState { None, Served }

public static class Assets
{
    public static bool Available;
    public static readonly Dictionary<Guid, IconState> Icons = new();
    public static IconState IconStateOf(Guid guid) => Icons.GetValueOrDefault(guid);
}

public static class Client
{
    public static bool IsClient;
}
