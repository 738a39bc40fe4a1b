/*
 * Declares the main panel's UI package, loading main_main with three UI paths, and does nothing
 * more when the panel starts.
 */
using UnityEngine;
using torvatra.Main;
using FairyGUI;

public class ViewController_main : BasePanelManager
{
    protected override PackageDat package
    {
        get
        {
            return new PackageDat("Main", "main_main", "UI/A_Hero", "UI/Common", "UI/Main");
        }
    }

    protected override void ViewInit()
    {
    }
}
