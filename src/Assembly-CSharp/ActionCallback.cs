/*
 * Lets animation events reach C# code: AtkEnd, which Unity calls by name from a clip event,
 * invokes every callback added through AddAtkEnd. Create reuses an existing component or adds one.
 */
using UnityEngine;

public class ActionCallback : MonoBehaviour {
	public const string atkEndFunction = "AtkEnd";

	private System.Action _atkEnd;

	public void AddAtkEnd(System.Action p_action)
	{
		_atkEnd+=p_action;
	}

	public void RemoveAtkEnd(System.Action p_action)
	{
		_atkEnd-=p_action;
	}

	void AtkEnd()
	{
		if(_atkEnd!=null)
		{
			_atkEnd();
		}
	}

    public static ActionCallback Create(GameObject p_obj)
    {
        if (p_obj.GetComponent<ActionCallback>() == null)
        {
            p_obj.AddComponent<ActionCallback>();
        }
        return p_obj.GetComponent<ActionCallback>();
    }
}
