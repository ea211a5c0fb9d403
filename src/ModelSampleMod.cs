/*
 * Logs whether the built asset manifest exists, then, if the content service is available, waits
 * for content to be ready and compares three model references on the sample item with expected
 * GUID strings, logging PASS or FAIL for each. On clients with the asset service, it also logs the
 * icon state for the item's GUID.
 */
using System;
using System.IO;
using Kiln;

namespace ModelSample;

/// <summary>
/// The model-pipeline end to end: checks that the sample tower sword's model references
/// resolve to the expected assets and, on clients, logs how its icon is served.
/// </summary>
public sealed class ModelSampleMod : Mod
{
    private const string TowerSword = "Kiln_Sample_TowerSword";
    private static readonly Guid TowerSwordGuid = Guid.Parse("56f83e52-ac3b-4f15-ada8-67702ce8e9e6");
    private const string TowerModel = "08525f9a-f6f9-46f4-8c3e-003e481d740d";
    private const string TowerVisual = "699ccb5f-97a5-4f31-b257-f13c61952589";

    public override void OnLoad()
    {
        string artifacts = Path.Combine(Context.Info.Directory, "assets", "assets.json");
        Log.Info(File.Exists(artifacts)
            ? $"ModelSample: {artifacts} present (kiln.assets serves it from boot)"
            : "ModelSample: assets/ missing: run build-assets.sh before deploying");

        // Without the content service, neither the reference checks nor the icon log run.
        if (!Content.Available) return;

        Content.OnReady(_ =>
        {
            ContentEntry tower = Content.Items.Get(TowerSword);
            // A missing item only warns and skips every check.
            if (tower == null)
            {
                Log.Warn($"ModelSample: {TowerSword} is not registered (see kiln.content's pack report)");
                return;
            }
            Check(tower, "equipment.visualEntity", TowerVisual);
            Check(tower, "equipment.equipmentEntityModelSetup.model", TowerModel);
            // The icon is expected to use the same model as the equipment setup.
            Check(tower, "iconModel", TowerModel);

            if (Assets.Available && Client.IsClient)
                Log.Info($"ModelSample: the tower sword's icon is {Assets.IconStateOf(TowerSwordGuid)} " +
                    "(Served: its own PNG; the Bronze Sword's icon texture is retextured at boot)");

        });
    }

    private void Check(ContentEntry entry, string path, string want)
    {
        // The comparison is an exact, case-sensitive string match, so the reference's text must
        // match the constant's form.
        string have = entry.GetRef(path).ToString();
        Log.Info($"{(have == want ? "PASS" : "FAIL")} ModelSample: {TowerSword}.{path} = {have} (want {want})");
    }

}
