/*
 * Checks start-up: a host run's screen dump shows the FPS panel, and BindAll registers fonts and
 * package classes. The second test reads FairyGUI's private extension table by reflection, creates
 * each registered URL's object, and requires the registered type and every public declared
 * instance field to be set.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using FairyGUI;
using Xunit;

public class StartTests
{
    [Fact]
    public void HostStartRunsLaunchThenMainScene()
    {
        string l_output = HostRun.Run("wait 1\nscreen");
        // StartGame.Start in Main ran BindAll, whose last step opens the FPS panel
        Assert.Contains("GComponent FPS", l_output);
    }

    [Fact]
    public void BindAllRegistersFontsAndEveryPackageClass()
    {
        BindAll.bindAll();
        Assert.Equal("Fonts/HKZYW7_0", FontManager.GetFont("华康简综艺").name);

        Dictionary<string, Type> l_registered = (Dictionary<string, Type>)typeof(UIObjectFactory).GetField("_extensions", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        Assert.True(l_registered.Count > 300);
        foreach (KeyValuePair<string, Type> l_pair in l_registered)
        {
            GObject l_obj = UIPackage.CreateObjectFromURL(l_pair.Key);
            Assert.IsType(l_pair.Value, l_obj);
            foreach (FieldInfo l_field in l_pair.Value.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                // The message names the type and the field, so a failure shows which binding left
                // a field null.
                Assert.True(l_field.GetValue(l_obj) != null, l_pair.Value.Name + "." + l_field.Name);
            }
        }
    }
}
