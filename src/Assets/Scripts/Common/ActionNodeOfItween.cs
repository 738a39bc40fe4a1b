/*
 * Gives an object one callback component that holds two multicast delegates, one for move end and
 * one for rotate end. The private MoveEnd and RotateEnd methods run whatever is subscribed, and
 * the two constants hold their names so callers can trigger them by method name. Create adds the
 * component only when it is missing, so repeated calls share one instance and its subscribers.
 */
using UnityEngine;

public class ItweenCallback : MonoBehaviour
{
    public const string moveEndFunction = "MoveEnd";
    public const string rotateEndFunction = "RotateEnd";

    private System.Action _moveEnd;
    private System.Action _rotateEnd;

    public void AddMoveEnd(System.Action p_action)
    {
        _moveEnd += p_action;
    }
    public void RemoveMoveEnd(System.Action p_action)
    {
        _moveEnd -= p_action;
    }

    public void AddRotateEnd(System.Action p_action)
    {
        _rotateEnd += p_action;
    }
    public void RemoveRotateEnd(System.Action p_action)
    {
        _rotateEnd -= p_action;
    }

    private void MoveEnd()
    {
        if (_moveEnd != null) _moveEnd();
    }

    private void RotateEnd()
    {
        if (_rotateEnd != null) _rotateEnd();
    }

    public static ItweenCallback Create(GameObject p_obj)
    {
        if (p_obj.GetComponent<ItweenCallback>() == null) p_obj.AddComponent<ItweenCallback>();
        return p_obj.GetComponent<ItweenCallback>();
    }
}
