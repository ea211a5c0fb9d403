/*
 * Runs Host.Main end to end on a temporary mod directory and checks the captured console log. Run
 * writes content.json and, when given, assets/assets.json, redirects Console.Out, and passes
 * "client", which turns on both the client and asset flags.
 */
using System;
using System.IO;
using Xunit;

namespace ModelSample.Tests;

public class ModelSampleTests
{
    private const string Sword = "ModelSample: Kiln_Sample_TowerSword";

    private static string Run(string content, string icons = null)
    {
        string dir = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllText(dir + "/content.json", content);
        if (icons != null) File.WriteAllText(Directory.CreateDirectory(dir + "/assets") + "/assets.json", icons);
        var log = new StringWriter();
        // SetOut replaces the process-wide writer and is not restored afterwards.
        Console.SetOut(log);
        Host.Main([dir, "client"]);
        return log.ToString();
    }

    [Fact]
    public void ChecksSwordAndIcon()
    {
        string log = Run(
            """{"Kiln_Sample_TowerSword": {"iconModel": "08525f9a-f6f9-46f4-8c3e-003e481d740d", "equipment": """ +
            """{"visualEntity": "08525f9a-f6f9-46f4-8c3e-003e481d740d"}}}""",
            """{"56f83e52-ac3b-4f15-ada8-67702ce8e9e6": "Served"}""");
        Assert.Contains("assets.json present", log);
        Assert.Contains($"PASS {Sword}.iconModel", log);
        Assert.Contains($"FAIL {Sword}.equipment.visualEntity", log);
        // equipmentEntityModelSetup is absent from the JSON, so GetRef's walk yields null and the
        // reference reads as Guid.Empty.
        Assert.Contains($"FAIL {Sword}.equipment.equipmentEntityModelSetup.model = {Guid.Empty}", log);
        Assert.Contains("icon is Served", log);
    }

    [Fact]
    public void MissingSwordWarns()
    {
        string log = Run("{}");
        // With no icons argument no assets folder is written.
        Assert.Contains("assets/ missing", log);
        Assert.Contains($"[warn] {Sword} is not registered", log);
        Assert.DoesNotContain("PASS", log);
    }
}
