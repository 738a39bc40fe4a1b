// Stand-in for FairyGUI's RenderImage (from its examples): a 3D model shown in a GGraph, held under modelRoot; no camera, no texture.
using UnityEngine;

namespace FairyGUI
{
    public class RenderImage
    {
        GGraph _holder;
        Transform _root;
        float _rotating;

        public Transform modelRoot { get; private set; }

        public RenderImage(GGraph holder)
        {
            _holder = holder;
            _root = new GameObject("RenderImage").transform;
            modelRoot = new GameObject("model_root").transform;
            modelRoot.SetParent(_root, false);
            _holder.SetNativeObject(new GoWrapper(_root.gameObject));
        }

        // the prefab at path (a blank one if it is missing), made under modelRoot
        public GameObject LoadModel(string path, int type = 0)
        {
            UnloadModel();
            GameObject model = Object.Instantiate(Resources.Load<GameObject>(path));
            model.transform.SetParent(modelRoot, false);
            return model;
        }

        public void UnloadModel()
        {
            foreach (Transform child in modelRoot)
            {
                Object.Destroy(child.gameObject);
            }
        }

        public void StartRotate(float delta)
        {
            _rotating = delta;
            Engine.OnFrame -= Rotate;
            Engine.OnFrame += Rotate;
        }

        public void StopRotate()
        {
            Engine.OnFrame -= Rotate;
        }

        void Rotate()
        {
            modelRoot.Rotate(0, _rotating, 0);
        }

        public void Dispose()
        {
            StopRotate();
            Object.Destroy(_root.gameObject);
        }
    }
}
