/*
 * Builds two cameras under one parent and then changes the main camera's culling mask per team.
 * The main camera draws most layers and carries ObjectOcclusion. A foreground camera draws only
 * layer 10 on top of it. Create must run first, because the other methods use the cameras and
 * occlusion component it stores. SetSky changes the main camera's background from scene
 * configuration.
 */
using UnityEngine;

public class CameraCreater
{
	private Camera _mainCamera;
	private Camera _foregroundCamera;
	private ObjectOcclusion _occlusion;
	public void Create(Transform p_parent)
	{
	    float t_depth=0;
		GameObject t_gameObject=new GameObject();
		t_gameObject.name="MainCamera";
		_mainCamera=t_gameObject.AddComponent<Camera>();
		_mainCamera.depth=-2;
		_mainCamera.nearClipPlane= 0.01f;
        _mainCamera.farClipPlane = 80f;
		_mainCamera.fieldOfView=55;
        _mainCamera.clearFlags = CameraClearFlags.Color;
        _mainCamera.backgroundColor = new Color(1.0f, 0.898f, 0.620f);
        
        // -33 sets every bit except bit 5. After the next two lines, the main camera skips layers
        // 5, 10 and 15.
        _mainCamera.cullingMask = -33;
		_mainCamera.cullingMask &=~(1 << 10);
		_mainCamera.cullingMask &=~(1 << 15);
        _mainCamera.transform.parent = p_parent;
        _mainCamera.transform.localPosition = Vector3.zero;
        _mainCamera.transform.localRotation = Quaternion.identity;
        _occlusion = t_gameObject.AddComponent<ObjectOcclusion>();

        t_gameObject.tag = "MainCamera";
        
        // The main camera's depth is -2, so this gives -1 and the foreground camera renders after
        // it.
        t_depth=_mainCamera.depth+1;
        
        t_gameObject=new GameObject();
        t_gameObject.name="Camera";
		_foregroundCamera=t_gameObject.AddComponent<Camera>();
        _foregroundCamera.nearClipPlane = 0.01f;
		_foregroundCamera.farClipPlane=20;
		_foregroundCamera.fieldOfView=65;
        // Clearing only depth keeps the main image, so layer 10 is overlaid on top of it.
        _foregroundCamera.clearFlags = CameraClearFlags.Depth;
        
        _foregroundCamera.depth = t_depth;
		_foregroundCamera.cullingMask = 1 << 10;
		_foregroundCamera.cullingMask &=~(1 << 15);
        t_gameObject.transform.parent = p_parent;
        t_gameObject.transform.localPosition = Vector3.zero;
        t_gameObject.transform.localRotation = Quaternion.identity;
        // A room type of -99 makes SetSky return without changes.
        SetSky(RoomManager.Instance.roomType);
    }

    //设置摄像机目标
    public void SetTarget(Transform p_target)
    {
        _occlusion.target = p_target;
        _occlusion.Restore();   
    }
	 
	public void IgnoreHider(int p_teamId)
	{
		  
        // Team 0 also hides layer 17 and team 1 hides layer 16. Any other id hides only layer 9.
        _mainCamera.cullingMask &= ~(1 << 9);
		if(p_teamId==0)
		{
	        _mainCamera.cullingMask &=~(1 << 17);
		}
		else if(p_teamId==1)
		{
	        _mainCamera.cullingMask &=~(1 << 16);
		}
	}
	
	public void DisplayHider(int p_teamId)
	{
		 
        // p_teamId is not read here; layers 9, 16 and 17 are all shown again.
        _mainCamera.cullingMask |= (1 << 9);
        _mainCamera.cullingMask |= (1 << 16);
        _mainCamera.cullingMask |= (1 << 17);
    }

	public void IgnoreHiderName(int p_teamId)
	{
		  
		_mainCamera.cullingMask &=~(1 << 12);
		if(p_teamId==0)
		{
			_mainCamera.cullingMask &= ~(1 << 14);
		}
		else if(p_teamId==1)
		{
			_mainCamera.cullingMask &= ~(1 << 13);
		}
	}
	
	public void DisplayHiderName(int p_teamId)
	{
		 
        // Only layer 12 and the given team's layer are shown, so the other team's layer keeps its
        // state.
        _mainCamera.cullingMask |= (1 << 12);
		if(p_teamId==0)
		{
			_mainCamera.cullingMask |=(1 << 14);
		}
		else if(p_teamId==1)
		{
			_mainCamera.cullingMask |=(1 << 13);
		}
    }
     
    public void SetSky(int p_roomType)
    {
        if (_mainCamera == null || p_roomType==-99)
        { 
            return;
        }
        // "-1" selects a plain color background, the same color that Create uses.
        if (ConfigManager.scenelManager.dic[p_roomType].scene_sky == "-1")
        {
            _mainCamera.clearFlags = CameraClearFlags.Color; 
            RenderSettings.skybox = null;
            _mainCamera.backgroundColor = new Color(1.0f, 0.898f, 0.620f);
        }
        else
        {
            _mainCamera.clearFlags = CameraClearFlags.Skybox;
            // If no material exists at this Resources path, the skybox becomes null.
            RenderSettings.skybox = Resources.Load("Texture/skybox/Materials/" + ConfigManager.scenelManager.dic[p_roomType].scene_sky)as Material;
        }
    }

}
