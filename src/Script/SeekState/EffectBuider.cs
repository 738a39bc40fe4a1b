/*
 * Pools particle effects by id, with each id mapped to instances loaded from Resources under
 * "Effect/effect/". Play reuses a cached instance that is not playing, or instantiates and caches
 * a new one. It then reparents, sets layers, positions and starts the effect. Stop halts and
 * detaches an instance but leaves it pooled for reuse, and Clear destroys every pooled object and
 * empties the cache.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;

public class EffectBuider : Singleton<EffectBuider>
{
    /// <summary>
    /// Maps effect id to every instance created for it. Entries that test as null are skipped by
    /// Play and Clear.
    /// </summary>
    public Dictionary<string, List<ParticleSystem>> _effectCache = new Dictionary<string, List<ParticleSystem>>();
    /// <summary>
    /// Enum types without a case here return string.Empty.
    /// </summary>
    string GetEffectId(EffectType p_type)
    {
        string id = string.Empty;
        switch (p_type)
        {
            case EffectType.atk:
                id = "effect_03";
                break;
            case EffectType.hiderDeath:
                id = "effect_02";
                break;
            case EffectType.hurt:
                id = "effect_05";
                break;
            case EffectType.hurt_hider:
                id = "effect_04";
                break;
            case EffectType.win:
                id = "effect_06";
                break;
            case EffectType.win_bg:
                id = "effect_06a";
                break;
            case EffectType.burst:
                id = "effect_07";
                break;
            case EffectType.item:
                id = "effect_01";
                break;
            case EffectType.morph:
                id = "effect_08";
                break;
            case EffectType.accSpeed:
                id = "effect_09";
                break;
            case EffectType.retHp:
                id = "effect_10";
                break;
            case EffectType.arrow:
                id = "effect_11";
                break;
            case EffectType.bomb:
                id = "effect_12";
                break;
            case EffectType.item_collect:
                id = "effect_19";
                break;
            case EffectType.item_ban:
                id = "effect_18";
                break;
            case EffectType.finderBorn:
                id = "effect_26";
                break;
        }
        return id;
    }

    public ParticleSystem Play(bool p_self, EffectType p_type, Transform p_pos, Transform p_parent = null)
    {
        // Only the transform's world position is used; the transform is not made the parent.
        return Play(p_self, GetEffectId(p_type), p_pos.position, p_parent);
    }

    public ParticleSystem Play(bool p_self, EffectType p_type, Vector3 p_pos = default(Vector3), Transform p_parent = null)
    {
        return Play(p_self, GetEffectId(p_type), p_pos, p_parent);
    }

    public ParticleSystem Play(bool p_self, string p_effectId, Vector3 p_pos = default(Vector3), Transform p_parent = null)
    {
        ParticleSystem effect = null;
        string effectId = p_effectId;
        if (!_effectCache.ContainsKey(effectId))
        {
            GameObject obj = UnityEngine.Object.Instantiate(Resources.Load("Effect/effect/" + effectId), p_pos, Quaternion.identity) as GameObject;
            effect = obj.GetComponent<ParticleSystem>();
            _effectCache.Add(effectId, new List<ParticleSystem>());
            _effectCache[effectId].Add(effect);
        }
        else
        {
            // There is no break, so the last idle instance in the list is chosen.
            for (int i = 0; i < _effectCache[effectId].Count; i++)
            {
                if (_effectCache[effectId][i] != null && _effectCache[effectId][i].isPlaying == false)
                {
                    effect = _effectCache[effectId][i];
                }
            }
            // When every instance is busy or null, a new one is added, so a list grows to the
            // largest number playing at once.
            if (effect == null)
            {
                effect = (UnityEngine.Object.Instantiate(Resources.Load("Effect/effect/" + effectId), p_pos, Quaternion.identity) as GameObject).GetComponent<ParticleSystem>();
                _effectCache[effectId].Add(effect);
            }
        }

        // With a parent, local rotation is zeroed to match it. Without one, a reused instance
        // keeps whatever parent it already had.
        if (p_parent != null)
        {
            effect.transform.parent = p_parent;
            effect.transform.localEulerAngles = Vector3.zero;
        }
        // GetComponentsInChildren includes the root, so the whole effect changes layer. The layer
        // is "Arrow" for the player's own effects and "Default" otherwise, and effect_08 is always
        // forced to layer 9.
        Transform[] frames = effect.GetComponentsInChildren<Transform>();
        for (int i = 0; i < frames.Length; i++)
        {
            frames[i].gameObject.layer = LayerMask.NameToLayer(p_self ? "Arrow" : "Default");
            if (p_effectId == "effect_08")
            {
                frames[i].gameObject.layer = 9;
            }
        }
        // Set after reparenting, so the effect ends at world position p_pos.
        effect.transform.position = p_pos;
        effect.Play(true);
        return effect;
    }

    public void Stop(ParticleSystem p_particle)
    {
        if (p_particle)
        {
            // Stopping includes child systems. Detaching keeps the pooled instance from being
            // destroyed with its former parent.
            p_particle.Stop(true);
            p_particle.transform.parent = null;
        }
    }

    public void Clear()
    {
        // Destroys every live instance before emptying the lists and the dictionary, so the next
        // Play loads new instances.
        foreach (var item in _effectCache)
        {
            for (int i = 0; i < item.Value.Count; i++)
            {
                if (item.Value[i])
                {
                    GameObject.Destroy(item.Value[i].gameObject);
                }
            }
            item.Value.Clear();
        }
        _effectCache.Clear();
    }
}
