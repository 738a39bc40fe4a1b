// Stand-in for FairyGUI's UIPanel: a component that shows one package component on GRoot.
using UnityEngine;

namespace FairyGUI
{
    /// <summary>
    /// Here CreateUI adds the component to GRoot, and SetSortingOrder ignores its apply argument.
    /// </summary>
    public class UIPanel : MonoBehaviour
    {
        public string packageName;
        public string componentName;
        public int sortingOrder;

        public GComponent ui { get; private set; }

        public void CreateUI()
        {
            if (ui != null)
            {
                return;
            }
            ui = UIPackage.CreateObject(packageName, componentName).asCom;
            ui.name = gameObject.name;
            ui.sortingOrder = sortingOrder;
            GRoot.inst.AddChild(ui);
        }

        public void SetSortingOrder(int value, bool apply = false)
        {
            sortingOrder = value;
            if (ui != null)
            {
                ui.sortingOrder = value;
            }
        }

        void OnDestroy()
        {
            if (ui != null)
            {
                ui.Dispose();
                ui = null;
            }
        }
    }
}
