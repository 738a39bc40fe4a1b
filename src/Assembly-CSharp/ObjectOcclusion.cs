// Sits on the main camera: whatever stands between it and the player it follows is made see-through, and set back once clear.
using System.Collections.Generic;
using UnityEngine;

public class ObjectOcclusion : MonoBehaviour
{
    /// <summary> 摄像机跟随的目标 </summary>
    public Transform target;
    private Dictionary<Renderer, Color> _faded = new Dictionary<Renderer, Color>();

    void LateUpdate()
    {
        if (target == null)
            return;
        Vector3 t_dir = transform.position - target.position;
        RaycastHit t_hit;
        Renderer[] t_renderers = new Renderer[0];
        if (Physics.Raycast(new Ray(target.position, t_dir), out t_hit) && t_hit.distance < t_dir.magnitude)
            t_renderers = t_hit.collider.GetComponentsInChildren<Renderer>();
        if (t_renderers.Length == 0 || !_faded.ContainsKey(t_renderers[0]))
            Restore();
        for (int i = 0; i < t_renderers.Length; i++)
        {
            if (_faded.ContainsKey(t_renderers[i]))
                continue;
            Color t_color = t_renderers[i].material.color;
            _faded.Add(t_renderers[i], t_color);
            t_renderers[i].material.color = new Color(t_color.r, t_color.g, t_color.b, 0.3f);
        }
    }

    /// <summary> 还原变透明的物体 </summary>
    public void Restore()
    {
        foreach (KeyValuePair<Renderer, Color> t_pair in _faded)
        {
            if (t_pair.Key != null)
                t_pair.Key.material.color = t_pair.Value;
        }
        _faded.Clear();
    }
}
