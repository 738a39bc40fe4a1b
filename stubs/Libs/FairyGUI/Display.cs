// Stand-in for FairyGUI's display side: DisplayObject, GoWrapper (a GameObject shown in the UI) and NTexture.
using UnityEngine;

namespace FairyGUI
{
    public class DisplayObject : EventDispatcher
    {
    }

    public class GoWrapper : DisplayObject
    {
        public GameObject wrapTarget { get; private set; }

        public GoWrapper(GameObject go)
        {
            wrapTarget = go;
        }
    }

    public class NTexture
    {
        public Texture nativeTexture { get; private set; }

        public NTexture(Texture texture)
        {
            nativeTexture = texture;
        }
    }
}
